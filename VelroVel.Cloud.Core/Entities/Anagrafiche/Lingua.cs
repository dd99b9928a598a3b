/*
 * Language record whose only field of its own is TagIETF.
 */
namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    public class Lingua : BaseAziendaAnagraficaEntity
    {
        public string TagIETF { get; set; }
    }

}
