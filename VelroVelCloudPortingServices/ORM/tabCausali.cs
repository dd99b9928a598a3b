namespace VelroVel.Cloud.Porting.Services.ORM
{
    public partial class tabCausali
    {
        public int IdCausale { get; set; }
        public string Causale { get; set; }
        public long? IdCloud { get; set; }
    }
}
