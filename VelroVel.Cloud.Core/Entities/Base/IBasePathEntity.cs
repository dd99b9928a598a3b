/*
 * Declares an entity contract exposing a Path string that NotMapped keeps out of the database
 * mapping.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public interface IBasePathEntity
    {
        [NotMapped]
        string Path { get; set; }
    }
}
