using VelroVel.Cloud.Core.Dto.Anagrafiche.Destinazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Soggetto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.SoggettoIndirizzo;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le destinazioni dei clienti (tabDestinazioni). Nel cloud ognuna è un soggetto con la ragione sociale della
    /// destinazione, il suo indirizzo e la destinazione del cliente che lo usa; i tre portano la chiave di raccordo della
    /// destinazione, e la riga tiene gli IdCloud del soggetto e dell'indirizzo.
    /// </summary>
    public class TabDestinazioniPortingService : BaseUploadPortingService<SoggettoIndirizzoPortingSave, SoggettoIndirizzoPortingSave, SoggettoIndirizzoPorting>
    {
        public TabDestinazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabDestinazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idDestinazione" };

        protected override string ColonneDto => "CAST(t.idDestinazione AS nvarchar(20)) AS Codice, " +
                                                "ISNULL((SELECT IdCloud FROM tabClienti WHERE IdCliente = t.IdCliente), 0) AS SoggettoId, " +
                                                "ISNULL(t.IdCloudSoggettoIndirizzoRagioneSociale, 0) AS SoggettoIndirizzoId, t.IdCloudSoggettoRagioneSociale AS IdCloudSoggettoRagioneSociale";

        public override SoggettoIndirizzoPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, SoggettoIndirizzoPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                return null;
            }

            var soggettoIndirizzoDtoSave = FromRigaDue<SoggettoIndirizzoDtoSave>(rigaDue, entityDto?.SoggettoIndirizzoDto);
            soggettoIndirizzoDtoSave.SoggettoId = (long?)rigaDue["IdCloudSoggettoRagioneSociale"];
            return new SoggettoIndirizzoPortingSave
            {
                DestinazioneDtoSave = FromRigaDue<DestinazioneDtoSave>(rigaDue, entityDto?.DestinazioneDto),
                SoggettoDtoSave = FromRigaDue<SoggettoDtoSave>(rigaDue, entityDto?.SoggettoDto),
                SoggettoIndirizzoDtoSave = soggettoIndirizzoDtoSave
            };
        }

        public override SoggettoIndirizzoPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, SoggettoIndirizzoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public SoggettoIndirizzoPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, SoggettoIndirizzoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public SoggettoIndirizzoPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, SoggettoIndirizzoPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// Scrive nella riga l'IdCloud del soggetto della ragione sociale (dueKeyWrapper.IdCloud).
        /// </summary>
        public void AggiornaIdCloudSoggettoRagioneSocialeDue(DueKeyWrapper dueKeyWrapper)
        {
            EseguiDue($"{ContextChangeTracking}UPDATE tabDestinazioni SET IdCloudSoggettoRagioneSociale = @IdCloud WHERE {WhereChiavi()}", dueKeyWrapper, new { dueKeyWrapper.IdCloud });
        }

        /// <summary>
        /// Scrive nella riga l'IdCloud dell'indirizzo del soggetto della ragione sociale (dueKeyWrapper.IdCloud).
        /// </summary>
        public void AggiornaIdCloudSoggettoIndirizzoRagioneSocialeDue(DueKeyWrapper dueKeyWrapper)
        {
            EseguiDue($"{ContextChangeTracking}UPDATE tabDestinazioni SET IdCloudSoggettoIndirizzoRagioneSociale = @IdCloud WHERE {WhereChiavi()}", dueKeyWrapper, new { dueKeyWrapper.IdCloud });
        }

        /// <summary>
        /// Toglie l'IdCloud alla destinazione che il cloud non ha più (un documento la usa con quell'IdCloud): la scrittura
        /// non porta il contesto del porting, così la destinazione si carica di nuovo.
        /// </summary>
        public void AggiornaIdCloudDueToNull(long idCloud)
        {
            EseguiDue("UPDATE tabDestinazioni SET IdCloud = NULL WHERE IdCloud = @IdCloud", new { IdCloud = idCloud });
        }
    }
}
