/*
 * Holds a compact receipt view with no base class: header ids paired with their display
 * descriptions, the document total, and its line and payment rows as nested smaller DTOs.
 */
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.ScontrinoPagamento;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.Scontrino
{
    public class ScontrinoSmartDto
    {
        public long Id { get; set; }
        /// <summary>
        /// Nullable, like CassaId, so a receipt can be carried with no subject or no cash register.
        /// </summary>
        public long? SoggettoId { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string SoggettoGuid { get; set; }
        public long AziendaId { get; set; }
        public string AziendaDescrizione { get; set; }
        public long SezionaleId { get; set; }
        public string SezionaleDescrizione { get; set; }
        public long NumeroDocumento { get; set; }

        public long? CassaId { get; set; }
        public string CassaDescrizione { get; set; }
        public DateTime DataOraDocumento { get; set; }
        public decimal TotaleDocumento { get; set; }
        public long ValutaId { get; set; }
        public string ValutaSimbolo { get; set; }
        public string FidelityCodice { get; set; }
        public string UtenteCreazioneSoggettoDescrizione { get; set; }

        /// <summary>
        /// Both lists start empty rather than null, so a mapper can add rows at once; assigning
        /// null through the setter still replaces them.
        /// </summary>
        public List<ScontrinoDettaglioSmartDto> ScontriniDettagliSmartDto { get; set; } = new List<ScontrinoDettaglioSmartDto>();
        public List<ScontrinoPagamentoSmartDto> ScontriniPagamentiSmartDto { get; set; } = new List<ScontrinoPagamentoSmartDto>();
    }
}
