using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public partial class ProgressivoFatturaElettronica : BaseAziendaEntity
    {
        //required
        public string Chiave { get; set; }

        //required
        public long NumeroProgressivo { get; set; }

    }
}
