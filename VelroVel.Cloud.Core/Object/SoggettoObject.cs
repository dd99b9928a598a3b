/*
 * Holds a Soggetto entity and a separate SoggettoId, which nothing here keeps in step, plus an
 * optional TotaleDocumentoCumulativo.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;

namespace VelroVel.Cloud.Core.Object
{
    public class SoggettoObject
    {
        public Soggetto Soggetto { get; set; }
        public long SoggettoId { get; set; }
        public decimal? TotaleDocumentoCumulativo { get; set; }
    }
}
