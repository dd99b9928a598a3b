/*
 * Geografica dimension row that holds Provincia, Comune and Stato ids, each with its description
 * text, in one row, and links to an Azienda dimension row.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneGeografica : BaseDimensioneDataMart
    {
        public virtual DimensioneAzienda DimensioneAzienda { get; set; }
        /// <summary>
        /// Nullable, so a row may exist with no Azienda dimension link.
        /// </summary>
        public long? DimensioneAziendaId { get; set; }
        public long? ProvinciaId { get; set; }
        public string ProvinciaDescrizione { get; set; }
        public long? ComuneId { get; set; }
        public string ComuneDescrizione { get; set; }
        public long? StatoId { get; set; }
        public string StatoDescrizione { get; set; }
    }
}
