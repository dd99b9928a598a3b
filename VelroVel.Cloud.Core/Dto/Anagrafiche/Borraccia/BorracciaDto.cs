/*
 * Read model for a Borraccia record, carried on top of the common fields of BaseAziendaEntityDto.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Borraccia
{
    public class BorracciaDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Text paired with the nullable MagazzinoId below, so both may be absent.
        /// </summary>
        public string MagazzinoDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? MagazzinoId { get; set; }
        public bool IsAttiva { get; set; }
        public DateTime? DataValidazione { get; set; }
        public string Note { get; set; }
        public string NomePersonalizzato { get; set; }
        public decimal? Prezzo { get; set; }
    }
}
