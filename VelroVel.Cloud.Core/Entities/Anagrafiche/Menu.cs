using VelroVel.Cloud.Core.Entities.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Navigation menu tree; a null MenuPadreId marks a root entry.
    /// </summary>
    public class Menu : BaseAziendaAnagraficaEntity
    {
        public virtual Menu MenuPadre { get; set; }
        public long? MenuPadreId { get; set; }
               
        public int Ordinamento { get; set; }
        public string Icona { get; set; }

        /// <summary>
        /// ID da utilizzare per la chiamata jquery, da non modificare
        /// </summary>
        public string Uri { get; set; }
        public string Path { get; set; }

        /// <summary>
        /// Non tutti i menu/dashboard possono aver abilitazione e stampa di relativi report, per cui indichiamo quali lo sono
        /// </summary>
        public bool IsAssociabileReport { get; set; }

    }
}
