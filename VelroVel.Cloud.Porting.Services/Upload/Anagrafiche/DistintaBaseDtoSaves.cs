using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBase;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglio;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Una riga di distinta base da salvare nel cloud: la distinta del prodotto padre e il suo dettaglio.
    /// </summary>
    public class DistintaBaseDtoSaves
    {
        public DistintaBaseDtoSave DistintaBaseDtoSave { get; set; }
        public DistintaBaseDettaglioDtoSave DistintaBaseDettaglioDtoSave { get; set; }
    }
}
