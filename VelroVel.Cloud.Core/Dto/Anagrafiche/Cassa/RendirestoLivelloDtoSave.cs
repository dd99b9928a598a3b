/*
 * Holds one Rendiresto level for saving: non-nullable CassaId and ValutaId, a decimal Taglio, an
 * int NumeroPezzi, an IsDispensabile flag and an int DeviceIdentifier.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Cassa
{
    public class RendirestoLivelloDtoSave : BaseCodiceDtoSave
    {        
        public long CassaId { get; set; }
        public long ValutaId { get; set; }
        public decimal Taglio { get; set; }
        public int NumeroPezzi { get; set; }
        public bool IsDispensabile { get; set; }
        public int DeviceIdentifier { get; set; }
    }
}
