using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Comprende tutte le regole
    /// </summary>
    public class MenuRistorazioneRegola : BaseAziendaEntity
    {
        /// <summary>
        /// All'interno di questo menu √® presente la regola
        /// </summary>
        public virtual MenuRistorazione MenuRistorazione { get; set; }
        /// <summary>
        /// Required: every rule belongs to one set menu.
        /// </summary>
        public long MenuRistorazioneId { get; set; }

        public virtual CategoriaGruppo CategoriaGruppo { get; set; }
        /// <summary>
        /// Required: the rule limits dishes taken from this category group.
        /// </summary>
        public long CategoriaGruppoId { get; set; }

        /// <summary>
        /// Maximum count for the group; the minimum is the separate QuantitaMinima.
        /// </summary>
        public decimal Quantita { get; set; }

        /// <summary>
        /// L'ordinamento da utilizzare verso i delivery partner: indica l'ordine in cui aggiungere le pietanze per risolvere prima questa regola
        /// </summary>
        public int OrdinamentoDeliveryPartner { get; set; }

        /// <summary>
        /// Indica la quantit√† minima di pietanze per gruppo per poter emettere l'ordine - la regola "massimo" si chiama quantit√†
        /// </summary>
        public decimal? QuantitaMinima { get; set; }
        
    }
}
