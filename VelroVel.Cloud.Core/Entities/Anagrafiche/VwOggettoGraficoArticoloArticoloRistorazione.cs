/*
 * Ties a required OggettoGrafico to an optional Articolo and an optional ArticoloRistorazione. It
 * also carries three flat OggettoGrafico_-prefixed values: entity id, record id and
 * DispositivoType.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class VwOggettoGraficoArticoloArticoloRistorazione : BaseAziendaEntity
    {
        public virtual Articolo Articolo { get; set; }
        public long? ArticoloId { get; set; }

        public virtual ArticoloRistorazione ArticoloRistorazione { get; set; }
        public long? ArticoloRistorazioneId { get; set; }

        public virtual OggettoGrafico OggettoGrafico { get; set; }
        public long OggettoGraficoId { get; set; }

        /// <summary>
        /// These flat columns sit beside the navigation, so they can be read without loading the
        /// OggettoGrafico record.
        /// </summary>
        public long OggettoGrafico_EntitaId { get; set; }
        public long OggettoGrafico_RecordId { get; set; }
        public DispositivoType OggettoGrafico_DispositivoType { get; set; }
    }
}
