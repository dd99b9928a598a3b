/*
 * Holds a Codice and Descrizione pair on top of BaseAziendaEntityDto for this entry; both strings
 * stay null unless set.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.FatturaElettronicaModalitaPagamento
{
    public class FatturaElettronicaModalitaPagamentoDto : BaseAziendaEntityDto {

        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
