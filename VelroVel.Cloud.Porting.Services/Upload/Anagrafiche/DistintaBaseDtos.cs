using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBase;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglio;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Una riga di distinta base come il cloud la ha: la distinta del prodotto padre e il suo dettaglio.
    /// </summary>
    public class DistintaBaseDtos
    {
        public DistintaBaseDto DistintaBaseDto { get; set; }
        public DistintaBaseDettaglioDto DistintaBaseDettaglioDto { get; set; }
    }
}
