/*
 * Holds restaurant-side settings for an Articolo: a required link to the article, role flags, many
 * independent boolean switches, and a few nullable numbers such as Tara,
 * CoefficienteOccupazioneForno and ValorePremio. The first block of properties is NotMapped, so
 * the persisted row carries only the switches, the foreign keys and the values below that block.
 */
using System.ComponentModel.DataAnnotations.Schema;
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class ArticoloRistorazione : BaseAziendaAnagraficaEntity
{
    /// <summary>
    /// These NotMapped values (category and department paths, supplier data, purchase and list
    /// prices, stock text, cover thumbnail and its alt text) are excluded from database mapping.
    /// Code that loads the entity must fill them, and nothing assigned here is saved.
    /// </summary>
    [NotMapped] public string CategoriaPath { get; set; }
    [NotMapped] public string RepartoPath { get; set; }
    [NotMapped] public string ArticoloFornitoreCodice { get; set; }
    [NotMapped] public string ArticoloFornitoreSoggettoDescrizione { get; set; }
    [NotMapped] public decimal PrezzoAcquistoPrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
    [NotMapped] public string GiacenzaString { get; set; }
    [NotMapped] public decimal ListinoDettaglioPrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
    [NotMapped] public string OggettoGraficoImmagineCopertinaMiniatura { get; set; }
    [NotMapped] public string OggettoGraficoImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
    public bool IsAttivo { get; set; }
    /// <summary>
    /// ArticoloId is a non-nullable long, so every row must reference an Articolo. The virtual
    /// navigation lets Entity Framework lazy-load it when proxies are enabled.
    /// </summary>
    public virtual Articolo Articolo { get; set; }
    public long ArticoloId { get; set; }
    /// <summary>
    /// The four role flags are separate booleans, so nothing in this type stops more than one of
    /// them from being true at the same time.
    /// </summary>
    public bool IsMateriaPrima { get; set; }
    public bool IsProdottoFinito { get; set; }
    public bool IsSemilavorato { get; set; }
    public bool IsVariazione { get; set; }
    /// <summary>
    /// A nullable key makes this tax optional. A null ImpostaAsportoId leaves the navigation empty.
    /// </summary>
    public virtual Imposta ImpostaAsporto { get; set; }
    public long? ImpostaAsportoId { get; set; }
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
    public bool IsConteggiaCoperto { get; set; }
    public bool IsHidePlusOrMinusIcon { get; set; }
    public bool IsNonStampareInConto { get; set; }
    public bool IsNonStampareInComanda { get; set; }
    public int OrdinamentoInStampa { get; set; }
    public bool IsSpesaTrasporto { get; set; }
    public bool IsPietanzaServizio { get; set; }
    /// <summary>
    /// Tara is nullable and independent of IsAttivaTara. The flag can be on with no value, or a
    /// value can be stored with the flag off, so readers should check both.
    /// </summary>
    public bool IsAttivaTara { get; set; }
    public decimal? Tara { get; set; }
    public bool IsConcorreAlBudgetMinimoTavolo { get; set; }
    public bool IsEscludiScontoTotale { get; set; }
    public bool IsGestitoConRicetta { get; set; }
    public bool IsEsplodiVariazioni { get; set; }
    public bool IsPremioConContributo { get; set; }
    public TipoPremioPietanzaType TipoPremioPietanzaType { get; set; }
    public bool IsCodiceBruciabile { get; set; }
    public bool IsNoAutoconsumo { get; set; }
    /// <summary>
    /// The nullable decimals here, like ValorePremio below, keep "not set" (null) apart from an
    /// explicit 0.
    /// </summary>
    public decimal? CoefficienteOccupazioneForno { get; set; }
    public bool IsAttivoUpSelling { get; set; }
    public bool IsAttivoCrossSelling { get; set; }
    public bool IsAllergene { get; set; }
    public bool IsImpasto { get; set; }
    public bool IsArticoloCivetta { get; set; }
    public bool IsIngredienteGenerico { get; set; }
    public decimal? ValorePremio { get; set; }
}
