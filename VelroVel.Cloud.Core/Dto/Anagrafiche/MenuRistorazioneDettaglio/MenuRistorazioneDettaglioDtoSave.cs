/*
 * Write payload for a menu line: the read model's ids, ordering, price, currency and limits,
 * without its description strings.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazioneDettaglio
{
    public class MenuRistorazioneDettaglioDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long MenuRistorazioneId { get; set; }
        public int Ordinamento { get; set; }
        public long ProdottoId { get; set; }
        public decimal PrezzoUnitarioConImposta { get; set; }
        public long ValutaId { get; set; }
        public decimal? NumeroMassimoPietanzeOrdine { get; set; }
        public bool IsTimerMenu { get; set; }
        /// <summary>
        /// Null leaves no minimum set, which is distinct from 0.
        /// </summary>
        public decimal? QuantitaMinima { get; set; }


        public MenuRistorazioneDettaglioDtoSave()
        {
        }
    }
}
