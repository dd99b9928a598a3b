using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class CategoriaAzienda : BaseAziendaAnagraficaEntity
    {

    }
}
