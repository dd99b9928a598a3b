using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Combinazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBarcode
{
    /// <summary>
    /// Un prodotto da salvare nel cloud, con la combinazione delle sue varianti e i dettagli della combinazione, uno per
    /// variante; IsCancellaRecord chiede di togliere la riga DUE invece di caricarla.
    /// </summary>
    public class ProdottoPortingSave
    {
        public ProdottoDtoSave ProdottoDtoSave { get; set; }
        public CombinazioneDtoSave CombinazioneDtoSave { get; set; }
        public IEnumerable<CombinazioneDettaglioDtoSaveWrapper> CombinazioniDettaglioDtoSaveWrapper { get; set; }
        public bool IsCancellaRecord { get; set; }
        public bool IsCombinazioneDtoSaveValorizzato { get; set; }
    }
}
