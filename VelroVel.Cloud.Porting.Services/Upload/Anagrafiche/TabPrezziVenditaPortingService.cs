using VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I prezzi di vendita (tabPrezziVendita) per listino, articolo e varianti: il prodotto è la riga di
    /// tabarticoli_varianti con le stesse chiavi; senza il suo prodotto nel cloud il prezzo non si carica (null).
    /// </summary>
    public class TabPrezziVenditaPortingService : BaseUploadPortingService<ListinoDettaglioDtoSave, ListinoDettaglioDtoSave, ListinoDettaglioDto>
    {
        public TabPrezziVenditaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabPrezziVendita";

        protected override string[] ChiaviTabellaDue => new[] { "IdListino", "IdArticolo", "idVariante1", "idVariante2", "idVariante3" };

        protected override string ColonneDto => "ISNULL((SELECT IdCloud FROM TabTipoListini WHERE IdListino = t.IdListino), 0) AS ListinoId, " +
                                                "ISNULL((SELECT IdCloud FROM tabarticoli_varianti WHERE idArticolo = t.IdArticolo AND idVariante1 = t.idVariante1 AND idVariante2 = t.idVariante2 AND idVariante3 = t.idVariante3), 0) AS ProdottoId";

        public override ListinoDettaglioDtoSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ListinoDettaglioDto entityDto = null)
        {
            var listinoDettaglioDtoSave = base.FromDbToDtoInsert(dueKeyWrapper, entityDto);
            return listinoDettaglioDtoSave?.ProdottoId > 0 ? listinoDettaglioDtoSave : null;
        }

        public override ListinoDettaglioDtoSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ListinoDettaglioDto entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
