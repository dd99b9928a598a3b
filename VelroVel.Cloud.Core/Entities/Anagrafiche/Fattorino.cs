/*
 * Delivery-person record tied to a required Soggetto, with optional duration and capacity values,
 * a default flag and three enum states.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class Fattorino : BaseAziendaAnagraficaEntity
{
    public virtual Soggetto Soggetto { get; set; }
    public long SoggettoId { get; set; }
    /// <summary>
    /// Nullable, so a missing duration or capacity stays null instead of reading as 0.
    /// </summary>
    public decimal? DurataConsegna { get; set; }
    public decimal? PortataMassima { get; set; }
    public bool IsPredefinito { get; set; }
    public StatoFattorinoType StatoFattorinoType { get; set; }
    public StatusOperativoFattorinoType StatusOperativoFattorinoType { get; set; }
    public DocumentoDaStampareDopoConsegnaFattorinoType DocumentoDaStampareDopoConsegnaFattorinoType { get; set; }
}
