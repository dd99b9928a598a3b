/*
 * Groups in one object the data for a single electronic-invoice XML file. This covers the file
 * name without extension, the invoice and its lines, payments and public-administration data, the
 * customer and optional other parties, user options, and company info.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.PubblicaAmministrazione
{
    public class GeneraXmlFatturaElettronicaDto
    {
        public string NomeFileSenzaEstensione { get; set; }
        public FatturaElettronica.FeFatturaDto FatturaDto { get; set; }
        public FatturaElettronica.FeClienteDto ClienteFatturaDto { get; set; }
        /// <summary>
        /// The four list properties start empty, so code can add to them without a null check. The
        /// single-object properties start as null.
        /// </summary>
        public List<FatturaElettronica.FeFatturaDettaglioDto> FatturaDettagliDto { get; set; } = new List<FatturaElettronica.FeFatturaDettaglioDto>();
        public FatturaElettronica.FeClienteDto ClienteCedenteForzatoSuBollettarioDto { get; set; }
        public List<FatturaElettronica.FeFatturaPagamentoDto> FatturePagamentiDto { get; set; } = new List<FatturaElettronica.FeFatturaPagamentoDto>();
        public List<FatturaElettronica.FeDatoUlterioreClienteDto> DatiUlterioriClienteDto { get; set; } = new List<FatturaElettronica.FeDatoUlterioreClienteDto>();
        public List<FatturaElettronica.FeFatturaPubblicaAmministrazioneDto> FatturePubblicheAmministrazioniDto { get; set; } = new List<FatturaElettronica.FeFatturaPubblicaAmministrazioneDto>();
        public FatturaElettronica.FeClienteDto ClienteIntermediarioDto { get; set; }
        public FatturaElettronica.FeOpzioneUtenteDto OpzioneUtenteDto { get; set; }
        public FatturaElettronica.FeAziendaInfoDto AziendaInfoDto { get; set; }
    }
}
