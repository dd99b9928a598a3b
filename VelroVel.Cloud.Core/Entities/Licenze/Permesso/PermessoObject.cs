/*
 * Carries the permissions for one entity: its id, code and names, create, read, update and delete
 * flags, ancestor update and delete flags, a visibility type and an AbilitazioneObject.
 */
using VelroVel.Cloud.Core.Entities.Licenze.Abilitazione;
using System.ComponentModel.DataAnnotations.Schema;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze.Permesso
{
    public class PermessoObject
    {
        /// <summary>
        /// The comparer in this namespace judges equality by CodiceEntita alone, so two objects
        /// with different EntitaId but the same code count as the same.
        /// </summary>
        public long EntitaId { get; set; }
        public string CodiceEntita { get; set; }
        public string EntitaNome { get; set; }
        public string SottoentitaNome { get; set; }
        public bool Create { get; set; }
        public bool Read { get; set; }
        public bool Update { get; set; }
        public bool Delete { get; set; }
        public bool UpdateAncestor { get; set; }
        public bool DeleteAncestor { get; set; }
        public bool UpdateAncestorWithDuplication { get; set; }
        public VisibilitaEntitaType VisibilitaEntitaType { get; set; }
        public AbilitazioneObject AbilitazioneObject { get; set; }



    }
}
