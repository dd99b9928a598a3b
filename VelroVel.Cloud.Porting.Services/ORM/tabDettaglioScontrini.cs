using System;

namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// La riga di uno scontrino o di un preconto (tabDettaglioScontrini) come la legge GetRecordDue.
    /// </summary>
    public partial class tabDettaglioScontrini
    {
        public int IdDettaglio { get; set; }
        public int? IdTestata { get; set; }
        public DateTime? DataCreaz { get; set; }
        public int? IdArticolo { get; set; }
        public int? IdPietanza { get; set; }
        public string Barcode { get; set; }
        public string CodiceIva { get; set; }
        public string UM { get; set; }
        public int? IdUtenteComanda { get; set; }
    }
}
