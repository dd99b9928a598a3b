/*
 * Sets up BaseUploadPortingService for the ModalitaIncasso table. It passes the table name and Id
 * as the only key column. The column expression returns t.Id cast to nvarchar(20) as Codice.
 */
using VelroVel.Cloud.Core.Dto.Pagamenti.ModalitaIncasso;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Pagamenti
{
    /// <summary>
    /// Le modalità di incasso (ModalitaIncasso).
    /// </summary>
    public class ModalitaIncassoPortingService : BaseUploadPortingService<ModalitaIncassoDtoSave, ModalitaIncassoDtoSave, ModalitaIncassoDto>
    {
        public ModalitaIncassoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "ModalitaIncasso";

        protected override string[] ChiaviTabellaDue => new[] { "Id" };

        protected override string ColonneDto => "CAST(t.Id AS nvarchar(20)) AS Codice";
    }
}
