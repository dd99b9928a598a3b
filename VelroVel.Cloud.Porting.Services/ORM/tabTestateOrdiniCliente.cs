namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// La testata di un ordine cliente (tabTestateOrdiniCliente) come la legge GetRecordDue.
    /// </summary>
    public partial class tabTestateOrdiniCliente
    {
        public int IdOrdine { get; set; }
        public string Bollettario { get; set; }
    }
}
