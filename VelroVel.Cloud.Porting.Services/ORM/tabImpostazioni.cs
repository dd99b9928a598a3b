/*
 * Partial entity keyed by int idImpostazione, with the text fields descrizione and Valore and a
 * nullable long IdCloud.
 */
namespace VelroVel.Cloud.Porting.Services.ORM
{
    public partial class tabImpostazioni
    {
        public int idImpostazione { get; set; }
        public string descrizione { get; set; }
        public string Valore { get; set; }
        public long? IdCloud { get; set; }
    }
}
