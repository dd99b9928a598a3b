/*
 * Save shape of a Cab entry. All links are nullable ids and the location fields are free strings,
 * so nothing at this level ties CAP, ComuneId, ProvinciaId and StatoId to one another.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.BancaCab
{
    public class BancaCabDtoSave : BaseCodiceDescrizioneDtoSave
    {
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
