using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    /// <summary>
    /// Save shape of a query column.
    /// </summary>
    public class QueryColonnaDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// Each new instance gets a fresh GUID as Codice. A deserializer runs the constructor and
        /// then applies any incoming Codice, so a value sent in replaces it.
        /// </summary>
        public QueryColonnaDtoSave()
        {
            //2022/12/12 Storicizzare Query Colonna
            Codice = Guid.NewGuid().ToString();
        }

        //Dipendenze
        public long QueryId { get; set; }

        //Gestione Dati
        public string ColonnaInQuery { get; set; }

        /// <summary>
        /// Posizione and Larghezza are nullable, so they can be left unset.
        /// </summary>
        public string ColonnaEtichetta { get; set; }

        public bool IsColonnaVisibile { get; set; }

        public bool IsColonnaBloccata { get; set; }

        public int? ColonnaLarghezza { get; set; }

        public int? ColonnaPosizione { get; set; }

        public bool IsColonnaSomma { get; set; }

        public bool IsColonnaGruppoDefault { get; set; }

        #region Combo 

        public QueryColonnaTipoType QueryColonnaTipoType { get; set; }

        public QueryColonnaOrderType QueryColonnaOrderType { get; set; }

        /// <summary>
        /// Defaults to NoFormat, so a column that gives no format gets an explicit value, not the
        /// enum's zero.
        /// </summary>
        public QueryColonnaFormatoType QueryColonnaFormatoType { get; set; } = QueryColonnaFormatoType.NoFormat;

        /// <summary>
        /// Nullable, so alignment can be left unset.
        /// </summary>
        public QueryColonnaAlignType? QueryColonnaAlignType { get; set; }

        #endregion Combo

        //2019/09/06 Usato per definizione default Grafici
        public CategoricalChartCoordinateType CategoricalChartCoordinateType { get; set; } = CategoricalChartCoordinateType.NoCoordinate;

        public CircularChartCoordinateType CircularChartCoordinateType { get; set; } = CircularChartCoordinateType.NoCoordinate;

        //2019/11/07 Colonne che vengono utilizzate per creare un record nella tabella QueryColonnaDrillDown
        public bool IsColonnaFiltroDrillDown { get; set; }

        //2019/11/07 Colonne che vengono utilizzate per gestire il title delle query drill down
        public bool IsColonnaTitoloDrillDown { get; set; }

        //2022/12/12 Storicizzare Query Colonna
        public string Codice { get; set; }
    }
}
