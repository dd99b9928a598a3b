/*
 * Logs an import into a Sendinblue list, with the required list id, an optional process id, and a
 * flag for whether the import was done.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class SendInBlueRegistroImportazione : BaseAziendaAnagraficaEntity
    {
        //LIST
        public long SendInBlueListId { get; set; }

        public long? SendInBlueProcessId { get; set; }

        public bool IsImportato { get; set; }
    }

}
