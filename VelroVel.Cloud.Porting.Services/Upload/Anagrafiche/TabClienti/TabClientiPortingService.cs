/*
 * Turns one tabClienti row into a save object holding the cloud soggetto, its address and, when
 * the client has an agent with an IdCloud, a link to that agent. Insert, update and the two
 * soggetto entry points all go through FromDbToDtoInsert, so each returns the same object for the
 * same row and entityDto.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoLegame;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabClienti
{
    /// <summary>
    /// I clienti (tabClienti), soggetti con il loro indirizzo nel cloud; l'indirizzo porta la chiave di raccordo del
    /// cliente, con cui il rest service lo cerca e lo cancella. Il legame all'agente (IdAgente, un altro soggetto di
    /// tabClienti) c'è dove il cliente ha un agente con il suo IdCloud.
    /// </summary>
    public class TabClientiPortingService : BaseUploadPortingService<SoggettoDtoSaveObject, SoggettoDtoSaveObject, SoggettoDtoObject>
    {
        public TabClientiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabClienti";

        protected override string[] ChiaviTabellaDue => new[] { "IdCliente" };

        /// <summary>
        /// {0} takes the client key, so client 15 gives "tabClienti.IdCLiente:15".
        /// </summary>
        public override string ChiaveRaccordo => "tabClienti.IdCLiente:{0}";

        /// <summary>
        /// Subqueries turn DUE references into cloud ids: the currency's IdCloud from tabValute,
        /// and the agent's IdCloud from tabClienti via IdAgente; either is NULL when missing.
        /// IsCliente and IsIndirizzoPredefinito are always true.
        /// </summary>
        protected override string ColonneDto => "CAST(t.IdCliente AS nvarchar(20)) AS Codice, CAST(1 AS bit) AS IsCliente, " +
                                                "(SELECT IdCloud FROM tabValute WHERE Valuta = t.valuta) AS ValutaAcquistoId, t.IdCloud AS SoggettoId, CAST(1 AS bit) AS IsIndirizzoPredefinito, " +
                                                "(SELECT IdCloud FROM tabClienti WHERE IdCliente = t.IdAgente) AS SoggettoCollegatoId";

        public override SoggettoDtoSaveObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, SoggettoDtoObject entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // A missing row gives null. The link is built only when SoggettoCollegatoId is not
            // null, and unlike soggetto and address it gets no existing entityDto part.
            return rigaDue == null ? null : new SoggettoDtoSaveObject
            {
                SoggettoDtoSave = FromRigaDue<SoggettoDtoSave>(rigaDue, entityDto?.SoggettoDto),
                SoggettoIndirizzoDtoSave = FromRigaDue<SoggettoIndirizzoDtoSave>(rigaDue, entityDto?.SoggettoIndirizzoDto),
                SoggettoLegameDtoSave = rigaDue.Value<long?>("SoggettoCollegatoId") == null ? null : FromRigaDue<SoggettoLegameDtoSave>(rigaDue)
            };
        }

        public override SoggettoDtoSaveObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, SoggettoDtoObject entityDto = null)
        {
            // Update uses the insert mapping unchanged.
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public SoggettoDtoSaveObject FromDbToDtoInsertSoggetto(DueKeyWrapper dueKeyWrapper, SoggettoDtoObject entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public SoggettoDtoSaveObject FromDbToDtoUpdateSoggetto(DueKeyWrapper dueKeyWrapper, SoggettoDtoObject entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
