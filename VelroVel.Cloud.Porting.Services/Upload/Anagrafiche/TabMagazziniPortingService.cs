using VelroVel.Cloud.Core.Dto.Anagrafiche.Magazzino;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I magazzini (tabMagazzini); il gruppo del magazzino corrente è la categoria dell'azienda nel cloud.
    /// </summary>
    public class TabMagazziniPortingService : BaseUploadPortingService<MagazzinoDtoSave, MagazzinoDtoSave, MagazzinoDto>
    {
        public TabMagazziniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabMagazzini";

        protected override string[] ChiaviTabellaDue => new[] { "IdMagazzino" };

        protected override string ColonneDto => "CAST(t.IdMagazzino AS nvarchar(20)) AS Codice";

        /// <summary>
        /// L'IdCloud del gruppo (tabGruppiMagazzini) del magazzino corrente di DUE (impostazione IdMagazzinoCorrente).
        /// </summary>
        public long? GetIdCloudCategoriaAziendaMagazzinoCorrente()
        {
            return EseguiDue("SELECT g.IdCloud FROM tabMagazzini m JOIN tabGruppiMagazzini g ON g.idGruppo = m.IdGruppo WHERE m.IdMagazzino = @IdMagazzino",
                new { IdMagazzino = new OptionManagerService(_optionManagerIdentifier).IdMagazzinoCorrente.OptionValue }) as long?;
        }
    }
}
