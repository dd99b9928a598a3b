using VelroVel.Cloud.Core.Entities.Anagrafiche;
using System;

namespace VelroVel.Cloud.Core.Object
{
    /// <summary>
    /// Dati inseribili per la creazione di un prezzo tramite l'add
    /// </summary>
    public class AddPrezzoObject
    {
        /// <summary>
        /// Costruttore
        /// </summary>
        public AddPrezzoObject()
        {
            // The nested listing data is created up front, so callers can set its fields without
            // allocating it first.
            this.AddListinoDettaglioPrezzoObject = new AddListinoDettaglioPrezzoObject();
        }

        /// <summary>
        /// Articolo
        /// </summary>
        public Int64 ArticoloId { get; set; }

        /// <summary>
        /// Combinazione dell'articolo
        /// </summary>
        public Int64 CombinazioneId { get; set; }

        /// <summary>
        /// Dati del listino
        /// </summary>
        public AddListinoDettaglioPrezzoObject AddListinoDettaglioPrezzoObject { get; set; }
    }

    /// <summary>
    /// Price row for one price list. Each price is held both without and with tax, for the base
    /// price, the addition and the reduction. Sconto is a string interpreted together with
    /// ScontoType.
    /// </summary>
    public class AddListinoDettaglioPrezzoObject
    {
        /// <summary>
        /// Id del listino
        /// </summary>
        public Int64 ListinoId { get; set; }

        /// <summary>
        /// Prezzo unitario senza sconto senza imposta
        /// </summary>
        public Decimal PrezzoUnitarioSenzaScontoSenzaImposta { get; set; }

        /// <summary>
        /// Prezzo unitario senza sconto con imposta
        /// </summary>
        public Decimal PrezzoUnitarioSenzaScontoConImposta { get; set; }

        /// <summary>
        /// Sconto
        /// </summary>
        public String Sconto { get; set; }

        /// <summary>
        /// Tipo sconto
        /// </summary>
        public FwkEnumeratori.ScontoType ScontoType { get; set; }

        /// <summary>
        /// Id dell'imposta
        /// </summary>
        public Nullable<Int64> ImpostaId { get; set; }

        /// <summary>
        /// Id dell'imposta asporto
        /// </summary>
        public Nullable<Int64> ImpostaAsportoId { get; set; }

        /// <summary>
        /// Prezzo unitario aggiunta senza sconto senza imposta
        /// </summary>
        public Decimal PrezzoUnitarioAggiuntaSenzaScontoSenzaImposta { get; set; }

        /// <summary>
        /// Prezzo unitario aggiunta senza sconto con imposta
        /// </summary>
        public Decimal PrezzoUnitarioAggiuntaSenzaScontoConImposta { get; set; }

        /// <summary>
        /// Prezzo unitario diminuzione senza sconto senza imposta
        /// </summary>
        public Decimal PrezzoUnitarioDiminuzioneSenzaScontoSenzaImposta { get; set; }

        /// <summary>
        /// Prezzo unitario diminuzione senza sconto con imposta
        /// </summary>
        public Decimal PrezzoUnitarioDiminuzioneSenzaScontoConImposta { get; set; }
    }
}
