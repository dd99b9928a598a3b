namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// La testata di un sospeso (Piz_tabTestateSospesi) come la legge GetRecordDue.
    /// </summary>
    public partial class Piz_tabTestateSospesi
    {
        public int IdTestata { get; set; }
        public string Bollettario { get; set; }
    }
}
