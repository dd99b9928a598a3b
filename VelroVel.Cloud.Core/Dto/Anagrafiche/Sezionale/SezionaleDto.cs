/*
 * Holds a document section with its electronic-invoicing settings, as a read class and a save
 * class that share the same six settings; the read class also declares Codice and Descrizione.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Sezionale
{
    public class SezionaleDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// Sending and receiving are separate flags, so either can be on without the other.
        /// </summary>
        public bool IsFatturaElettronicaAbilitaInvio { get; set; }
        public bool IsFatturaElettronicaAbilitaRicezione { get; set; }
        public string FatturaElettronicaUsername { get; set; }
        public string FatturaElettronicaPassword { get; set; }
        public string FatturaElettronicaCodiceUnivoco { get; set; }
        /// <summary>
        /// Optional key of a subject record; null leaves the section with none linked.
        /// </summary>
        public long? ClienteCedentePrestatoreSoggettoId { get; set; }
    }

    public class SezionaleDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsFatturaElettronicaAbilitaInvio { get; set; }
        public bool IsFatturaElettronicaAbilitaRicezione { get; set; }
        public string FatturaElettronicaUsername { get; set; }
        public string FatturaElettronicaPassword { get; set; }
        public string FatturaElettronicaCodiceUnivoco { get; set; }
        public long? ClienteCedentePrestatoreSoggettoId { get; set; }
    }
}
