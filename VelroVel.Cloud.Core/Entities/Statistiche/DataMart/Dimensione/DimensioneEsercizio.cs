/*
 * Esercizio dimension row whose from/to pair is stored as strings, so this type enforces no format
 * or order between them.
 */
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Base;

namespace VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Dimensione
{
    public class DimensioneEsercizio : BaseDimensioneDataMart
    {
        public string OrarioEsercizioDa { get; set; }
        public string OrarioEsercizioA { get; set; }
    }
}
