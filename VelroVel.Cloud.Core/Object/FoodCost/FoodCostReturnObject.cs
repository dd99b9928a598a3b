/*
 * One row of food cost data for a product variant within a price list. It holds ids, descriptions,
 * an ordering value, sale price, cost, margin, currency and a list of problem messages.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object.FoodCost
{
    public class FoodCostReturnObject
    {
        /// <summary>
        /// The constructor creates an empty ProblemiList so messages can be appended without a null
        /// check.
        /// </summary>
        public FoodCostReturnObject()
        {
            this.ProblemiList = new List<string>();
        }

        public long ProdottoId { get; set; }

        public long ArticoloId { get; set; }

        public long VarianteProdottoFormatoId { get; set; }

        public string VarianteProdottoFormatoDescrizione { get; set; }

        /// <summary>
        /// This is an int ordering value that defaults to 0 when unset.
        /// </summary>
        public int OrdinamentoVarianteProdottoFormato { get; set; }

        public long ListinoId { get; set; }

        public string ListinoDescrizione { get; set; }

        /// <summary>
        /// Price, cost and margin are nullable, so each can be left unset independently while the
        /// ids remain filled.
        /// </summary>
        public decimal? PrezzoVendita { get; set; }

        public decimal? FoodCost { get; set; }

        public decimal? Marginalita { get; set; }

        public long ValutaId { get; set; }

        public string ValutaSimbolo { get; set; }

        public List<string> ProblemiList { get; set; }
    }
}
