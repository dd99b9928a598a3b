/*
 * Adds a NaturaCategoriaType, an integer position and an active flag to the base lookup entity.
 */
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Login;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class CategoriaGruppo : BaseAziendaAnagraficaEntity
    {
        
        public NaturaCategoriaType NaturaCategoriaType { get; set; }

        /// <summary>
        /// Plain int with no range enforced here; unset rows default to 0.
        /// </summary>
        public int Ordine { get; set; }
        
        public bool IsAttivo { get; set; }
    }
}
