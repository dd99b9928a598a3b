/*
 * Compact Preconto summary that does not derive from any base DTO, so it declares Id and AziendaId
 * itself. It pairs a few Ids with their display strings, such as ValutaSimbolo next to ValutaId,
 * and nests smart detail and payment lists.
 */
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.PrecontoPagamento;
using System;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Documenti.Preconto
{
    public class PrecontoSmartDto
    {
        public long Id { get; set; }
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
        /// These lists are initialised inline, so a newly created instance exposes empty lists
        /// rather than null. They are Lists, not the HashSets used by PrecontoDto.
        /// </summary>
        public List<PrecontoDettaglioSmartDto> PrecontiDettagliSmartDto { get; set; } = new List<PrecontoDettaglioSmartDto>();
        public List<PrecontoPagamentoSmartDto> PrecontiPagamentiSmartDto { get; set; } = new List<PrecontoPagamentoSmartDto>();
    }
}
