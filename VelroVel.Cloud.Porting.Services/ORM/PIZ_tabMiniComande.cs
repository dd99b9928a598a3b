namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// Una comanda (PIZ_tabMiniComande) come la legge GetRecordDue: le anagrafiche a cui rimanda.
    /// </summary>
    public partial class PIZ_tabMiniComande
    {
        public int IdComanda { get; set; }
        public int? IdCliente { get; set; }
        public int? IdSala { get; set; }
        public int? IdTavolo { get; set; }
        public int? IdZona { get; set; }
        public int? IdTipologiaConsegna { get; set; }
        public int? IdPony { get; set; }
        public int? IdTesseraFidelity { get; set; }
        public int? OrigineComanda { get; set; }
    }
}
