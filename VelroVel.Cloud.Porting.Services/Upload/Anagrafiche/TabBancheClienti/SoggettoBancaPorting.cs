using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoBanca;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBancheClienti
{
    /// <summary>
    /// La banca di un soggetto come il cloud la ha.
    /// </summary>
    public class SoggettoBancaPorting
    {
        public SoggettoBancaDto SoggettoBancaDto { get; set; }
    }
}
