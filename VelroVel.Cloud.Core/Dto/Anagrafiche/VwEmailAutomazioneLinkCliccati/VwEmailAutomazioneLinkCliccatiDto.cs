/*
 * Read shape of a view row that pairs an automation id and a target URL with a click count; its
 * save shape declares nothing of its own.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VwEmailAutomazioneLinkCliccati
{
  public class VwEmailAutomazioneLinkCliccatiDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
  {
    public long AutomazioneId { get; set; }
    public int NumeroClick { get; set; }
    public string UrlObiettivo { get; set; }
  }

  public class VwEmailAutomazioneLinkCliccatiDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
  {
  }
}
