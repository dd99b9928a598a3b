using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Classe che rappresenta un OggettoGrafico
    /// </summary>
    public class OggettoGrafico : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// EntitaId and RecordId together point to the owning record of any entity type, with no
        /// foreign key to that record.
        /// </summary>
        public virtual VelroVel.Cloud.Core.Entities.Abilitazione.Entita Entita { get; set; }
        public long EntitaId { get; set; }

        public long RecordId { get; set; }

        /// <summary>
        /// Display order among the objects of the same record.
        /// </summary>
        public int Ordine { get; set; }

        /// <summary>
        /// Colore in formato web
        /// </summary>
        public string BackgroundColor { get; set; }

        /// <summary>
        /// Colore in formato web
        /// </summary>
        public string TextColor { get; set; }

        /// <summary>
        /// Used with DispositivoType to limit which device shows the object.
        /// </summary>
        public bool IsVisibileDispositivo { get; set; }

        public DispositivoType DispositivoType { get; set; }

        /// <summary>
        /// Se sia valorizzato, l'oggetto grafico sar‡ visibile solo a partire da Data Attuale + Data OggettoGrafico
        /// </summary>
        public DateTime? DataInizioValidita { get; set; }
        /// <summary>
        /// Null end leaves the visibility open-ended.
        /// </summary>
        public DateTime? DataFineValidita { get; set; }

        /// <summary>
        /// Per gestire l'header con lo stesso logo di arredamento external, ma con descrizioni aggiuntive, ecc...
        /// </summary>
        public string DescrizioneAggiuntiva1 { get; set; }
        public string DescrizioneAggiuntiva2 { get; set; }


        #region Gestione Formattazione Testo
 
        /// <summary>
        /// Indica il tipo di FONTNAME da utilizzare (IMPOSTAZIONE GENERICA DELL'OGGETTO)
        /// </summary>
        public string FontName { get; set; }

        /// <summary>
        /// Indica il tipo di CARATTERE dell'Intero oggetto (IMPOSTAZIONE GENERICA DELL'OGGETTO)
        /// Le pagine html dovranno ereditare tali valori per presentare le descrizioni memorizzate in TextAreaContent in maniera "resa"
        /// come da impostazione
        /// es. ARIAL 12
        /// </summary>
        public int? FontSize { get; set; }

        /// <summary>
        /// Indica il grassetto per il testo di IMPOSTAZIONE GENERICA DELL'OGGETTO
        /// </summary>
        public bool IsFontBold { get; set; }
        /// <summary>
        /// Indica il corsivo per il testo di IMPOSTAZIONE GENERICA DELL'OGGETTO
        /// </summary>
        public bool IsFontItalic { get; set; }
        /// <summary>
        /// Indica la sottolineatura per il testo di IMPOSTAZIONE GENERICA DELL'OGGETTO
        /// </summary>
        public bool IsFontUnderline { get; set; }
        #endregion
    }
}
