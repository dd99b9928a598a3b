/*
 * Gives the quote document its own transport entity type, with every field taken unchanged from
 * BaseTrasportoDocumentoEntity.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations.Schema;
using Newtonsoft.Json;

namespace VelroVel.Cloud.Core.Entities.Documenti.Preventivo
{
    public class PreventivoTrasporto : BaseTrasportoDocumentoEntity
    { }
}
