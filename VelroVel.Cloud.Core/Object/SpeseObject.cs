/*
 * Three optional amounts, SpeseTrasporto, SpeseBollo and SpeseIncasso, each paired with its own
 * optional ImpostaSpese id; all are null until set.
 */
namespace VelroVel.Cloud.Core.Object
{
    public class SpeseObject
    {
        public decimal? SpeseTrasporto { get; set; }
        public decimal? SpeseBollo { get; set; }
        public decimal? SpeseIncasso { get; set; }
        public long? ImpostaSpeseTrasportoId { get; set; }
        public long? ImpostaSpeseBolloId { get; set; }
        public long? ImpostaSpeseIncassoId { get; set; }
    }
}
