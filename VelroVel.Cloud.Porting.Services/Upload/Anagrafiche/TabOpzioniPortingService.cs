/*
 * Maps DUE option rows, keyed by ID, to option save DTOs. Each option's warehouse, cash register,
 * workstation and user are resolved to their cloud ids.
 */
using VelroVel.Cloud.Core.Dto.Due.TabOpzioni;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le opzioni di DUE per magazzino, cassa, postazione e utente (tabOpzioni).
    /// </summary>
    public class TabOpzioniPortingService : BaseUploadPortingService<TabOpzioniDtoSave, TabOpzioniDtoSave, TabOpzioniDto>
    {
        public TabOpzioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabOpzioni";

        protected override string[] ChiaviTabellaDue => new[] { "ID" };

        /// <summary>
        /// Each subquery resolves one link to its IdCloud. None is wrapped in ISNULL, so an unset
        /// or unmatched link gives NULL rather than 0.
        /// </summary>
        protected override string ColonneDto => "(SELECT IdCloud FROM tabMagazzini WHERE IdMagazzino = t.idMagazzino) AS MagazzinoId, (SELECT IdCloud FROM tabCasse WHERE IdCassa = t.idCassa) AS CassaId, (SELECT IdCloud FROM tabPostazioni WHERE ID = t.idPostazione) AS PostazioneId, (SELECT IdCloud FROM tabUtenti WHERE IDUtente = t.idUtente) AS UtenteId";
    }
}
