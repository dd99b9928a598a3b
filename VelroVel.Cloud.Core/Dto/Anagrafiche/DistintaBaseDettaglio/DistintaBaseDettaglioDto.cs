/*
 * Read model for one DistintaBase line: the parent DistintaBaseId, the component ProdottoId, two
 * quantities and UnitaMisuraId, plus three description strings.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglio
{
    public class DistintaBaseDettaglioDto : Base.BaseAziendaEntityDto
    {
        public string DistintaBaseDescrizione { get; set; }
        public string UnitaMisuraDescrizione { get; set; }
        public long DistintaBaseId { get; set; }
        public long ProdottoId { get; set; }
        public decimal Quantita { get; set; }
        /// <summary>
        /// A second decimal quantity held alongside Quantita; both default to 0.
        /// </summary>
        public decimal QuantitaSecondaria { get; set; }
        public long UnitaMisuraId { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }


        public DistintaBaseDettaglioDto()
        {
        }
    }
}
