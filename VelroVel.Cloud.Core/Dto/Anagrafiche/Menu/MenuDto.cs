/*
 * Read-side menu entry under an optional parent entry, with ordering, icon, Uri and Path strings
 * and a report-association flag. The parent's code and description and an entity description come
 * along as text.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Menu
{
    public class MenuDto : BaseAziendaEntityDto
    {
        public string MenuPadreCodice { get; set; }
        public string MenuPadreDescrizione { get; set; }
        public string EntitaDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long? MenuPadreId { get; set; }
        public int Ordinamento { get; set; }
        public string Icona { get; set; }
        public string Uri { get; set; }
        public string Path { get; set; }
        public bool IsAssociabileReport { get; set; }
    }
}
