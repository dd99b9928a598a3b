/*
 * Read model for one ListinoDettaglio price row. It joins the row's own values with display data
 * about the tax, the price list, the currency and the product article. It also carries category
 * and reparto paths and a suppliers string. Its members from ListinoId onward mostly match
 * ListinoDettaglioDtoSave. Members such as PrezzoMassimoUnitarioSenzaScontoConImposta,
 * CategoriaCombinazioneId and the discounted prices appear only here.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglio
{
    public class ListinoDettaglioDto : Base.BaseAziendaEntityDto
    {
        public string ImpostaDescrizione { get; set; }
        public string ImpostaAsportoDescrizione { get; set; }
        /// <summary>
        /// Percentages for the two tax ids held further down; they are non-nullable decimals, so a
        /// missing tax still reads as 0.
        /// </summary>
        public decimal ImpostaPercentuale { get; set; }
        public decimal ImpostaAsportoPercentuale { get; set; }
        public string ListinoDescrizione { get; set; }
        public string ListinoValutaDescrizione { get; set; }
        public string ListinoValutaSimbolo { get; set; }
        public string ProdottoArticoloRepartoDescrizione { get; set; }
        public string ProdottoArticoloCategoriaDescrizione { get; set; }
        public string ProdottoArticoloCodice { get; set; }
        public string ProdottoArticoloDescrizione { get; set; }
        public long? ProdottoArticoloId { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// The with-discount pair exists only on the read side; the save DTO sends only the
        /// without-discount prices.
        /// </summary>
        public decimal PrezzoUnitarioConScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioConScontoConImposta { get; set; }
        public string CategoriaPath { get; set; }
        public string RepartoPath { get; set; }
        public string FornitoriCsv { get; set; }
        public long ListinoId { get; set; }
        public long? CategoriaCombinazioneId { get; set; }
        public long ProdottoId { get; set; }
        public decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }
        /// <summary>
        /// Stored as a string, not a number, and paired with ScontoType.
        /// </summary>
        public string Sconto { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        /// <summary>
        /// Nullable, so null is distinct from an id of 0.
        /// </summary>
        public long? ImpostaId { get; set; }
        public long? ImpostaAsportoId { get; set; }
        public decimal PrezzoMassimoUnitarioSenzaScontoConImposta { get; set; }
        public decimal PrezzoUnitarioAggiuntaSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioAggiuntaSenzaScontoConImposta { get; set; }
        public decimal PrezzoUnitarioDiminuzioneSenzaScontoSenzaImposta { get; set; }
        public decimal PrezzoUnitarioDiminuzioneSenzaScontoConImposta { get; set; }

        public ListinoDettaglioDto()
        {
        }
    }
}
