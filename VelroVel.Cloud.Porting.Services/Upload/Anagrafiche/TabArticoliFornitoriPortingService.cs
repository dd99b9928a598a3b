using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloFornitore;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I codici degli articoli presso i fornitori (TabArticoliFornitori); il fornitore è un soggetto di tabClienti. Nella
    /// chiave di raccordo il codice del fornitore è senza spazi e con l'apostrofo scritto _APICE_, come il rest service lo
    /// cerca.
    /// </summary>
    public class TabArticoliFornitoriPortingService : BaseUploadPortingService<ArticoloFornitoreDtoSave, ArticoloFornitoreDtoSave, ArticoloFornitoreDto>
    {
        public TabArticoliFornitoriPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "TabArticoliFornitori";

        protected override string[] ChiaviTabellaDue => new[] { "IdArticolo", "IdFornitore" };

        protected override string ChiaveStringTabellaDue => "CodiceArticoloFornitore";

        protected override string ColonneDto => "t.CodiceArticoloFornitore AS Codice, ISNULL((SELECT IdCloud FROM tabClienti WHERE IdCliente = t.IdFornitore), 0) AS SoggettoId, " +
                                                "(SELECT IdCloud FROM tabArticoli WHERE IdArticolo = t.IdArticolo) AS ArticoloId";

        protected override object[] ValoriChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            return new object[] { dueKeyWrapper.IntKeys[0], dueKeyWrapper.IntKeys[1], TabPrezziAcquistoPortingService.CodiceInChiaveRaccordo(dueKeyWrapper.StringKey) };
        }
    }
}
