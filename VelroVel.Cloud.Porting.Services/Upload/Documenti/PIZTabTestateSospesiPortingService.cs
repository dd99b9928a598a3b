/*
 * Describes the Piz_tabTestateSospesi headers, keyed by idTestata, for upload as suspended-bill
 * DTOs, and can rebuild a header as a Piz_tabTestateSospesi entity.
 */
using VelroVel.Cloud.Core.Dto.Documenti.Sospeso;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;

namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Le testate dei conti sospesi (Piz_tabTestateSospesi).
    /// </summary>
    public class PIZTabTestateSospesiPortingService : BaseUploadPortingService<SospesoDtoSave, SospesoDtoSave, SospesoDto>
    {
        public PIZTabTestateSospesiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "Piz_tabTestateSospesi";

        protected override string[] ChiaviTabellaDue => new[] { "idTestata" };

        /// <summary>
        /// Holds only the columns every header shares: causal, creation date as DataOraDocumento,
        /// bollettario, customer and creating user. Causal and bollettario fall back to 0; customer
        /// and user fall back to NULL.
        /// </summary>
        protected override string ColonneDto => DocumentiDue.Testata;

        /// <summary>
        /// La riga DUE del sospeso; null se non c'è più.
        /// </summary>
        public Piz_tabTestateSospesi GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            return rigaDue == null ? null : Popola(new Piz_tabTestateSospesi(), rigaDue);
        }
    }
}
