/*
 * Write payload for a DistintaBase line: the read model's ids and quantities, without its
 * description strings.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglio
{
    public class DistintaBaseDettaglioDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        public long DistintaBaseId { get; set; }
        public long ProdottoId { get; set; }
        public decimal Quantita { get; set; }
        public decimal QuantitaSecondaria { get; set; }
        public long UnitaMisuraId { get; set; }


        public DistintaBaseDettaglioDtoSave()
        {
        }
    }
}
