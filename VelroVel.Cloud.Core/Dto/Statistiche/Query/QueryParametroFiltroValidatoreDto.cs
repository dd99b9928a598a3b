/*
 * Read model of one validator on a parameter filter: its type, the combo text for that type, and
 * its message.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Statistiche.Query
{
    public class QueryParametroFiltroValidatoreDto : BaseAziendaEntityDto
    {
        //Combo
        public string QueryFiltroValidatoreTipoTypeDescrizione { get; set; }

        //Dipendenze
        public long QueryParametroFiltroId { get; set; }

        //Gestione Dati
        public QueryFiltroValidatoreTipoType QueryFiltroValidatoreTipoType { get; set; }

        public string Messaggio { get; set; }
    }
}
