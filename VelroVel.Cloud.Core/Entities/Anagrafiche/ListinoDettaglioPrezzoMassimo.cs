/*
 * Maximum unit price (with tax, without discount) for a required Listino, optionally narrowed to
 * one CategoriaCombinazione.
 */
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ListinoDettaglioPrezzoMassimo : BaseAziendaCodiceEntity
    {
        /// <summary>
        /// NotMapped display text that is filled in memory and never persisted.
        /// </summary>
        [NotMapped] public string CombinazioneDescrizioneComposita { get; set; }

        public virtual Listino Listino { get; set; }
        public long ListinoId { get; set; }

        public virtual CategoriaCombinazione CategoriaCombinazione { get; set; }
        public long? CategoriaCombinazioneId { get; set; }
        
        public decimal PrezzoMassimoUnitarioSenzaScontoConImposta { get; set; }
    }
}
