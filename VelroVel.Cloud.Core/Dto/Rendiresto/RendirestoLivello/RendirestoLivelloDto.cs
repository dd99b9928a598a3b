/*
 * Read shape of a rendiresto level: for one cassa and valuta, a Taglio value with its piece count
 * and IsDispensabile flag, plus display fields for the cassa and valuta.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Rendiresto.RendirestoLivello
{
    public class RendirestoLivelloDto : BaseAziendaEntityDto
    {
        public string CassaDescrizione { get; set; }

        public string ValutaCodice { get; set; }

        public string ValutaSimbolo { get; set; }

        public string Codice { get; set; }

        public long CassaId { get; set; }

        public long ValutaId { get; set; }

        public decimal Taglio { get; set; }

        public int NumeroPezzi { get; set; }

        public bool IsDispensabile { get; set; }

        public int DeviceIdentifier { get; set; }
    }

}
