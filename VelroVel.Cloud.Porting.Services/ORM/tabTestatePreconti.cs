using System;

namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// La testata di un preconto o di uno scontrino non fiscale (tabTestatePreconti) come la legge GetRecordDue, con gli IdCloud del magazzino e del cliente.
    /// </summary>
    public partial class tabTestatePreconti
    {
        public int IdTestata { get; set; }
        public int? IdMagazzino { get; set; }
        public DateTime? DataCreaz { get; set; }
        public long? IdCloud { get; set; }
        public long? IdCloudScontrinoNonFiscale { get; set; }
        public string Bollettario { get; set; }
        public Guid? GuidDocumento { get; set; }
        public int? Cassa { get; set; }
        public int? IdCliente { get; set; }
        public int? IdSala { get; set; }
        public int? IdTavolo { get; set; }
        public int? IdPony { get; set; }
        public int? IdTessera { get; set; }
        public string CodiceTessera { get; set; }
        public int? IdComanda { get; set; }
        public int? IdUtenteCreazione { get; set; }
        public string Valuta { get; set; }
        public bool Zefiro_IsTransazioneFidelityEseguita { get; set; }
        public bool Zefiro_IsTransazioneCouponEseguita { get; set; }
        public long? IdCloudMagazzino { get; set; }
        public long? IdCloudSoggetto { get; set; }
    }
}
