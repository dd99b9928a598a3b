/*
 * Links a technical module to a Componente through two required keys, with an optional Entita key;
 * each row is one such link.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class ModuloTecnicoComponente: BaseAziendaCodiceEntity
    {
        public ModuloTecnicoComponente()
        {
        }

        public virtual ModuloTecnico ModuloTecnico{ get; set; }
        public long ModuloTecnicoId { get; set; }


        public virtual Entita Entita { get; set; }
        public long? EntitaId { get; set; }

        public virtual Componente Componente { get; set; }
        public long ComponenteId { get; set; }



    }
}
