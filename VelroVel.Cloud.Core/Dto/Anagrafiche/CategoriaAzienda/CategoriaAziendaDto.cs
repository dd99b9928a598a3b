/*
 * Read model for a CategoriaAzienda holding only Codice and Descrizione beyond the base fields.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaAzienda
{
    public class CategoriaAziendaDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
    }
}
