/*
 * Detail row of a Combinazione. Each row links the combination to exactly one VarianteProdotto,
 * and both non-nullable keys must be set.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità CombinazioneDettaglio.
    /// </summary>
    public class CombinazioneDettaglio : BaseAziendaEntity
    {
        public virtual Combinazione Combinazione { get; set; }
        public long CombinazioneId { get; set; }

        public virtual VarianteProdotto VarianteProdotto { get; set; }
        public long VarianteProdottoId { get; set; }
    }

}
