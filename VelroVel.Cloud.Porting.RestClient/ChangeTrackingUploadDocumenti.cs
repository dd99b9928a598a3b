/*
 * Uploads changed sales-document headers to the cloud in one change-tracking pass. Execute tags
 * the shared option identifier with the documents thread type, stores the database's current
 * change-tracking version on it, and reads the last uploaded documents version and the per-table
 * processed versions (logged as tabImpostazioni values). It then ports each changed document table
 * through its own porting rest service. Both the early return and the normal path end in
 * AggiornaChangeTrackingUploadDocumentiNumber, which clears the per-table versions and saves the
 * current version as the new last version.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Upload.Documenti;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.ORM;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Porting.RestClient {
	public class ChangeTrackingUploadDocumenti : BaseOperationUploadDocumenti {

		private readonly InizializzazioneService _inizializzazioneServiceInstance;
		/// <summary>
		/// Shared state: Execute writes the thread type, current version and per-table versions
		/// here, and every service built in this class receives it.
		/// </summary>
		private readonly OptionManagerIdentifier _optionManagerIdentifier;
		private readonly CloudPortingType _cloudPortingType;
		private readonly ChangeTrackingPortingService _changeTrackingPortingService;
		private readonly BootstrapPortingUploadRestService _bootstrapPortingUploadRestService;

		/// <summary>
		/// The porting type defaults to ChangeTrackingDocumenti and is passed both to the
		/// changed-table query and to each ExecutePorting call.
		/// </summary>
		public ChangeTrackingUploadDocumenti(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier, CloudPortingType cloudPortingType = CloudPortingType.ChangeTrackingDocumenti) {
			this._inizializzazioneServiceInstance = inizializzazioneServiceInstance;
			this._optionManagerIdentifier = optionManagerIdentifier;
			this._cloudPortingType = cloudPortingType;
			this._changeTrackingPortingService = new ChangeTrackingPortingService(_optionManagerIdentifier);
			this._bootstrapPortingUploadRestService = new BootstrapPortingUploadRestService(_optionManagerIdentifier);
		}

		public void Execute() {

			_optionManagerIdentifier.CtThreadType = CtThreadType.CtUpDocumenti;

			//Option Manager Identifier
			this._optionManagerIdentifier.ChangeTrackingCurrentVersion = null;
			// Reset to null first so a version from an earlier run cannot remain; if the service
			// were null the null-conditional would leave it null.
			this._optionManagerIdentifier.ChangeTrackingCurrentVersion = _changeTrackingPortingService?.GetChangeTrackingCurrentVersion();
			WriteDoubleLogInfo($"ChangeTrackingCurrentVersion: {_optionManagerIdentifier.ChangeTrackingCurrentVersion}.");
            WriteDoubleLogInfo($"CHANGE_TRACKING_UPLOADDOCUMENTI_LAST_VERSION [tabImpostazioni]: {_changeTrackingPortingService?.GetChangeTrackingUploadDocumentiLastVersion()}.");
            WriteDoubleLogInfo($"CHANGE_TRACKING_LAST_VERSION [tabImpostazioni]: {_changeTrackingPortingService?.GetChangeTrackingUploadLastVersion()}.");

			long? changeTrackingUploadDocumentiLastVersion = _changeTrackingPortingService?.GetChangeTrackingUploadDocumentiLastVersion();

			WriteDoubleLogInfo($"CHANGE_TRACKING_UPLOADDOCUMENTI_ENTITA_LAST_PROCESSED_VERSIONS [tabImpostazioni]: {_changeTrackingPortingService?.GetChangeTrackingUploadDocumentiEntitaLastProcessedVersions()}.");
			// The setting holds a JSON object keyed by table name, for example
			// {"tabTestateFatture": 120}.
			Dictionary<string, long?> changeTrackingUploadDocumentiEntitaLastProcessedVersions = JsonConvert.DeserializeObject<Dictionary<string, long?>>(_changeTrackingPortingService?.GetChangeTrackingUploadDocumentiEntitaLastProcessedVersions());

			// A stored last version of 0 skips porting and only records the current version as the
			// baseline: last 0, current 500 saves 500 with no table ported. A null last version is
			// not equal to 0, so it proceeds to porting.
			if (changeTrackingUploadDocumentiLastVersion == 0) {
				AggiornaChangeTrackingUploadDocumentiNumber();
				return;
			}

			// The identifier's per-table versions are replaced only when the setting parsed to a
			// dictionary.
			if (changeTrackingUploadDocumentiEntitaLastProcessedVersions != null) {
				_optionManagerIdentifier.ChangeTrackingUploadEntitaLastProcessedVersions = changeTrackingUploadDocumentiEntitaLastProcessedVersions;
			}

			// Only these six header tables are ported, and Distinct leaves one entry per table
			// however many changes name it; this list must match the switch cases below.
			List<string> entitiesToProcess = _changeTrackingPortingService?.GetChangededTables(_cloudPortingType).Where(x => x.TabellaDue == "tabTestateScontrini" || x.TabellaDue == "tabTestateFatture" || x.TabellaDue == "tabTestateRicevute" || x.TabellaDue == "tabTestatePreconti" || x.TabellaDue == "PIZ_tabMiniComande" || x.TabellaDue == "tabTestateScontriniDigitali").Select(x => x.TabellaDue).Distinct().ToList();

			WriteDoubleLogInfo(entitiesToProcess.Any() ? $"Modifiche da processare: {entitiesToProcess.Count}." : "Modifiche da processare: 0.");

			// The static cache is reloaded when it was never loaded or is older than 60 minutes:
			// loaded 61 minutes ago reloads, 30 minutes ago reuses it.
			if (!InizializzazioneService.LoadAllCacheDateTime.HasValue || (InizializzazioneService.LoadAllCacheDateTime != null && (DateTime.Now - InizializzazioneService.LoadAllCacheDateTime)?.TotalMinutes > 60)) {
				InizializzazioneService.LoadAllCache(_optionManagerIdentifier, _bootstrapPortingUploadRestService);
			}

			// Distinct above keeps Add from meeting a duplicate key.
			var entitaProcessate = new Dictionary<string, object>();

			foreach (string item in entitiesToProcess) {

				WriteDoubleLogInfo("");
				WriteDoubleLogInfo("┌───────────────────────────────────────┐");
				// Pads the line to 40 characters so the right border lines up with the frame;
				// names longer than 38 characters push it out.
				WriteDoubleLogInfo($"│ {item}".PadRight(40) + "│");
				WriteDoubleLogInfo("└───────────────────────────────────────┘");
                
                // Each case creates a fresh service on the shared identifier and ports that one
                // table.
                switch (item) {
					case "tabTestateScontrini":
						Object tabTestateScontriniResult = new TabTestateScontriniPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(item, _cloudPortingType);
						entitaProcessate.Add("tabTestateScontrini", tabTestateScontriniResult);
						break;
					case "tabTestateFatture":
						Object tabTestateFattureResult = new TabTestateFatturePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(item, _cloudPortingType);
						entitaProcessate.Add("tabTestateFatture", tabTestateFattureResult);
						break;
					case "tabTestateRicevute":
						Object tabTestateRicevuteResult = new TabTestateRicevutePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(item, _cloudPortingType);
						entitaProcessate.Add("tabTestateRicevute", tabTestateRicevuteResult);
						break;
					case "tabTestatePreconti":
						Object tabTestatePrecontiResult = new TabTestatePrecontiPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(item, _cloudPortingType);
						entitaProcessate.Add("tabTestatePreconti", tabTestatePrecontiResult);
						break;
					case "PIZ_tabMiniComande":
						Object pizTabMiniComandaResult = new PIZTabMiniComandePortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(item, _cloudPortingType);
						entitaProcessate.Add("PIZ_tabMiniComande", pizTabMiniComandaResult);
						break;
					case "tabTestateScontriniDigitali":
						Object tabTestateScontriniDigitaliResult = new TabTestateScontriniDigitaliPortingRestService(_inizializzazioneServiceInstance, _optionManagerIdentifier).ExecutePorting(item, _cloudPortingType);
						entitaProcessate.Add("tabTestateScontriniDigitali", tabTestateScontriniDigitaliResult);
						break;
				}
			}

			// Runs after every listed table has been ported.
			AggiornaChangeTrackingUploadDocumentiNumber();
		}

		private void AggiornaChangeTrackingUploadDocumentiNumber() {

			// Saving an empty string clears the per-table versions, so the next pass starts from
			// the saved last version alone.
			this._changeTrackingPortingService.SaveChangeTrackingUploadDocumentiEntitaLastProcessedVersions("");

			// The new version is written only when it differs: stored 480 and current 500 saves
			// 500, while equal values skip the write.
			if (this._changeTrackingPortingService?.GetChangeTrackingUploadDocumentiLastVersion() != this._optionManagerIdentifier.ChangeTrackingCurrentVersion) {
				WriteDoubleLogInfo(
					$"CHANGE_TRACKING_UPLOADDOCUMENTI_LAST_VERSION: {_optionManagerIdentifier.ChangeTrackingCurrentVersion}. Aggiorno tabImpostazioni CHANGE_TRACKING_UPLOADDOCUMENTI_LAST_VERSION.");
				this._changeTrackingPortingService?.SaveChangeTrackingCurrentVersionUploadDocumenti(this._optionManagerIdentifier.ChangeTrackingCurrentVersion);
			}

			// Logged on both the early-return and the full path.
			WriteDoubleLogInfo("FINE ChangeTrackingDocumenti.");
		}
	}
}
