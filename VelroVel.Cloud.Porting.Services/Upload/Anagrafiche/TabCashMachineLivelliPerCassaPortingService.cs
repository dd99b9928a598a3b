/*
 * Maps the change-machine denomination levels of each till to cloud DTOs. A row is identified by
 * the till id together with a string, a decimal and a bool key column, and the till and currency
 * are resolved to their cloud ids.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Cassa;
using VelroVel.Cloud.Core.Dto.Rendiresto.RendirestoLivello;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I livelli dei tagli del rendiresto per cassa (tabCashMachine_LivelliPerCassa): cassa, valuta, taglio e se è dispensabile.
    /// </summary>
    public class TabCashMachineLivelliPerCassaPortingService : BaseUploadPortingService<RendirestoLivelloDtoSave, RendirestoLivelloDtoSave, RendirestoLivelloDto>
    {
        public TabCashMachineLivelliPerCassaPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabCashMachine_LivelliPerCassa";

        protected override string[] ChiaviTabellaDue => new[] { "IdCassa" };

        /// <summary>
        /// Valuta, Taglio and IsDispensabile fill the string, decimal and bool key slots, so the
        /// same till can have one row per currency, denomination and dispensable flag.
        /// </summary>
        protected override string ChiaveStringTabellaDue => "Valuta";

        protected override string ChiaveDecimalTabellaDue => "Taglio";

        protected override string ChiaveBoolTabellaDue => "IsDispensabile";

        /// <summary>
        /// A till or currency missing in tabCasse or tabValute gives 0 rather than NULL.
        /// </summary>
        protected override string ColonneDto => "ISNULL((SELECT IdCloud FROM tabCasse WHERE IdCassa = t.IdCassa), 0) AS CassaId, ISNULL((SELECT IdCloud FROM tabValute WHERE Valuta = t.Valuta), 0) AS ValutaId";
    }
}
