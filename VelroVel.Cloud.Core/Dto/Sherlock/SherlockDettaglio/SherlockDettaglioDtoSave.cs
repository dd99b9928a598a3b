/*
 * Save shape of a Sherlock detail entry for one operation. It records the user, magazzino,
 * reparto, sala and tavolo; the description, quantity and price, both as Premodifica values and as
 * current values; the operation and order times; two print flags; and related comanda data.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Sherlock.SherlockDettaglio
{
    public class SherlockDettaglioDtoSave : BaseEntityDtoSave
    {
        public long? UtenteId { get; set; }

        public long? MagazzinoId { get; set; }

        public long? RepartoId { get; set; }

        public string SalaDescrizione { get; set; }

        public string TavoloDescrizione { get; set; }

        public string OperazioneDescrizione { get; set; }

        /// <summary>
        /// A required long, unlike the nullable ids around it, so an unset value is 0.
        /// </summary>
        public long IdOperazioneDue { get; set; }

        public string DescrizionePremodifica { get; set; }
        
        public decimal QuantitaPremodifica { get; set; }

        public decimal PrezzoPremodifica { get; set; }

        public string Descrizione { get; set; }

        public decimal Quantita { get; set; }

        public decimal Prezzo { get; set; }

        public DateTime DataOraOperazione { get; set; }

        public DateTime? DataOraOrdinazione { get; set; }

        public bool IsStampatoPreconto { get; set; }

        public bool IsStampato { get; set; }

        public string BarcodeCodice { get; set; }

        /// <summary>
        /// The comanda id and number are nullable and the type fields are text, so an entry can be
        /// saved without a linked comanda.
        /// </summary>
        public long? IdComandaDue { get; set; }

        public long? NumeroComandaDue { get; set; }

        public string TipoComandaDue { get; set; }

        public string TipoAsportoDue { get; set; }

        public string Segnaposto { get; set; }
    }
}
