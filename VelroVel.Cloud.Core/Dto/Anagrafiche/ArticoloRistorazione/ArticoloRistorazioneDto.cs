/*
 * Defines two data-transfer shapes for a restaurant article. ArticoloRistorazioneDto is the read
 * model: it pairs foreign-key ids with their display strings, such as category, department, tax
 * and units of measure. It also carries prefixed Articolo* fields, tree paths, price and stock
 * figures. ArticoloRistorazioneDtoSave is the write model and keeps only the restaurant-specific
 * flags and ids. Neither class has logic, so any mapping between them, or to and from entities,
 * happens elsewhere and must be updated whenever a property is added to one side.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione
{
    /// <summary>
    /// Read model. Every value type not marked nullable (bool, int, decimal, long, the enum) falls
    /// back to its default, false or 0, when a source leaves it unset, so a missing value cannot be
    /// told apart from a real false or 0.
    /// </summary>
    public class ArticoloRistorazioneDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// The Articolo-prefixed group holds fields of the linked article, flattened next to the
        /// restaurant fields. None of them appear in ArticoloRistorazioneDtoSave, so this DTO
        /// cannot change them.
        /// </summary>
        public bool ArticoloIsBloccaConGiacenzaAZero { get; set; }
        public string ArticoloCodicePluSingleTicket { get; set; }
        public DateTime? ArticoloDataControllo { get; set; }
        public DateTime? ArticoloDisponibileDal { get; set; }
        public decimal? ArticoloQuantitaMinimaVendita { get; set; }
        public bool ArticoloIsEscludiDaFidelity { get; set; }
        public bool ArticoloIsObbligoOrdineClienteSuddivisione { get; set; }
        public bool ArticoloIsObbligoOrdineClienteNota { get; set; }
        public bool ArticoloIsArrotondamento { get; set; }
        public bool ArticoloIsCodiceBilancia { get; set; }
        public string ArticoloCodicePluBilancia { get; set; }
        public int? ArticoloRepartoBilancia { get; set; }
        /// <summary>
        /// ArticoloTara and the unprefixed Tara further down are separate properties, and nothing
        /// in this class keeps them equal.
        /// </summary>
        public decimal? ArticoloTara { get; set; }
        public bool ArticoloIsAbilitaTracciabilita { get; set; }
        public bool ArticoloIsAbilitaModificaPrezzoBilancia { get; set; }
        public string ArticoloDescrizione { get; set; }
        public string ArticoloCodice { get; set; }
        /// <summary>
        /// The tax is carried three ways: an id, a code and a description. The percentage below it
        /// is a non-nullable decimal, so an article with no tax id still reads 0 there.
        /// </summary>
        public long? ArticoloImpostaId { get; set; }
        public string ArticoloImpostaCodice { get; set; }
        public string ArticoloImpostaDescrizione { get; set; }
        public decimal ArticoloImpostaPercentuale { get; set; }
        /// <summary>
        /// Only the description of the take-away tax is carried here. Its id is ImpostaAsportoId
        /// further down.
        /// </summary>
        public string ImpostaAsportoDescrizione { get; set; }
        public long? ArticoloUnitaMisuraMagazzinoId { get; set; }
        public string ArticoloUnitaMisuraMagazzinoDescrizione { get; set; }
        public long? ArticoloCategoriaId { get; set; }
        public string ArticoloCategoriaDescrizione { get; set; }
        public string ArticoloCategoriaCodice { get; set; }
        public long? ArticoloRepartoId { get; set; }
        public string ArticoloRepartoDescrizione { get; set; }
        public long? ArticoloUnitaMisuraVenditaId { get; set; }
        public string ArticoloUnitaMisuraVenditaDescrizione { get; set; }
        public long? ArticoloUnitaMisuraAcquistoId { get; set; }
        public string ArticoloUnitaMisuraAcquistoDescrizione { get; set; }
        public string ArticoloCodiceArticoloProduttore { get; set; }
        public long? ArticoloProduttoreId { get; set; }
        public string ArticoloProduttoreDescrizione { get; set; }
        public bool ArticoloIsMovimentaGiacenza { get; set; }
        public bool ArticoloIsAcquisto { get; set; }
        public bool ArticoloIsVendita { get; set; }
        public string ArticoloSchedaTecnica { get; set; }
        public long? ArticoloAziendaId { get; set; }
        /// <summary>
        /// Display text for TipoPremioPietanzaType. It is a plain string that nothing here keeps in
        /// step with the enum value.
        /// </summary>
        public string TipoPremioPietanzaTypeDescrizione { get; set; }
        public bool IsAttivo { get; set; }
        public string Codice { get; set; }
        /// <summary>
        /// A non-nullable long, so it defaults to 0. The save class carries it the same way.
        /// </summary>
        public long ArticoloId { get; set; }
        public bool IsMateriaPrima { get; set; }
        public bool IsProdottoFinito { get; set; }
        public bool IsSemilavorato { get; set; }
        public bool IsVariazione { get; set; }
        public long? ImpostaAsportoId { get; set; }
        public bool IsRichiediPrezzo { get; set; }
        public bool IsConfermaPrezzo { get; set; }
        public bool IsNonFiscale { get; set; }
        public bool IsNonStampare { get; set; }
        public bool IsEmettiTallon { get; set; }
        public bool IsTallonRiepilogativo { get; set; }
        public bool IsRichiediQuantita { get; set; }
        public bool IsGestionePeso { get; set; }
        public bool IsNonConteggiareInConto { get; set; }
        public bool IsConcorreCalcoloServizio { get; set; }
        public bool IsIgnoraPrezziVariazioni { get; set; }
        /// <summary>
        /// One of two thumbnail pairs. The other pair is the OggettoGrafico-prefixed one at the end
        /// of the class.
        /// </summary>
        public string ImmagineCopertinaMiniatura { get; set; }
        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        public bool IsAttivaVariazioneAggiunta { get; set; }
        public bool IsAttivaVariazioneDiminuzione { get; set; }
        public string DescrizioneVariazioneAggiunta { get; set; }
        public string DescrizioneVariazioneDiminuzione { get; set; }
        public bool IsVariazioneScaricaQuantitaRicettaProdottoFinito { get; set; }
        public bool IsVariazioneScaricaQuantitaRicettaMateriaPrima { get; set; }
        public bool IsVariazioneVeloce { get; set; }
        public bool IsVariazioneScontoInRiga { get; set; }
        public bool IsVariazioneNotaLibera { get; set; }
        public bool IsVariazioneMaggiorazioneInRiga { get; set; }
        public bool IsSconto { get; set; }
        public bool IsConteggiaCoperto { get; set; }
        public bool IsHidePlusOrMinusIcon { get; set; }
        public bool IsNonStampareInConto { get; set; }
        public bool IsNonStampareInComanda { get; set; }
        public int OrdinamentoInStampa { get; set; }
        public bool IsSpesaTrasporto { get; set; }
        public bool IsPietanzaServizio { get; set; }
        public bool IsAttivaTara { get; set; }
        public decimal? Tara { get; set; }
        public bool IsConcorreAlBudgetMinimoTavolo { get; set; }
        public bool IsEscludiScontoTotale { get; set; }
        public bool IsGestitoConRicetta { get; set; }
        public bool IsEsplodiVariazioni { get; set; }
        public bool IsPremioConContributo { get; set; }
        /// <summary>
        /// FwkEnumeratori is reached unqualified because this namespace is nested inside
        /// VelroVel.Cloud.Core, the same namespace that other files import with using static.
        /// </summary>
        public FwkEnumeratori.TipoPremioPietanzaType TipoPremioPietanzaType { get; set; }
        public bool IsCodiceBruciabile { get; set; }
        public bool IsNoAutoconsumo { get; set; }
        public decimal? CoefficienteOccupazioneForno { get; set; }
        public bool IsAttivoUpSelling { get; set; }
        public bool IsAttivoCrossSelling { get; set; }
        public bool IsAllergene { get; set; }
        public bool IsImpasto { get; set; }
        public bool IsArticoloCivetta { get; set; }
        public bool IsIngredienteGenerico { get; set; }
        public decimal? ValorePremio { get; set; }
        /// <summary>
        /// Category and department are also exposed as path strings, besides the ids and
        /// descriptions above.
        /// </summary>
        public string CategoriaPath { get; set; }
        public string RepartoPath { get; set; }
        public string ArticoloFornitoreCodice { get; set; }
        public string ArticoloFornitoreSoggettoDescrizione { get; set; }
        /// <summary>
        /// The purchase price and the list price two lines below are non-nullable decimals, so "no
        /// price" and a price of 0 look the same.
        /// </summary>
        public decimal PrezzoAcquistoPrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
		/// <summary>
		/// Stock is carried as preformatted text, not as a number, so it cannot be used for
		/// arithmetic or sorting without parsing it.
		/// </summary>
		public string GiacenzaString { get; set; }
        public decimal ListinoDettaglioPrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public string OggettoGraficoImmagineCopertinaMiniatura { get; set; }
        public string OggettoGraficoImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
    }

    /// <summary>
    /// Write model. It repeats the unprefixed read-model flags one for one, adds a nullable
    /// AziendaId, and leaves out every Articolo* field and every descriptive string. The base-class
    /// name is resolved through the enclosing VelroVel.Cloud namespace.
    /// </summary>
    public class ArticoloRistorazioneDtoSave : Core.Dto.Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long? AziendaId { get; set; }
        /// <summary>
        /// Non-nullable, so if a client omits it the value arrives as 0, not null.
        /// </summary>
        public long ArticoloId { get; set; }
        public bool IsMateriaPrima { get; set; }
        public bool IsProdottoFinito { get; set; }
        public bool IsSemilavorato { get; set; }
        public bool IsVariazione { get; set; }
        public long? ImpostaAsportoId { get; set; }
        public bool IsRichiediPrezzo { get; set; }
        public bool IsConfermaPrezzo { get; set; }
        public bool IsNonFiscale { get; set; }
        public bool IsNonStampare { get; set; }
        public bool IsEmettiTallon { get; set; }
        public bool IsTallonRiepilogativo { get; set; }
        public bool IsRichiediQuantita { get; set; }
        public bool IsGestionePeso { get; set; }
        public bool IsNonConteggiareInConto { get; set; }
        public bool IsConcorreCalcoloServizio { get; set; }
        public bool IsIgnoraPrezziVariazioni { get; set; }
        public bool IsAttivaVariazioneAggiunta { get; set; }
        public bool IsAttivaVariazioneDiminuzione { get; set; }
        public string DescrizioneVariazioneAggiunta { get; set; }
        public string DescrizioneVariazioneDiminuzione { get; set; }
        public bool IsVariazioneScaricaQuantitaRicettaProdottoFinito { get; set; }
        public bool IsVariazioneScaricaQuantitaRicettaMateriaPrima { get; set; }
        public bool IsVariazioneVeloce { get; set; }
        public bool IsVariazioneScontoInRiga { get; set; }
        public bool IsVariazioneNotaLibera { get; set; }
        public bool IsVariazioneMaggiorazioneInRiga { get; set; }
        public bool IsAttivo { get; set; }
        public bool IsSconto { get; set; }
        public bool IsConteggiaCoperto { get; set; }
        public bool IsHidePlusOrMinusIcon { get; set; }
        public bool IsNonStampareInConto { get; set; }
        public bool IsNonStampareInComanda { get; set; }
        public int OrdinamentoInStampa { get; set; }
        public bool IsSpesaTrasporto { get; set; }
        public bool IsPietanzaServizio { get; set; }
        public bool IsAttivaTara { get; set; }
        public decimal? Tara { get; set; }
        public bool IsConcorreAlBudgetMinimoTavolo { get; set; }
        public bool IsEscludiScontoTotale { get; set; }
        public bool IsGestitoConRicetta { get; set; }
        public bool IsEsplodiVariazioni { get; set; }
        public bool IsPremioConContributo { get; set; }
        /// <summary>
        /// Sent as the enum value alone. The read model's TipoPremioPietanzaTypeDescrizione has no
        /// counterpart here.
        /// </summary>
        public FwkEnumeratori.TipoPremioPietanzaType TipoPremioPietanzaType { get; set; }
        public bool IsCodiceBruciabile { get; set; }
        public bool IsNoAutoconsumo { get; set; }
        public decimal? CoefficienteOccupazioneForno { get; set; }
        public bool IsAttivoUpSelling { get; set; }
        public bool IsAttivoCrossSelling { get; set; }
        public bool IsAllergene { get; set; }
        public bool IsImpasto { get; set; }
        public bool IsArticoloCivetta { get; set; }
        public bool IsIngredienteGenerico { get; set; }
        public decimal? ValorePremio { get; set; }
    }
}
