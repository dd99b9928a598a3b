namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Produttore.
    /// </summary> 
    public class Produttore : BaseAziendaAnagraficaEntity
    {
    }

}
