using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le unità di misura (tabUM), per sigla; il tipo è quello personalizzato, il cui IdCloud Init salva nell'impostazione DUEBITCLOUD_IDCLOUD_UNITAMISURATIPO_PERSONALIZZATA.
    /// </summary>
    public class TabUMPortingService : BaseUploadPortingService<UnitaMisuraDtoSave, UnitaMisuraDtoSave, UnitaMisuraDto>
    {
        public TabUMPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabUM";

        protected override string[] ChiaviTabellaDue => new string[0];

        protected override string ChiaveStringTabellaDue => "UM";

        protected override string ColonneDto => "t.UM AS Codice, ISNULL((SELECT TOP 1 TRY_CAST(Valore AS bigint) FROM tabImpostazioni WHERE descrizione = 'DUEBITCLOUD_IDCLOUD_UNITAMISURATIPO_PERSONALIZZATA'), 0) AS UnitaMisuraTipoId";
    }
}
