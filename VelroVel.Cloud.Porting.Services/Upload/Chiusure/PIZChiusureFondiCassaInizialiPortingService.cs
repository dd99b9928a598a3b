/*
 * Maps PIZ_Chiusure_FondiCassaIniziali rows to a wrapper holding the cloud initial-cash-fund DTO.
 * It reuses the receipts service's column list, so each row carries the closing and payment-method
 * cloud ids (0 when missing), the company currency, and the raw DUE payment and payment-type ids.
 */
using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraFondoCassaIniziale;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Chiusure
{
    /// <summary>
    /// I fondi cassa iniziali delle chiusure di cassa (PIZ_Chiusure_FondiCassaIniziali), con le colonne comuni alle righe delle chiusure.
    /// </summary>
    public class PIZChiusureFondiCassaInizialiPortingService : BaseUploadPortingService<ChiusureFondiCassaInizialiObject, ChiusureFondiCassaInizialiObject, ChiusuraFondoCassaInizialeDto>
    {
        public PIZChiusureFondiCassaInizialiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_Chiusure_FondiCassaIniziali";

        /// <summary>
        /// The key column here is IdDettaglio, not ID as in the other closing tables.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new[] { "IdDettaglio" };

        /// <summary>
        /// This is the constant shared with the receipts and drawer-count services, so editing it
        /// changes all three.
        /// </summary>
        protected override string ColonneDto => PIZChiusureIncassiPortingService.ColonneChiusura;

        public override ChiusureFondiCassaInizialiObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ChiusuraFondoCassaInizialeDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Returns null for a missing row. Otherwise it builds the DTO from the row and
            // entityDto, wraps it, and hands the wrapper and the row to Popola.
            return rigaDue == null ? null : Popola(new ChiusureFondiCassaInizialiObject { ChiusuraFondoCassaInizialeDtoSave = FromRigaDue<ChiusuraFondoCassaInizialeDtoSave>(rigaDue, entityDto) }, rigaDue);
        }

        public override ChiusureFondiCassaInizialiObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ChiusuraFondoCassaInizialeDto entityDto = null)
        {
            // Update and insert return the same wrapper.
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
