/*
 * Read and save shapes for a placeholder bound to a message context. The read model adds a text
 * label for that context. PlaceholderObjectDto is a separate input carrying a message and optional
 * ids of the records it may refer to.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Placeholder
{
    public class PlaceholderDto : BaseAziendaEntityDto
    {
        public string MessaggioAutomaticoContestoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
        /// <summary>
        /// A plain string tag, carried alongside the placeholder code and description.
        /// </summary>
        public string SendInBlueContactTag { get; set; }
    }

    public class PlaceholderDtoSave : Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
        public string SendInBlueContactTag { get; set; }
    }

    /// <summary>
    /// It has no base class and no Codice or Id. Every record reference is a nullable long, so any
    /// combination of them, including none, can be supplied.
    /// </summary>
    public class PlaceholderObjectDto
    {
        /// <summary>
        /// A single message string, with no other fields for its content.
        /// </summary>
        public string Messaggio { get; set; }
        public long? SoggettoId { get; set; }
        public long? MiniComandaId { get; set; }
        public long? ScontrinoId { get; set; }
        public long? FatturaId { get; set; }
        public long? RicevutaId { get; set; }
        public long? PrecontoId { get; set; }
        public long? ScontrinoNonFiscaleId { get; set; }
        public long? SoggettoIndirizzoId { get; set; }
    }
}
