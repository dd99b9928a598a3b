/*
 * Gives the base upload service what it needs for PIZ_Chiusure_Testate rows keyed by ID: the
 * table, its key, and select expressions that replace local ids with cloud ids.
 */
using VelroVel.Cloud.Core.Dto.Chiusura.Chiusura;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Chiusure
{
    /// <summary>
    /// Le testate delle chiusure di cassa (PIZ_Chiusure_Testate).
    /// </summary>
    public class PIZChiusureTestatePortingService : BaseUploadPortingService<ChiusuraDtoSave, ChiusuraDtoSave, ChiusuraDto>
    {
        public PIZChiusureTestatePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_Chiusure_Testate";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Each subquery reads the IdCloud of the matching store, cash desk or user. No match or a
        /// NULL IdCloud leaves the alias NULL, because no ISNULL wraps it.
        /// </summary>
        protected override string ColonneDto => "(SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.IdMagazzino) AS MagazzinoId, (SELECT IdCloud FROM tabCasse WHERE IdCassa = t.IdCassa) AS CassaId, (SELECT IdCloud FROM tabUtenti WHERE IDUtente = t.IdUtente) AS UtenteId";
    }
}
