/*
 * Ties an entity to one Azienda through the AziendaId key and its virtual navigation property, and
 * adds two image-related strings.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;

namespace VelroVel.Cloud.Core.Entities.Base
{
    public class BaseAziendaEntity : BaseEntity
    {
        public virtual Azienda Azienda { get; set; }
        public long AziendaId { get; set; }


        //Aspetto grafico
        public string ImmagineCopertinaMiniatura { get; set; }

        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
    }
}
