/*
 * Maps tabValute_Cambi rows to a cloud pair: a daily currency header and a conversion between two
 * currencies. A row has no numeric key and is identified by ValutaIniziale, ValutaFinale and
 * DataValidoDal. Those three values, in that order, also fill the link key, with the date written
 * in a fixed text format. Insert and update both build the pair from the same row.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornale;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ValutaGiornaleConversione;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabValuteCambi
{
    /// <summary>
    /// I cambi tra valute (tabValute_Cambi) per valuta iniziale, valuta finale e data di inizio validità: la testata del
    /// cloud è quella del giorno di inizio, la conversione va da una valuta all'altra. Le chiavi di raccordo e i filtri
    /// scrivono le date con ChiaveRaccordoDataFormat.
    /// </summary>
    public class TabValuteCambiPortingService : BaseUploadPortingService<ValutaGiornaleSave, ValutaGiornaleSave, ValutaGiornaleNoSave>
    {
        public TabValuteCambiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        /// <summary>
        /// Custom format with quoted literals, so the 'T' and the ':' separators stay as written
        /// whatever the current culture is. A midnight start date ends with T00:00:00.
        /// </summary>
        public string ChiaveRaccordoDataFormat => "yyyy-MM-dd'T'HH':'mm':'ss";

        protected override string TabellaDue => "tabValute_Cambi";

        /// <summary>
        /// Empty, so only the two currency strings and the date identify a row.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new string[0];

        protected override string ChiaveStringTabellaDue => "ValutaIniziale";

        protected override string ChiaveStringSecondTabellaDue => "ValutaFinale";

        protected override string ChiaveDateTimeTabellaDue => "DataValidoDal";

        /// <summary>
        /// Codice and Descrizione are both the start date as yyyy-mm-dd (CONVERT style 23).
        /// ValutaDaId and ValutaAId are the IdCloud of the two currencies, and each becomes 0 when
        /// its currency is missing or has no IdCloud.
        /// </summary>
        protected override string ColonneDto => "CONVERT(nvarchar(10), t.DataValidoDal, 23) AS Codice, CONVERT(nvarchar(10), t.DataValidoDal, 23) AS Descrizione, t.DataValidoDal AS DataOraInizioValidita, " +
                                                "ISNULL((SELECT IdCloud FROM tabValute WHERE Valuta = t.ValutaIniziale), 0) AS ValutaDaId, ISNULL((SELECT IdCloud FROM tabValute WHERE Valuta = t.ValutaFinale), 0) AS ValutaAId";

        protected override object[] ValoriChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            // The order follows the keys: initial currency, final currency, formatted date. When
            // DateTimeKey is null, the third value is null rather than a string.
            return new object[] { dueKeyWrapper.StringKey, dueKeyWrapper.StringSecondKey, dueKeyWrapper.DateTimeKey?.ToString(ChiaveRaccordoDataFormat) };
        }

        /// <summary>
        /// Returns null for a missing row. Otherwise it builds the header and the conversion from
        /// the same row, giving each the matching part of entityDto, or null when entityDto is
        /// null.
        /// </summary>
        public override ValutaGiornaleSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ValutaGiornaleNoSave entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : new ValutaGiornaleSave
            {
                ValutaGiornaleDtoSave = FromRigaDue<ValutaGiornaleDtoSave>(rigaDue, entityDto?.ValutaGiornaleDto),
                ValutaGiornaleConversioneDtoSave = FromRigaDue<ValutaGiornaleConversioneDtoSave>(rigaDue, entityDto?.ValutaGiornaleConversioneDto)
            };
        }

        /// <summary>
        /// Update and insert produce the same object.
        /// </summary>
        public override ValutaGiornaleSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ValutaGiornaleNoSave entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
