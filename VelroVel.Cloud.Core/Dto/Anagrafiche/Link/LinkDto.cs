/*
 * Pairs a read shape for a link, which carries its detail rows, with a save shape that holds only
 * the URL and an optional automatic-message id beyond its base class.
 */
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.LinkDettaglio;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Link
{
  public class LinkDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
  {
    public LinkDto()
    {
      // Starts with an empty list, so a new instance has a usable collection rather than null.
      LinkDettagliDto = new List<LinkDettaglioDto>();
    }

    public string Codice { get; set; }
    public string Descrizione { get; set; }
    public string Url { get; set; }
    public long? MessaggioAutomaticoId { get; set; }
    public virtual ICollection<LinkDettaglioDto> LinkDettagliDto { get; set; }

  }

  public class LinkDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
  {
    public string Url { get; set; }
    public long? MessaggioAutomaticoId { get; set; }
  }
}
