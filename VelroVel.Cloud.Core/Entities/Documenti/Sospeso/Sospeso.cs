/*
 * Defines a pending document: a header with one collection of rows, started empty, where each row
 * points back through SospesoId and has its own IsSaldato flag.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Entities.Documenti.Base;

namespace VelroVel.Cloud.Core.Entities.Documenti.Sospeso
{
    public class SospesoDettaglio : BaseDettaglioDocumentoEntity
    {
        public virtual Sospeso Sospeso { get; set; }
        public long SospesoId { get; set; }
        public bool IsSaldato { get; set; }
    }
    public class Sospeso : BaseTestataDocumentoEntity
    {
        public Sospeso()
        {
            this.SospesoDettagli = new HashSet<SospesoDettaglio>();
        }
        public virtual ICollection<SospesoDettaglio> SospesoDettagli { get; set; }
    }
}
