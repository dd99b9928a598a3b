/*
 * Read and save shapes for a RegolaPrezzo. Each ties a RegolaPrezzoType, an optional validity
 * window and an IsAttiva flag to optional links such as SoggettoCliente, SoggettoFornitore,
 * Reparto, Categoria, Articolo, Prodotto, Listino, the Stagione fields and the attivita fields.
 * They also hold quantities and price or discount values. The read shape adds flattened Codice and
 * Descrizione strings for most links, while the save shape carries only the ids and settings.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.RegolaPrezzo
{
    public class RegolaPrezzoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// These display strings are resolved from the linked records. RegolaPrezzoDtoSave has none
        /// of them, so they can't be sent back through a save.
        /// </summary>
        public string ProdottoDescrizioneComposita { get; set; }
        /// <summary>
        /// CategoriaPath and RepartoPath are plain strings, and these shapes don't set their
        /// format.
        /// </summary>
        public string CategoriaPath { get; set; }
        public string RepartoPath { get; set; }
        public string SoggettoClienteDescrizione { get; set; }
        public string SoggettoClienteCodice { get; set; }
        public string SoggettoFornitoreDescrizione { get; set; }
        public string SoggettoFornitoreCodice { get; set; }
        public string RepartoDescrizione { get; set; }
        public string RepartoCodice { get; set; }
        public string RepartoRepartoPadreDescrizione { get; set; }
        public string RepartoRepartoPadreCodice { get; set; }
        public string CategoriaDescrizione { get; set; }
        public string CategoriaCodice { get; set; }
        public string CategoriaCategoriaPadreDescrizione { get; set; }
        public string CategoriaCategoriaPadreCodice { get; set; }
        public string ProduttoreDescrizione { get; set; }
        public string ArticoloCodice { get; set; }
        public string ArticoloDescrizione { get; set; }
        public string UnitaMisuraSimbolo { get; set; }
        public string RecuperoPrezzoListinoTypeDescrizione { get; set; }
        public string ListinoDescrizione { get; set; }
        public string ScontoTypeDescrizione { get; set; }
        public string StagioneAnnoDescrizione { get; set; }
        public string StagionePeriodoDescrizione { get; set; }
        public string CategoriaAttivitaDescrizione { get; set; }
        public string SettoreAttivitaDescrizione { get; set; }
        public string ListinoCodice { get; set; }
        public string ProduttoreCodice { get; set; }
        public string SettoreAttivitaCodice { get; set; }
        public string CategoriaAttivitaCodice { get; set; }
        public string StagioneAnnoCodice { get; set; }
        public string StagionePeriodoCodice { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// RegolaPrezzoType, RecuperoPrezzoListinoType and ScontoType are non-nullable enums, so a
        /// rule that never sets them holds each enum's default value.
        /// </summary>
        public FwkEnumeratori.RegolaPrezzoType RegolaPrezzoType { get; set; }
        /// <summary>
        /// Both ends of the validity window are nullable, and nothing here requires
        /// DataRegolaValidaDa to come before DataRegolaValidaA.
        /// </summary>
        public DateTime? DataRegolaValidaDa { get; set; }
        public DateTime? DataRegolaValidaA { get; set; }
        public bool IsAttiva { get; set; }
        /// <summary>
        /// Each link id is nullable, so a rule can name any mix of SoggettoCliente,
        /// SoggettoFornitore, Reparto, Categoria, Produttore, Articolo and Prodotto, including none
        /// of them.
        /// </summary>
        public long? SoggettoClienteId { get; set; }
        public long? SoggettoFornitoreId { get; set; }
        public long? RepartoId { get; set; }
        public long? CategoriaId { get; set; }
        public long? ProduttoreId { get; set; }
        public long? ArticoloId { get; set; }
        public long? ProdottoId { get; set; }
        /// <summary>
        /// Quantita and QuantitaMassima are nullable decimals, and nothing here checks that
        /// Quantita stays at or below QuantitaMassima.
        /// </summary>
        public decimal? Quantita { get; set; }
        public decimal? QuantitaMassima { get; set; }
        public long? UnitaMisuraId { get; set; }
        public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        public long? ListinoId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        /// <summary>
        /// Sconto is held as a string rather than a number, so nothing here restricts its format.
        /// </summary>
        public string Sconto { get; set; }
        /// <summary>
        /// The two unit prices are separate nullable values; nothing here derives the ConImposta
        /// price from the SenzaImposta one.
        /// </summary>
        public decimal? PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal? PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public long? StagioneAnnoId { get; set; }
        public long? StagionePeriodoId { get; set; }
        /// <summary>
        /// IsClienteFidelity and IsPersonalizzazione are false when not set.
        /// </summary>
        public bool IsClienteFidelity { get; set; }
        public long? CategoriaAttivitaId { get; set; }
        public long? SettoreAttivitaId { get; set; }
        public bool IsPersonalizzazione { get; set; }        
    }

    /// <summary>
    /// Mirrors the read shape's ids, enums, dates, flags and values, but declares none of its
    /// display strings, Codice or Descrizione.
    /// </summary>
    public class RegolaPrezzoDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public FwkEnumeratori.RegolaPrezzoType RegolaPrezzoType { get; set; }
        public DateTime? DataRegolaValidaDa { get; set; }
        public DateTime? DataRegolaValidaA { get; set; }
        public bool IsAttiva { get; set; }
        public long? SoggettoClienteId { get; set; }
        public long? SoggettoFornitoreId { get; set; }
        public long? RepartoId { get; set; }
        public long? CategoriaId { get; set; }
        public long? ProduttoreId { get; set; }
        public long? ArticoloId { get; set; }
        public long? ProdottoId { get; set; }
        public decimal? Quantita { get; set; }
        public decimal? QuantitaMassima { get; set; }
        public long? UnitaMisuraId { get; set; }
        public FwkEnumeratori.RecuperoPrezzoListinoType RecuperoPrezzoListinoType { get; set; }
        /// <summary>
        /// RecuperoPrezzoType has no counterpart in RegolaPrezzoDto, so the read shape does not
        /// carry this setting.
        /// </summary>
        public FwkEnumeratori.RecuperoPrezzoType RecuperoPrezzoType { get; set; }
        public long? ListinoId { get; set; }
        public FwkEnumeratori.ScontoType ScontoType { get; set; }
        public string Sconto { get; set; }
        public decimal? PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public decimal? PrezzoUnitarioSenzaScontoConImposta { get; set; }
        public long? StagioneAnnoId { get; set; }
        public long? StagionePeriodoId { get; set; }
        public bool IsClienteFidelity { get; set; }
        public long? CategoriaAttivitaId { get; set; }
        public long? SettoreAttivitaId { get; set; }
        public bool IsPersonalizzazione { get; set; }        
    }
}
