/*
 * Declares writers that turn a list of any element type into a MemoryStream, with a second
 * overload that also takes a GrigliaObject.
 */
namespace VelroVel.Cloud.Core.Services.Base
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Licenze.Abilitazione;
    using System.Collections.Generic;
    using System.IO;

    public interface IBaseExportDataService
    {
        MemoryStream Write<T>(List<T> data);
        MemoryStream Write<T>(List<T> data, GrigliaObject grigliaObject);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
