using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumentoCausaleDocumento;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le causali di magazzino (tabCausali), caricate come tipo documento-causale: il rest service prepara il legame e la riga dà codice e descrizione, come per la causale.
    /// </summary>
    public class TabCausaliPortingService : BaseUploadPortingService<TipoDocumentoCausaleDocumentoDtoSave, TipoDocumentoCausaleDocumentoDtoSave, TipoDocumentoCausaleDocumentoDto>
    {
        public TabCausaliPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabCausali";

        protected override string[] ChiaviTabellaDue => new[] { "IdCausale" };

        protected override string ColonneDto => "t.Causale AS Codice, t.TipoCausale AS Descrizione";
    }
}
