/*
 * A tag has a read shape with a code and description; its save shape adds nothing to its base
 * class.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Tag
{
  public class TagDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
  {
    public string Codice { get; set; }
    public string Descrizione { get; set; }
  }

  public class TagDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
  {
  }
}
