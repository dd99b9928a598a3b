/*
 * Read model linking a Magazzino to a neighbouring one. MagazzinoLimitrofoId is nullable, and the
 * neighbour's code and description are flattened beside it.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.MagazzinoMagazzinoLimitrofo
{
    public class MagazzinoMagazzinoLimitrofoDto : BaseAziendaEntityDto
    {
        public string MagazzinoLimitrofoCodice { get; set; }
        public string MagazzinoLimitrofoDescrizione { get; set; }        
        public string Codice { get; set; }
        public long MagazzinoId { get; set; }
        public long? MagazzinoLimitrofoId { get; set; }
    }
}
