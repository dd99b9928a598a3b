/*
 * Location record whose only field of its own is the integer Ordinamento.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità Ubicazione.
    /// </summary>
    public class Ubicazione : BaseAziendaAnagraficaEntity
    {
        public int Ordinamento { get; set; }
    }

}
