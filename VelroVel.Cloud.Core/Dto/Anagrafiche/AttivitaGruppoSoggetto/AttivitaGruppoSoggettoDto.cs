/*
 * Read shape linking an Attivita to a GruppoSoggetto, which stores only the two ids and a code.
 * The Attivita-prefixed fields (times in minutes and seconds, quantity, unit, product) and
 * GruppoSoggettoDescrizione are display values that AttivitaGruppoSoggettoDtoSave does not carry.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.AttivitaGruppoSoggetto
{
    public class AttivitaGruppoSoggettoDto : BaseAziendaEntityDto
    {

        public decimal? AttivitaTempoNonProduttivoInMinuti { get; set; }
        public string AttivitaDescrizione { get; set; }
        public string GruppoSoggettoDescrizione { get; set; }
        public decimal? AttivitaQuantita { get; set; }
        public string AttivitaUnitaMisuraQuantitaSimbolo { get; set; }
        public decimal? AttivitaTempoSvolgimentoInMinuti { get; set; }
        public string AttivitaProdottoArticoloDescrizione { get; set; }
        public long? AttivitaUnitaMisuraQuantitaId { get; set; }
        public decimal? AttivitaTempoSvolgimentoInSecondi { get; set; }
        public decimal? AttivitaTempoNonProduttivoInSecondi { get; set; }
        public string Codice { get; set; }
        public long AttivitaId { get; set; }
        public long GruppoSoggettoId { get; set; }

    }
}
