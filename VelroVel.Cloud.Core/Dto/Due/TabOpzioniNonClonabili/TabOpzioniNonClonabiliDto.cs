/*
 * Lists option keys by ChiaveOpzione alone, as a read class and a save class that each add that
 * one string to their own base.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Due.TabOpzioniNonClonabili
{
    public class TabOpzioniNonClonabiliDto : BaseAziendaEntityDto
    {
        public string ChiaveOpzione { get; set; }
    }

    public class TabOpzioniNonClonabiliDtoSave : BaseEntityDtoSave
    {
        public string ChiaveOpzione { get; set; }
    }
}
