namespace VelroVel.Cloud.Porting.Services.ORM
{
    /// <summary>
    /// Una riga di comanda (PIZ_tabMiniComande_Dettaglio) come la legge GetRecordDue: le anagrafiche a cui rimanda.
    /// </summary>
    public partial class PIZ_tabMiniComande_Dettaglio
    {
        public int Id { get; set; }
        public int? IdPietanza { get; set; }
        public int? IdVariazioneAna { get; set; }
        public int? Cat { get; set; }
        public string CodiceIva { get; set; }
    }
}
