/*
 * Plain result row types with no behaviour. InfoResultType carries group, type and label.
 * DataResultType is one wide row covering period, totals with and without tax, stock quantities,
 * NumeroCoperti and Incasso, user, cash desk, discount and weekday. RangePeriodoResultType holds
 * two document dates.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.Statistiche.WidgetFatturato.ResultTypeSqlFunction
{
    public class InfoResultType
    {
        public string Gruppo { get; set; }
        public string Tipo { get; set; }
        public string Label { get; set; }
    }

    /// <summary>
    /// Most fields are nullable, so one row type can serve results that fill only some columns.
    /// NumeroGiornoSettimana is the only non-nullable number and reads 0 when not filled.
    /// </summary>
    public class DataResultType
    {
        public string Tipo { get; set; }
        public string AnnoMese { get; set; }
        public int? Periodo { get; set; }
        public int? Anno { get; set; }

        public string Label { get; set; }
        public decimal? Quantita { get; set; }
        public decimal? Percentuale { get; set; }
        public decimal? TotaleValoreConImposta { get; set; }
        public decimal? TotaleValoreSenzaImposta { get; set; }

        public string Categoria { get; set; }

        public string Codice { get; set; }
        public string UnitaMisura { get; set; }
        public string Reparto { get; set; }
        public string Sottoreparto { get; set; }
        public decimal? QtaGiacenza { get; set; }
        public decimal? QtaImpegnata { get; set; }
        public decimal? QtaOrdinata { get; set; }

        public string Simbolo { get; set; }

        public int? NumeroCoperti { get; set; }
        public decimal? Incasso { get; set; }
        public decimal? ValoreMedioIncasso { get; set; }

        public string Utente { get; set; }
        public string Cassa { get; set; }
        public decimal? TotaleTeoricoConImposta { get; set; }
        public decimal? TotaleEffettivoConImposta { get; set; }
        public decimal? Sconto { get; set; }

        public string NomeGiornoSettimana { get; set; }
        public int NumeroGiornoSettimana { get; set; }
    }

    public class RangePeriodoResultType
    {
        /// <summary>
        /// Both dates are nullable, so either end of the range may be absent.
        /// </summary>
        public DateTime? DocOldData { get; set; }
        public DateTime? DocRecenteData { get; set; }
    }
}
