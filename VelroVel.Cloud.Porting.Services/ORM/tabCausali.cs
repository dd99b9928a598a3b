/*
 * Partial entity for a tabCausali row, keyed by int IdCausale. It carries a nullable long IdCloud,
 * string type and external codes, an optional IdMagazzinoPartenza and IdMagazzinoDestinazione, and
 * three nullable int Stat values.
 */
namespace VelroVel.Cloud.Porting.Services.ORM
{
    public partial class tabCausali
    {
        public int IdCausale { get; set; }
        public string Causale { get; set; }
        public long? IdCloud { get; set; }
        public string TipoCausale { get; set; }
        public string TipoMovimento { get; set; }
        /// <summary>
        /// Cliente, RiferimentoDDT, Magazzino and FlagVendita are plain bools, unlike the later
        /// bool? flags, which can hold null.
        /// </summary>
        public bool Cliente { get; set; }
        public bool RiferimentoDDT { get; set; }
        public bool Magazzino { get; set; }
        public bool FlagVendita { get; set; }
        public bool? MovimentaDistinta { get; set; }
        /// <summary>
        /// These are nullable ints of the same type as tabMagazzini.IdMagazzino.
        /// </summary>
        public int? IdMagazzinoPartenza { get; set; }
        public int? IdMagazzinoDestinazione { get; set; }
        public bool? AggiornaCosti { get; set; }
        public bool? isPredefinita { get; set; }
        public bool? CausalePrincipale { get; set; }
        public bool? AggiornaPrezziAcquisto { get; set; }
        public string CausaleEsterna { get; set; }
        public string CausaleEsternaTrasporto { get; set; }
        public bool? Nascosta { get; set; }
        public string CausaleMovimentoSecondario { get; set; }
        public string CausaleRettificaValidazione { get; set; }
        public bool? isMovimentaCodiceSN { get; set; }
        public bool? IsCausaleDaValidare { get; set; }
        public int? StatFatturato { get; set; }
        public int? StatVendutoCassa { get; set; }
        public int? StatAcquistato { get; set; }
    }
}
