/*
 * One detail row of a FidelityRegola, required through a non-nullable parent id. It holds a
 * minimum amount, an interval amount, and the points and amount of the premio, with an optional
 * Valuta.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Pagamenti;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityRegolaDettaglio : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// These repeat the two [NotMapped] path strings of FidelityRegola; they are not stored and
        /// start null.
        /// </summary>
        [NotMapped]
        public string CategoriaPath { get; set; }

        [NotMapped]
        public string RepartoPath { get; set; }
        public virtual FidelityRegola FidelityRegola { get; set; }
        public long FidelityRegolaId { get; set; }
        
        /// <summary>
        /// Unlike the parent's amounts, these decimals are not nullable, so an unset one reads 0.
        /// </summary>
        public decimal ImportoMinimoPremio { get; set; }
        public decimal ImportoIntervalloPremio { get; set; }
        public decimal PremioPunti { get; set; }
        public decimal PremioImporto { get; set; }
        public virtual Valuta Valuta { get; set; }
        public Nullable<long> ValutaId { get; set; }
    }
}
