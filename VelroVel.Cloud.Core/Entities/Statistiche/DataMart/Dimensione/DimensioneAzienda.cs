/*
 * Azienda dimension row holding a nullable AziendaId, a bare DimensioneEsercizioId key with no
 * navigation property, and a Descrizione.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneAzienda : BaseDimensioneDataMart
    {
        public long? AziendaId { get; set; }
        public long? DimensioneEsercizioId { get; set; }
        public string Descrizione { get; set; }
    }
}
