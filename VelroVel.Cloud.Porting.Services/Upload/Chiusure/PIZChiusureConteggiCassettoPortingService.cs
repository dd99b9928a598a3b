/*
 * Maps PIZ_Chiusure_ConteggiCassetto rows, keyed by ID, to a wrapper holding the cloud
 * drawer-count DTO. It reuses the column list of the receipts service. Each row therefore carries
 * the closing's cloud id, the payment method's cloud id, the company currency and the raw DUE
 * payment ids, with the first two becoming 0 when the cloud lacks them.
 */
using VelroVel.Cloud.Core.Dto.Chiusura.ChiusuraConteggioCassetto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Chiusure
{
    /// <summary>
    /// I conteggi del cassetto delle chiusure di cassa (PIZ_Chiusure_ConteggiCassetto), con le colonne comuni alle righe delle chiusure.
    /// </summary>
    public class PIZChiusureConteggiCassettoPortingService : BaseUploadPortingService<ChiusureConteggiCassettoObject, ChiusureConteggiCassettoObject, ChiusuraConteggioCassettoDto>
    {
        public PIZChiusureConteggiCassettoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_Chiusure_ConteggiCassetto";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// This is a shared constant, so changing ColonneChiusura also changes the columns of the
        /// initial-cash-fund and receipts services.
        /// </summary>
        protected override string ColonneDto => PIZChiusureIncassiPortingService.ColonneChiusura;

        public override ChiusureConteggiCassettoObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ChiusuraConteggioCassettoDto entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Returns null when the row is missing. Otherwise it builds the DTO from the row and
            // entityDto, wraps it, and passes the wrapper together with the same row to Popola.
            return rigaDue == null ? null : Popola(new ChiusureConteggiCassettoObject { chiusuraConteggioCassettoDtoSave = FromRigaDue<ChiusuraConteggioCassettoDtoSave>(rigaDue, entityDto) }, rigaDue);
        }

        public override ChiusureConteggiCassettoObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ChiusuraConteggioCassettoDto entityDto = null)
        {
            // Update builds the same wrapper as insert.
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
