using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoBanca;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBancheClienti
{
    /// <summary>
    /// La banca di un soggetto da salvare nel cloud, con i codici ABI e CAB della riga DUE, le chiavi di tabAbi e tabcab
    /// che li hanno (null se mancano) e l'IdCloud della banca ABI (0 se non è nel cloud).
    /// </summary>
    public class SoggettoBancaPortingSave
    {
        public SoggettoBancaDtoSave SoggettoBancaDtoSave { get; set; }
        public string Abi { get; set; }
        public string Cab { get; set; }
        public int? IdAbi { get; set; }
        public int? IdAbiCab { get; set; }
        public long BancaAbiId { get; set; }
    }
}
