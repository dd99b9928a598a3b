namespace VelroVel.Cloud.Core.Dto.MenuEngineering
{
    /// <summary>
    /// Serve a passare solo i valori della media di marginalita e popolarità
    /// </summary>
    public class MenuEngineeringMediaMarginalitaEPietanzeVenduteDto
    {
        /// <summary>
        /// Both averages are decimal. Classification of a single item compares its Marginalita and
        /// Popolarita against these values.
        /// </summary>
        public decimal MediaMarginalita { get; set; }

        public decimal MediaPopolarita { get; set; }
    }

    /// <summary>
    /// Serve a passare tutti i dati della marginalità e popolarità
    /// </summary>
    public class MenuEngineeringMarginalitaEPietanzeVenduteDto
    {
        public string Prodotto { get; set; }

        /// <summary>
        /// Marginalita is kept alongside Importo and FoodCost rather than computed from them here.
        /// For example, an Importo of 12 with a FoodCost of 4 would give 8 if it is derived as
        /// their difference.
        /// </summary>
        public decimal Importo { get; set; }

        public decimal FoodCost { get; set; }

        public decimal Marginalita { get; set; }

        public decimal Popolarita { get; set; }

        /// <summary>
        /// A free-text label, so the set of allowed values is fixed by the code that fills it.
        /// </summary>
        public string Classificazione { get; set; }
    }
}
