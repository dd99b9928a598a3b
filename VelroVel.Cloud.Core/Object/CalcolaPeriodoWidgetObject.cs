using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Classe utilizzata all'interno del WindowLocal nel calcolo delle date del Prospetto Business sulle widget
    /// </summary>
    public class CalcolaPeriodoWidgetObject
    {
        /// <summary>
        /// Giorno corrente date odierna
        /// </summary>
        public Nullable<DateTime> GiornoCorrente { get; set; }

        /// <summary>
        /// Giorno precedente data odierna
        /// </summary>
        public Nullable<DateTime> GiornoPrecedente { get; set; }

        /// <summary>
        /// Numero della settimana corrente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaCorrente { get; set; }

        /// <summary>
        /// Numero della settimana precedente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaPrecedente { get; set; }

        /// <summary>
        /// Data Inizio Settimana Corrente
        /// </summary>
        public Nullable<DateTime> DataInizioSettimanaCorrente { get; set; }

        /// <summary>
        /// Data inizio settimana precedente
        /// </summary>
        public Nullable<DateTime> DataInizioSettimanaPrecedente { get; set; }

        /// <summary>
        /// Data fine settimana Corrente
        /// </summary>
        public Nullable<DateTime> DataFineSettimanaCorrente { get; set; }

        /// <summary>
        /// Data fine settimana precedente
        /// </summary>
        public Nullable<DateTime> DataFineSettimanaPrecedente { get; set; }

        /// <summary>
        /// Data inizio mese corrente
        /// </summary>
        public Nullable<DateTime> DataInizioMeseCorrente { get; set; }

        /// <summary>
        /// Data inizio mese precedente
        /// </summary>
        public Nullable<DateTime> DataInizioMesePrecedente { get; set; }

        /// <summary>
        /// Data fine mese precedente
        /// </summary>
        public Nullable<DateTime> DataFineMesePrecedente { get; set; }

        /// <summary>
        /// Data fine mese corrente
        /// </summary>
        public Nullable<DateTime> DataFineMeseCorrente { get; set; }

        /// <summary>
        /// Anno corrente
        /// </summary>
        public Nullable<Int32> AnnoCorrente { get; set; }

        /// <summary>
        /// Anno precedente
        /// </summary>
        public Nullable<Int32> AnnoPrecedente { get; set; }

        /// <summary>
        /// Data inizio anno corrente
        /// </summary>
        public Nullable<DateTime> DataInizioAnnoCorrente { get; set; }

        /// <summary>
        /// Data fine anno corrente
        /// </summary>
        public Nullable<DateTime> DataFineAnnoCorrente { get; set; }

        /// <summary>
        /// Data inizio anno precedente
        /// </summary>
        public Nullable<DateTime> DataInizioAnnoPrecedente { get; set; }

        /// <summary>
        /// Data fine anno precedente
        /// </summary>
        public Nullable<DateTime> DataFineAnnoPrecedente { get; set; }

        /// <summary>
        /// Numero settimana data inizio mese corrente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaDataInizioMeseCorrente { get; set; }

        /// <summary>
        /// Numero settimana data fine mese corrente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaDataFineMeseCorrente { get; set; }

        /// <summary>
        /// Numero settimana data inizio mese precedente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaDataInizioMesePrecedente { get; set; }

        /// <summary>
        /// Numero settimana data fine mese precedente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaDataFineMesePrecedente { get; set; }

        /// <summary>
        /// Numero settimana data inizio anno corrente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaDataInizioAnnoCorrente { get; set; }

        /// <summary>
        /// Numero settimana data fine anno corrente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaDataFineAnnoCorrente { get; set; }

        /// <summary>
        /// Numero settimana data inizio anno precedente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaDataInizioAnnoPrecedente { get; set; }

        /// <summary>
        /// Numero settimana data fine anno precedente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaDataFineAnnoPrecedente { get; set; }

        /// <summary>
        /// Numero della settimana del giorno precedente
        /// </summary>
        public Nullable<Int32> NumeroSettimanaGiornoPrecedente { get; set; }
    }
}
