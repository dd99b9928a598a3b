using System;

namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// La testata di un movimento di magazzino (tabTestateMagazzino) come la legge GetRecordDue.
    /// </summary>
    public partial class tabTestateMagazzino
    {
        public int IdTestata { get; set; }
        public int? IdMagazzinoPartenza { get; set; }
        public DateTime? DataCreaz { get; set; }
        public string Bollettario { get; set; }
    }
}
