/*
 * A Valuta as read: Codice, Descrizione and a separate Simbolo string.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta
{
    public class ValutaDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string Simbolo { get; set; }
    }
}
