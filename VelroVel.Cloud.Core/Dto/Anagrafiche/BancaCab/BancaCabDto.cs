/*
 * Read-side Cab entry: branch name, address and CAP, plus optional links to a BancaAbi entry and
 * to a comune, provincia and stato. It also carries the text of those linked records.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.BancaCab
{
    public class BancaCabDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Text of the linked comune, provincia, stato and BancaAbi entry; BancaCabDtoSave has none
        /// of these.
        /// </summary>
        public string ComuneDescrizione { get; set; }
        public string ProvinciaDescrizione { get; set; }
        public string StatoDescrizione { get; set; }
        public string BancaAbiCodice { get; set; }
        public string BancaAbiDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? BancaAbiId { get; set; }
        public string Cab { get; set; }
        public string Filiale { get; set; }
        public string Indirizzo { get; set; }
        public string CAP { get; set; }
        public long? ComuneId { get; set; }
        public long? ProvinciaId { get; set; }
        public long? StatoId { get; set; }
    }
}
