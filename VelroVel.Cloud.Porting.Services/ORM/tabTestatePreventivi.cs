namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// La testata di un preventivo (tabTestatePreventivi) come la legge GetRecordDue.
    /// </summary>
    public partial class tabTestatePreventivi
    {
        public int IdTestata { get; set; }
        public string Bollettario { get; set; }
        public int? IdCliente { get; set; }
        public int? IdUtenteCreazione { get; set; }
    }
}
