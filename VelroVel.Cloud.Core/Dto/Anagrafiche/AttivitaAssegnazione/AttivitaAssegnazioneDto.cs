/*
 * Read shape of one assignment of an Attivita to a Soggetto on a planned date. It holds the
 * assignment's own order, quantity, unit and state, plus Attivita-prefixed values for the assigned
 * activity (times, quantity, unit, product) and display descriptions.
 */
using VelroVel.Cloud.Core.Dto.Base;

using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AttivitaAssegnazione
{
    public class AttivitaAssegnazioneDto : BaseAziendaEntityDto
    {
        public string AttivitaCodice { get; set; }
        public string AttivitaDescrizione { get; set; }
        public string AttivitaNote { get; set; }
        /// <summary>
        /// The Attivita-prefixed quantity and unit sit beside the assignment's own Quantita and
        /// UnitaMisuraQuantitaId further down. The two pairs are separate properties and can hold
        /// different values.
        /// </summary>
        public decimal? AttivitaQuantita { get; set; }
        public long? AttivitaUnitaMisuraQuantitaId { get; set; }
        public string AttivitaUnitaMisuraQuantitaSimbolo { get; set; }
        public decimal? AttivitaTempoSvolgimentoInMinuti { get; set; }
        public decimal? AttivitaTempoNonProduttivoInMinuti { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string AttivitaAssegnazioneStatoTypeDescrizione { get; set; }
        public string UnitaMisuraQuantitaSimbolo { get; set; }
        public string AttivitaProdottoArticoloCodice { get; set; }
        public string AttivitaProdottoArticoloDescrizione { get; set; }
        public decimal? AttivitaTempoSvolgimentoInSecondi { get; set; }
        public decimal? AttivitaTempoNonProduttivoInSecondi { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// Defaults to 0 when unset.
        /// </summary>
        public int Ordinamento { get; set; }
        public long AttivitaId { get; set; }
        public long SoggettoId { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date holds DateTime.MinValue (year 1).
        /// </summary>
        public System.DateTime DataPrevistaEsecuzioneAttivita { get; set; }
        public decimal? Quantita { get; set; }
        public long? UnitaMisuraQuantitaId { get; set; }
        public FwkEnumeratori.AttivitaAssegnazioneStatoType AttivitaAssegnazioneStatoType { get; set; }
    }
}
