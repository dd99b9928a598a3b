using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Price list line for one product; the NotMapped members are computed or export-only and never
    /// persisted.
    /// </summary>
    public class ListinoDettaglio : BaseAziendaCodiceEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        #region PropriertÔøΩ non mappate

        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }


        /// <summary>
        /// Discounted prices come from the base price, Sconto and ScontoType, and are not stored.
        /// </summary>
        [NotMapped]
        public decimal PrezzoUnitarioConScontoSenzaImposta { get; set; }


        [NotMapped]
        public decimal PrezzoUnitarioConScontoConImposta { get; set; }

        /// <summary>
        /// Paths filled for display and export only.
        /// </summary>
        [NotMapped]
        public string CategoriaPath { get; set; }

        [NotMapped]
        public string RepartoPath { get; set; }


        /// <summary>
        /// Serve a veicolare solo la stringa dei fornitori collegati all'articolo in fase di export
        /// </summary>
        [NotMapped]
        public string FornitoriCsv { get; set; }

        #endregion

        public virtual Listino Listino { get; set; }

        public long ListinoId { get; set; }

        public virtual Prodotto Prodotto { get; set; }

        /// <summary>
        /// Required, unlike in ListinoDettaglioVariantePivot where it is nullable.
        /// </summary>
        public long ProdottoId { get; set; }

        /// <summary>
        /// Prezzo di listino SENZA sconto e SENZA imposta
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }

        /// <summary>
        /// Prezzo di listino SENZA sconto e CON imposta (SERVE TECNICAMENTE)
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }

        /// <summary>
        /// Text discount whose meaning depends on ScontoType.
        /// </summary>
        public string Sconto { get; set; }

        public ScontoType ScontoType { get; set; }

        /// <summary>
        /// Informazioni anche riportate nel KART ma di fatto a questo livello non serve (da KART) manierizzazzione!!
        /// </summary>

        public decimal PrezzoUnitarioAggiuntaSenzaScontoSenzaImposta { get; set; }

        /// <summary>
        /// Informazioni anche riportate nel KART ma di fatto a questo livello non serve (da KART) manierizzazzione!!
        /// </summary>
        public decimal PrezzoUnitarioAggiuntaSenzaScontoConImposta { get; set; }

        /// <summary>
        /// Informazioni anche riportate nel KART ma di fatto a questo livello non serve (da KART) manierizzazzione!!
        /// </summary>
        public decimal PrezzoUnitarioDiminuzioneSenzaScontoSenzaImposta { get; set; }
        /// <summary>
        /// Informazioni anche riportate nel KART ma di fatto a questo livello non serve (da KART) manierizzazzione!!
        /// </summary>
        public decimal PrezzoUnitarioDiminuzioneSenzaScontoConImposta { get; set; }


        public virtual Imposta Imposta { get; set; }
        public long? ImpostaId { get; set; }

        /// <summary>
        /// Takeaway tax kept apart from Imposta; both are optional.
        /// </summary>
        public virtual Imposta ImpostaAsporto { get; set; }
        public long? ImpostaAsportoId { get; set; }
    }
}
