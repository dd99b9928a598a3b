/*
 * Placeholder entry for a message context, with a note and a SendInBlue contact tag string.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche;

public class Placeholder : BaseAziendaAnagraficaEntity
{
    public MessaggioAutomaticoContestoType MessaggioAutomaticoContestoType { get; set; }
    public string Note { get; set; }
    public string SendInBlueContactTag { get; set; }
}
