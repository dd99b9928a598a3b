/*
 * Join row that ties one Articolo to one Ubicazione. Both keys are non-nullable longs, so every
 * row must reference both records.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità ArticoloUbicazione.
    /// </summary>
    public class ArticoloUbicazione : BaseAziendaEntity
    {
        public virtual Ubicazione Ubicazione { get; set; }
        public long UbicazioneId { get; set; }

        public virtual Articolo Articolo { get; set; }
        public long ArticoloId { get; set; }
    }

}
