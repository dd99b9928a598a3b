/*
 * An Ubicazione as read: Codice, Descrizione and an int Ordinamento that is 0 unless set.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Ubicazione
{
    public class UbicazioneDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public int Ordinamento { get; set; }
    }
}
