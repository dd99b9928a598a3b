/*
 * A flattened price-list row: one required Listino, an optional Prodotto, base prices without and
 * with tax, addition and reduction prices in the same two forms, a discount as text with its
 * ScontoType, and two optional taxes. Up to ten variant slots each carry a text value, a code and
 * an integer ordering. Article, category, parent category and listino descriptions are repeated as
 * plain strings, so the row holds them without following navigation properties.
 * ProdottoDescrizioneComposita satisfies IBaseProdottoDescrizioneCompositaEntity and is not
 * persisted.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class ListinoDettaglioVariantePivot : BaseAziendaCodiceEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        public virtual Listino Listino { get; set; }

        public long ListinoId { get; set; }

        public virtual Prodotto Prodotto { get; set; }

        /// <summary>
        /// Nullable, unlike ListinoId, so a row can exist with no product attached.
        /// </summary>
        public long? ProdottoId { get; set; }

        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }

        /// <summary>
        /// Both tax forms are stored side by side; nothing in this class derives one from the
        /// other, so whoever fills the row sets both.
        /// </summary>
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }

        public string Sconto { get; set; }

        public ScontoType ScontoType { get; set; }

        public virtual Imposta Imposta { get; set; }

        /// <summary>
        /// The regular and the takeaway tax are separate optional keys and can point at different
        /// Imposta rows.
        /// </summary>
        public long? ImpostaId { get; set; }

        public virtual Imposta ImpostaAsporto { get; set; }

        public long? ImpostaAsportoId { get; set; }

        public decimal PrezzoUnitarioAggiuntaSenzaScontoSenzaImposta { get; set; }

        public decimal PrezzoUnitarioAggiuntaSenzaScontoConImposta { get; set; }

        public decimal PrezzoUnitarioDiminuzioneSenzaScontoSenzaImposta { get; set; }

        public decimal PrezzoUnitarioDiminuzioneSenzaScontoConImposta { get; set; }

        /// <summary>
        /// Slot N spans VarianteN, VarianteNProdottoOrdinamento and VarianteNCodice; an unused slot
        /// keeps null strings and an ordering of 0.
        /// </summary>
        public string Variante1 { get; set; }
        public string Variante2 { get; set; }
        public string Variante3 { get; set; }
        public string Variante4 { get; set; }
        public string Variante5 { get; set; }
        public string Variante6 { get; set; }
        public string Variante7 { get; set; }
        public string Variante8 { get; set; }
        public string Variante9 { get; set; }
        public string Variante10 { get; set; }
        public int Variante1ProdottoOrdinamento { get; set; }
        public int Variante2ProdottoOrdinamento { get; set; }
        public int Variante3ProdottoOrdinamento { get; set; }
        public int Variante4ProdottoOrdinamento { get; set; }
        public int Variante5ProdottoOrdinamento { get; set; }
        public int Variante6ProdottoOrdinamento { get; set; }
        public int Variante7ProdottoOrdinamento { get; set; }
        public int Variante8ProdottoOrdinamento { get; set; }
        public int Variante9ProdottoOrdinamento { get; set; }
        public int Variante10ProdottoOrdinamento { get; set; }
        public string Variante1Codice { get; set; }
        public string Variante2Codice { get; set; }
        public string Variante3Codice { get; set; }
        public string Variante4Codice { get; set; }
        public string Variante5Codice { get; set; }
        public string Variante6Codice { get; set; }
        public string Variante7Codice { get; set; }
        public string Variante8Codice { get; set; }
        public string Variante9Codice { get; set; }
        public string Variante10Codice { get; set; }

        /// <summary>
        /// Four independent bools rather than one enum, so more than one of them can be true on the
        /// same row.
        /// </summary>
        public bool IsProdottoFinito { get; set; }
        public bool IsMateriaPrima { get; set; }
        public bool IsSemilavorato { get; set; }
        public bool IsVariazione { get; set; }

        /// <summary>
        /// Stored copies of descriptions; this class does not refresh them from the source records.
        /// </summary>
        public string ArticoloDescrizione { get; set; }
        public string ArticoloCodice { get; set; }
        public string CategoriaDescrizione { get; set; }
        public string CategoriaPadreDescrizione { get; set; }
        public string ListinoDescrizione { get; set; }

        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }
    }
}
