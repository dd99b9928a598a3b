/*
 * Declares an entity contract with a ProdottoDescrizioneComposita string that NotMapped keeps out
 * of the database mapping.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public interface IBaseProdottoDescrizioneCompositaEntity
    {
        [NotMapped]
        string ProdottoDescrizioneComposita { get; set; }
    }
}
