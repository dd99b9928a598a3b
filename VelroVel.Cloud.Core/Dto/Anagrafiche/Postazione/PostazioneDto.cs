/*
 * Read and save shapes for a workstation, holding optional warehouse and cash-register ids and a
 * key string.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Postazione
{
    public class PostazioneDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? MagazzinoId { get; set; }
        public long? CassaId { get; set; }
        public string ChiavePostazione { get; set; }
    }

    /// <summary>
    /// The two ids are nullable, so a workstation may be saved without a warehouse or register.
    /// </summary>
    public class PostazioneDtoSave : Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public long? MagazzinoId { get; set; }
        public long? CassaId { get; set; }
        public string ChiavePostazione { get; set; }
    }
}
