namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Regione.
    /// </summary>
    public class Regione : BaseAziendaAnagraficaEntity
    {
    }

}
