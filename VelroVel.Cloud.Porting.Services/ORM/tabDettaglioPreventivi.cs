namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// La riga di un preventivo (tabDettaglioPreventivi) come la legge GetRecordDue.
    /// </summary>
    public partial class tabDettaglioPreventivi
    {
        public int IdDettaglio { get; set; }
        public int? IdTestata { get; set; }
        public int? IdArticolo { get; set; }
        public string Barcode { get; set; }
        public string CodiceIva { get; set; }
        public string UM { get; set; }
    }
}
