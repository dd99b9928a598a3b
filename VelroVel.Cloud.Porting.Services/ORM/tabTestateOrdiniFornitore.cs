namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// La testata di un ordine fornitore (tabTestateOrdiniFornitore) come la legge GetRecordDue.
    /// </summary>
    public partial class tabTestateOrdiniFornitore
    {
        public int IdOrdine { get; set; }
        public string Bollettario { get; set; }
    }
}
