using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    /// <summary>
    /// Classe che rappresenta l'eventuale aspetto dei beni trasportati
    /// </summary>
    public class AspettoBene : BaseAziendaAnagraficaEntity
    {
    }
}
