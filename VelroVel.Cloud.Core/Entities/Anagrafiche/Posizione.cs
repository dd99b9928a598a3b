/*
 * Position record arranged in a parent-child tree. It holds optional Listino, Magazzino and
 * Imposta links, cover and print settings, and integer layout geometry. Clone returns a shallow
 * copy of the record.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using System;
    using System.ComponentModel.DataAnnotations.Schema;
    using VelroVel.Cloud.Core.Entities.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// Rappresenta l'entità Posizione.
    /// </summary>
    public class Posizione : BaseAziendaAnagraficaEntity, ICloneable, IBasePathEntity
    {
        /// <summary>
        /// A null PosizionePadreId marks a top-level position, and children point to their parent
        /// through it.
        /// </summary>
        public virtual Posizione PosizionePadre { get; set; }

        public Nullable<long> PosizionePadreId { get; set; }

        public PosizioneType PosizioneType { get; set; }

        public virtual Listino Listino { get; set; }

        public Nullable<long> ListinoId { get; set; }

        public virtual Magazzino Magazzino { get; set; }

        public Nullable<long> MagazzinoId { get; set; }

        public bool IsInserimentoAutomaticoCoperto { get; set; }

        public bool IsTavoloBanco { get; set; }

        public virtual Imposta Imposta { get; set; }

        public Nullable<long> ImpostaId { get; set; }

        public int NumeroCoperti { get; set; }

        public bool IsAttivaInserimentoAutomaticoCoperti { get; set; }

        public string DescrizioneBackup { get; set; }

        public int Altezza { get; set; }

        public int Larghezza { get; set; }

        public int PosizioneX { get; set; }

        public int PosizioneY { get; set; }

        public FormaGeometricaType FormaGeometricaType { get; set; }

        public bool IsNonStampareComanda { get; set; }

        /// <summary>
        /// NotMapped, so Path is not stored and lives only in memory.
        /// </summary>
        [NotMapped]
        public string Path { get; set; }

        /// <summary>
        /// MemberwiseClone copies every field shallowly. Scalars and Path are duplicated, but
        /// PosizionePadre, Listino, Magazzino and Imposta stay shared with the source object.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }

    }

}
