/*
 * Write model for a Borraccia record. Codice and Descrizione come from
 * BaseCodiceDescrizioneDtoSave, and the read-side MagazzinoDescrizione is absent, so it cannot be
 * sent on save.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Borraccia
{
    public class BorracciaDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public long? MagazzinoId { get; set; }
        public bool IsAttiva { get; set; }
        public DateTime? DataValidazione { get; set; }
        public string Note { get; set; }
        public string NomePersonalizzato { get; set; }
        public decimal? Prezzo { get; set; }
    }
}
