/*
 * Save shape of a menu entry. It adds IsBloccato, which MenuDto does not expose, and unlike
 * CategoriaDtoSave and PosizioneDtoSave it accepts Path.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Menu
{
    public class MenuDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public bool IsBloccato { get; set; }
        public long? MenuPadreId { get; set; }
        public int Ordinamento { get; set; }
        public string Icona { get; set; }
        public string Uri { get; set; }
        public string Path { get; set; }
        public bool IsAssociabileReport { get; set; }
    }
}
