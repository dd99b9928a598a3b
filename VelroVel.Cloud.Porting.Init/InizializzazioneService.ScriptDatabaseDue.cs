/*
 * Runs one work cycle's setup steps for the porting service. It decides whether to go idle or
 * carry out commands the server has flagged (test email, counts upload, database scripts), then
 * clears each flag through the upload or download REST service. It pushes restaurant format and
 * portion settings to the cloud and checks the required configuration values. It applies the .sql
 * files from a folder next to the DLLs to the DUE database, one GO-separated fragment at a time.
 * It can also find, stop and wait for the auto-updater console process and delete a folder tree.
 * Shared flags in CommonContext and the instance flags IsProgramRestarted, IsScriptLaunched and
 * IsRunningDatabaseDueScript decide which steps run on a given call.
 */
using VelroVel.AutoUpdater;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto;
using VelroVel.Cloud.Core.Dto.Abilitazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Core.Dto.CloudPorting;
using VelroVel.Cloud.Core.Dto.Objects;
using VelroVel.Cloud.Core.Exception;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Services;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ORM;
using log4net;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.ServiceModel;
using VelroVel.Cloud.Core.Entities.CloudPorting;

namespace VelroVel.Cloud.Porting.Init
{
	public partial class InizializzazioneService
	{
		private bool VelroVelAutoUpdaterConsoleIsRunning(string path)
		{
			// Only the file name without extension is used for the lookup, so any process named
			// VelroVel.AutoUpdaterConsole counts, whatever folder it was started from.
			string percorsoEseguibile = Path.Combine(path, "VelroVel.AutoUpdaterConsole.exe");
			OnWriteLogInfo(new Tuple<string, bool>("Verifico se il processo sta girando: " + percorsoEseguibile, AbilitaDownloadMassivo));
			bool isRunning = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(percorsoEseguibile)).Length != 0;
			OnWriteLogInfo(new Tuple<string, bool>(string.Format("Il processo sta girando? {0}", isRunning), AbilitaDownloadMassivo));
			return isRunning;
		}

		private void KillProcess(string path)
		{
			string percorsoEseguibile = Path.Combine(path, "VelroVel.AutoUpdaterConsole.exe");
			OnWriteLogInfo(new Tuple<string, bool>("Killo il processo: " + percorsoEseguibile, AbilitaDownloadMassivo));
			// Processes are found by name, as in VelroVelAutoUpdaterConsoleIsRunning; the full
			// path only matters in the waiting loop below.
			Process[] processi = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(percorsoEseguibile));
			if (processi.Length != 0)
			{
				foreach (Process processo in processi)
				{
					processo.Kill();
					OnWriteLogInfo(new Tuple<string, bool>("Killato", AbilitaDownloadMassivo));
				}

				// Process.Kill returns before the process has ended, so this loop blocks until
				// every process whose main module path equals percorsoEseguibile has exited. The
				// comparison is ordinal and case-sensitive: "C:\App\x.exe" does not match
				// "c:\app\x.exe", and such a process is not waited for.
				foreach (Process processo in Process.GetProcesses())
				{
					try
					{
						if (processo.MainModule.FileName.Equals(percorsoEseguibile))
						{
							processo.WaitForExit();
						}
					}
					catch (System.Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Deletes depth-first. Each file's attributes are first reset to Normal because
		/// File.Delete fails on read-only files, and each folder is deleted non-recursively only
		/// after its contents are gone. A missing folder is a no-op.
		/// </summary>
		private static void DeleteDirectory(string targetDir)
		{
			if (!Directory.Exists(targetDir))
			{
				return;
			}

			File.SetAttributes(targetDir, FileAttributes.Normal);
			string[] files = Directory.GetFiles(targetDir);
			string[] directories = Directory.GetDirectories(targetDir);

			foreach (string file in files)
			{
				File.SetAttributes(file, FileAttributes.Normal);
				File.Delete(file);
			}

			foreach (string directory in directories)
			{
				DeleteDirectory(directory);
			}

			Directory.Delete(targetDir, false);
		}

		/// <summary>
		/// Returns false when the cycle should stay idle and true when normal work may go on. Idle
		/// is entered either because the server response asks for it or because the local
		/// IsAbilitaIdleMode setting is true.
		/// </summary>
		private bool ChiamateWebApi()
		{
			if (_cloudPortingActionResponse.IsIdleMode || OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaIdleMode == true)
			{
				// WasIdleMode lets the first non-idle call after an idle spell reset the idle
				// active time on the server, once.
				WasIdleMode = true;
				if (IsUpload)
				{
					_bootstrapPortingUploadRestService?.UpdateIdleModeActiveTime();
				}
				else
				{
					_bootstrapPortingDownloadRestService?.UpdateIdleModeActiveTime();
				}

				OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
				// These writes only print banner lines to the log.
				OnWriteLogInfo(new Tuple<string, bool>("\r\n██╗██████╗ ██╗     ███████╗\r\n██║██╔══██╗██║     ██╔════╝\r\n██║██║  ██║██║     █████╗  \r\n██║██║  ██║██║     ██╔══╝  \r\n██║██████╔╝███████╗███████╗\r\n╚═╝╚═════╝ ╚══════╝╚══════╝\r\n", AbilitaDownloadMassivo));
				OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
				OnWriteLogInfo(new Tuple<string, bool>("\r\n███╗   ███╗ ██████╗ ██████╗ ███████╗\r\n████╗ ████║██╔═══██╗██╔══██╗██╔════╝\r\n██╔████╔██║██║   ██║██║  ██║█████╗  \r\n██║╚██╔╝██║██║   ██║██║  ██║██╔══╝  \r\n██║ ╚═╝ ██║╚██████╔╝██████╔╝███████╗\r\n╚═╝     ╚═╝ ╚═════╝ ╚═════╝ ╚══════╝\r\n                                                                             \r\n", AbilitaDownloadMassivo));
				OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
				OnWriteLogInfo(new Tuple<string, bool>("Per disattivare idle mode -> [WebApiConnectedClient: IsIdleMode]", AbilitaDownloadMassivo));
				OnWriteLogInfo(new Tuple<string, bool>("Resto in attesa di tornare a lavorare...", AbilitaDownloadMassivo));
				// Setting IsProgramRestarted to false makes the restart-only steps
				// (LoadIdTipoUmDue, InizializzaRistorazione, the restart branch of
				// ExecuteScriptDatabaseDueScripts) skip until the flag is set true again.
				IsProgramRestarted = false;
				OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
				OnWriteLogInfo(new Tuple<string, bool>("┌───────────┐", AbilitaDownloadMassivo));
				OnWriteLogInfo(new Tuple<string, bool>("│ IDLE MODE │", AbilitaDownloadMassivo));
				OnWriteLogInfo(new Tuple<string, bool>("└───────────┘", AbilitaDownloadMassivo));

				// Only when idle comes from the local setting are the last error cleared and an
				// alive signal sent. IsUploadDocumenti is checked apart from IsUpload, so document
				// upload uses the upload service even when IsUpload is false. The download reset
				// passes the current change-tracking version.
				if (OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.IsAbilitaIdleMode == true)
				{
					if (IsUpload && !IsUploadDocumenti)
					{
						_bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadLastErrorReset();
						_bootstrapPortingUploadRestService?.VelroVelCloudPortingIsAlive();
					}
					else if (IsUploadDocumenti)
					{
						_bootstrapPortingUploadRestService?.VelroVelCloudPortingUploadDocumentiLastErrorReset();
						_bootstrapPortingUploadRestService?.VelroVelCloudPortingIsAlive();
					}
					else
					{
						_bootstrapPortingDownloadRestService?.VelroVelCloudPortingDownloadLastErrorReset(OptionManagerIdentifier.ChangeTrackingCurrentVersion);
						_bootstrapPortingDownloadRestService?.VelroVelCloudPortingIsAlive();
					}
				}

				return false;
			}

			if (WasIdleMode)
			{
				WasIdleMode = false;
				if (IsUpload)
				{
					_bootstrapPortingUploadRestService.ResetUpdateIdleModeActiveTime();
				}
				else
				{
					_bootstrapPortingDownloadRestService.ResetUpdateIdleModeActiveTime();
				}
			}

			// Each server command below is a one-shot: once run, it is cleared by sending null
			// values back through the same upload or download service, so the next cycle does not
			// repeat it.
			if (_cloudPortingActionResponse.RunTestInvioEmail.HasValue)
			{
				SendEmailWithLog("Test invio email", "Messaggio di prova.", null);
				if (IsUpload)
				{
					_bootstrapPortingUploadRestService.UpdateRunTestInvioEmail(null);
				}
				else
				{
					_bootstrapPortingDownloadRestService.UpdateRunTestInvioEmail(null);
				}
			}

			if (_cloudPortingActionResponse.RunConteggiDueJson.HasValue)
			{
				InviaConteggiAlServer(_cloudPortingActionResponse.RunConteggiDueJsonDate);
				if (IsUpload)
				{
					_bootstrapPortingUploadRestService.UpdateRunConteggiDueJson(new RunConteggiDueJsonDto()
					{
						DataEsercizio = null,
						IsAbilita = null
					});
				}
				else
				{
					_bootstrapPortingDownloadRestService.UpdateRunConteggiDueJson(new RunConteggiDueJsonDto()
					{
						DataEsercizio = null,
						IsAbilita = null
					});
				}
			}

			// Refreshed on every non-idle call, whether this instance uploads or downloads.
			OptionManagerIdentifier.ModalitaIncassoDue = BootstrapPortingUploadRestService.GetModalitaIncassoDue();
			return true;
		}

		/// <summary>
		/// Runs only on a restart cycle. The cloud id of the "personalizzata" unit-of-measure type
		/// is required; a missing id stops the cycle with an FwkException. The option is written
		/// only when its stored value differs from the fetched id.
		/// </summary>
		private void LoadIdTipoUmDue()
		{
			if (!IsProgramRestarted)
			{
				return;
			}

			long? idUnitaMisuraTipoPersonalizzata = _bootstrapPortingUploadRestService.GetIdCloudUnitaMisuraTipo("personalizzata");
			if (!idUnitaMisuraTipoPersonalizzata.HasValue)
			{
				throw new FwkException("CodiceNotFound", string.Format(FwkUserMessage.CodiceNotFound, "personalizzata", "UnitaMisuraTipo"));
			}

			if (OptionManagerService?.DUEBITCLOUD_IDCLOUD_UNITAMISURATIPO_PERSONALIZZATA.OptionValue != idUnitaMisuraTipoPersonalizzata)
			{
				OptionManagerService?.DUEBITCLOUD_IDCLOUD_UNITAMISURATIPO_PERSONALIZZATA?.SetDbValue(idUnitaMisuraTipoPersonalizzata.Value, null);
			}
		}

		/// <summary>
		/// Runs only on a restart cycle against a restaurant database. It renames the visible
		/// formats and collects their ids plus the matching portion ids, then sends the whole list
		/// in one AddCombinationsRistorazione call.
		/// </summary>
		private void InizializzaRistorazione()
		{
			if (!IsProgramRestarted)
			{
				return;
			}

			if (!OptionManagerIdentifier.IsRistorazioneDb)
			{
				return;
			}

			// The option indices do not follow the format numbers: FORMATO02 to FORMATO05 read
			// pulsanteFormato_3 to _6, while mezzo, terzo and quarto read _1, _7 and _2. FORMATO01
			// is always visible and always named "Normale".
			bool isFormato01Visibile = true;
			bool isFormato02Visibile = OptionManagerService.pulsanteFormato_3_visibile.OptionValue;
			bool isFormato03Visibile = OptionManagerService.pulsanteFormato_4_visibile.OptionValue;
			bool isFormato04Visibile = OptionManagerService.pulsanteFormato_5_visibile.OptionValue;
			bool isFormato05Visibile = OptionManagerService.pulsanteFormato_6_visibile.OptionValue;
			bool isMezzoVisibile = OptionManagerService.pulsanteFormato_1_visibile.OptionValue;
			bool isTerzoVisibile = OptionManagerService.pulsanteFormato_7_visibile.OptionValue;
			bool isQuartoVisibile = OptionManagerService.pulsanteFormato_2_visibile.OptionValue;
			string descrizioneFormato01 = "Normale";
			string descrizioneFormato02 = OptionManagerService.pulsanteFormato_3_testoPulsante.OptionValue;
			string descrizioneFormato03 = OptionManagerService.pulsanteFormato_4_testoPulsante.OptionValue;
			string descrizioneFormato04 = OptionManagerService.pulsanteFormato_5_testoPulsante.OptionValue;
			string descrizioneFormato05 = OptionManagerService.pulsanteFormato_6_testoPulsante.OptionValue;

			// Stops only when none of formats 02 to 05 is visible and the bootstrap widget type is
			// not Ristorazione. Either condition alone is enough to go on.
			if (!(isFormato02Visibile | isFormato03Visibile | isFormato04Visibile | isFormato05Visibile)
				&& OptionManagerIdentifier.BootstrapResponse?.WidgetsType != WidgetsType.Ristorazione)
			{
				return;
			}

			_bootstrapPortingUploadRestService?.InizializzaRistorazione();

			var idsVarianteProdotto = new List<long>();

			if (isFormato01Visibile)
			{
				idsVarianteProdotto.Add(RinominaFormato("FORMATO01", descrizioneFormato01).Id.Value);
			}

			if (isFormato02Visibile)
			{
				idsVarianteProdotto.Add(RinominaFormato("FORMATO02", descrizioneFormato02).Id.Value);
			}

			if (isFormato03Visibile)
			{
				idsVarianteProdotto.Add(RinominaFormato("FORMATO03", descrizioneFormato03).Id.Value);
			}

			if (isFormato04Visibile)
			{
				idsVarianteProdotto.Add(RinominaFormato("FORMATO04", descrizioneFormato04).Id.Value);
			}

			if (isFormato05Visibile)
			{
				idsVarianteProdotto.Add(RinominaFormato("FORMATO05", descrizioneFormato05).Id.Value);
			}

			// A null list stops the step with an exception. An empty list adds no portion ids.
			List<VarianteProdottoDto> porzioni = _bootstrapPortingUploadRestService.GetVariantiProdottoPorzione();
			if (porzioni == null)
			{
				throw new FwkException("PorzioniNotFound", FwkUserMessage.PorzioniNotFound);
			}

			// Select yields long?, so FirstOrDefault returns null when no portion has the code,
			// and that portion is skipped. INTERO01 is added whenever it exists, with no
			// visibility option.
			long? idPorzioneIntera = porzioni.Where(x => x.Codice == "INTERO01").Select(porzione => porzione.Id).FirstOrDefault();
			if (idPorzioneIntera.HasValue)
			{
				idsVarianteProdotto.Add(idPorzioneIntera.Value);
			}

			if (isMezzoVisibile)
			{
				long? idPorzioneMezzo = porzioni.Where(x => x.Codice == "MEZZO01").Select(porzione => porzione.Id).FirstOrDefault();
				if (idPorzioneMezzo.HasValue)
				{
					idsVarianteProdotto.Add(idPorzioneMezzo.Value);
				}
			}

			if (isTerzoVisibile)
			{
				long? idPorzioneTerzo = porzioni.Where(x => x.Codice == "TERZO01").Select(porzione => porzione.Id).FirstOrDefault();
				if (idPorzioneTerzo.HasValue)
				{
					idsVarianteProdotto.Add(idPorzioneTerzo.Value);
				}
			}

			if (isQuartoVisibile)
			{
				long? idPorzioneQuarto = porzioni.Where(x => x.Codice == "QUARTO01").Select(porzione => porzione.Id).FirstOrDefault();
				if (idPorzioneQuarto.HasValue)
				{
					idsVarianteProdotto.Add(idPorzioneQuarto.Value);
				}
			}

			// Example: with only pulsanteFormato_3 and pulsanteFormato_1 visible, the list is the
			// ids of FORMATO01, FORMATO02, INTERO01 and MEZZO01, in that order.
			_bootstrapPortingUploadRestService.AddCombinationsRistorazione(idsVarianteProdotto);
		}

		/// <summary>
		/// Fetches the format by code, throws if it is missing, sets its description and returns
		/// the DTO from the PUT. The caller takes Id.Value from that returned object, not from the
		/// one fetched here.
		/// </summary>
		private VarianteProdottoDto RinominaFormato(string codiceFormato, string descrizioneFormato)
		{
			VarianteProdottoDto formato = _bootstrapPortingUploadRestService.GetVarianteProdottoByCodice(codiceFormato);
			if (formato == null)
			{
				throw new FwkException("FormatoNotFound", string.Format(FwkUserMessage.FormatoNotFound, codiceFormato));
			}

			formato.Descrizione = descrizioneFormato;
			return _bootstrapPortingUploadRestService.PutVarianteProdotto(formato.Id.Value, formato);
		}

		/// <summary>
		/// The checks run in order, so only the first missing value is reported: AziendaIngressoId,
		/// then GruppoAbilitativoId, then LinguaTagIETF.
		/// </summary>
		private void ValidazioneConfigurazioneIngressoVelroVelCloud()
		{
			if (!AziendaIngressoId.HasValue)
			{
				throw new FwkException("NotFoundPropertyVelrovelCloudPortingConfigJson", string.Format(FwkUserMessage.NotFoundPropertyVelrovelCloudPortingConfigJson, "AziendaIngressoId"));
			}

			if (!GruppoAbilitativoId.HasValue)
			{
				throw new FwkException("NotFoundPropertyVelrovelCloudPortingConfigJson", string.Format(FwkUserMessage.NotFoundPropertyVelrovelCloudPortingConfigJson, "GruppoAbilitativoId"));
			}

			if (string.IsNullOrEmpty(LinguaTagIetf))
			{
				throw new FwkException("NotFoundPropertyVelrovelCloudPortingConfigJson", string.Format(FwkUserMessage.NotFoundPropertyVelrovelCloudPortingConfigJson, "LinguaTagIETF"));
			}
		}

		private void LoadUtenteDue()
		{
			if (!UtenteDueId.HasValue)
			{
				throw new FwkException("NotFoundPropertyVelrovelCloudPortingConfigJson", string.Format(FwkUserMessage.NotFoundPropertyVelrovelCloudPortingConfigJson, "IdUtente"));
			}

			// The user id from configuration becomes the one used through OptionManagerIdentifier.
			OptionManagerIdentifier.IdUtente = UtenteDueId;
		}

		#region Aggiornamento Database Due

		/// <summary>
		/// Returns false only when another thread already holds the shared flag. That case also
		/// marks the scripts as launched and clears IsProgramRestarted, so this instance's restart
		/// run is skipped.
		/// </summary>
		public bool ExecuteScriptDatabaseDueScripts()
		{
			if (CommonContext.IsExecutingScriptDatabaseDueScripts)
			{
				OnWriteLogInfo(new Tuple<string, bool>("Non eseguo gli script sul database del due perchè lo sta già facendo un altro thread.", AbilitaDownloadMassivo));
				IsProgramRestarted = false;
				IsScriptLaunched = true;
				return false;
			}

			CommonContext.IsExecutingScriptDatabaseDueScripts = true;

			// IsRunningDatabaseDueScript is still true if a previous run threw before the end of
			// ExecuteScriptDatabaseDue, so that run counts as requested and is repeated.
			bool isEsecuzioneRichiesta = (_cloudPortingActionResponse?.RunScriptSuDatabaseDue).GetValueOrDefault() || IsRunningDatabaseDueScript;
			// Scripts run when requested, or on a restart cycle whose scripts have not yet been
			// launched. Example: not requested, IsProgramRestarted true and IsScriptLaunched false
			// runs them; the same with IsScriptLaunched true does not.
			if (!isEsecuzioneRichiesta && (!IsProgramRestarted || IsScriptLaunched))
			{
				OnWriteLogInfo(new Tuple<string, bool>("Non lancio script sul database del DUE.", AbilitaDownloadMassivo));
				CommonContext.IsExecutingScriptDatabaseDueScripts = false;
				return true;
			}

			ExecuteScriptDatabaseDue("Scripts");

			// Only a server request is cleared on the server; a restart-only run leaves the server
			// flag untouched.
			if (isEsecuzioneRichiesta)
			{
				if (IsUpload)
				{
					_bootstrapPortingUploadRestService.UpdateRunScriptSuDatabaseDue(null);
				}
				else
				{
					_bootstrapPortingDownloadRestService.UpdateRunScriptSuDatabaseDue(null);
				}
			}

			// The shared flag is cleared on both exit paths; an exception from the scripts reaches
			// the caller's GestioneErrore, which resets every shared guard.
			CommonContext.IsExecutingScriptDatabaseDueScripts = false;
			IsScriptLaunched = true;
			return true;
		}

		/// <summary>
		/// With no scriptsOnDemand, every .sql file in the folder runs in sorted path order.
		/// Otherwise only the named scripts run, in the order given.
		/// </summary>
		private void ExecuteScriptDatabaseDue(string folder, IReadOnlyCollection<string> scriptsOnDemand = null)
		{
			if (string.IsNullOrEmpty(folder))
			{
				OnWriteLogInfo(new Tuple<string, bool>("ATTENZIONE: Script non eseguiti. La cartella degli script non è stata specificata. ", AbilitaDownloadMassivo));
				return;
			}

			IsRunningDatabaseDueScript = true;
			OnWriteLogInfo(new Tuple<string, bool>("Aggiornamento database DUE: INIZIO", AbilitaDownloadMassivo));

			bool isLogAbilitato = OptionManagerIdentifier.Config.VelroVelCloudPorting.Configuration.AbilitaAggiornamentoDatabaseLog.GetValueOrDefault();
			var dalService = new BaseDALService(OptionManagerIdentifier);
			string cartellaScripts = Path.Combine(PathDll, folder);
			OnWriteLogInfo(new Tuple<string, bool>("Aggiornamento database DUE: Recupero Scripts da " + cartellaScripts + ".", AbilitaDownloadMassivo));

			if (Directory.Exists(cartellaScripts))
			{
				// Sorting is by full path as plain strings, so "10.sql" runs before "2.sql". Names
				// need zero padding to keep numeric order.
				List<string> scripts = Directory.GetFiles(cartellaScripts, "*.sql").OrderBy(f => f).ToList();
				var scriptsDaEseguire = new List<string>();

				if (scriptsOnDemand == null || !scriptsOnDemand.Any())
				{
					scriptsDaEseguire = scripts;
				}
				else
				{
					foreach (string scriptOnDemand in scriptsOnDemand)
					{
						string scriptOnDemandFileName = scriptOnDemand + ".sql";
						// Names are given without ".sql" and matched with EndsWith on the full
						// path, taking the first hit in sorted order. "Fix" matches both
						// "01_Fix.sql" and "PreFix.sql", and the first of those in sort order is
						// used. Names with no match are skipped without a message, and a name
						// listed twice runs twice.
						string script = scripts.Find(x => x.EndsWith(scriptOnDemandFileName));
						if (!string.IsNullOrEmpty(script))
						{
							scriptsDaEseguire.Add(script);
						}
					}
				}

				string passwordCloud = OptionManagerIdentifier?.Config?.VelroVelCloud?.Database.Password;

				foreach (string script in scriptsDaEseguire)
				{
					OnWriteLogInfoDoppio(new Tuple<string, string, bool>("Aggiornamento database DUE: Processo lo script " + Path.GetFileName(script) + ".", "Aggiornamento database DUE: Processo lo script " + script + ".", AbilitaDownloadMassivo));

					string testoScript = File.ReadAllText(script);
					// Placeholders are replaced as plain text throughout the script, quoted text
					// included. A null config value replaces its placeholder with an empty string.
					var builder = new StringBuilder(testoScript);
					builder.Replace("@DbNameCloud", OptionManagerIdentifier?.Config?.VelroVelCloud?.Database?.InitialCatalog);
					builder.Replace("@DataSourceCloud", OptionManagerIdentifier?.Config?.VelroVelCloud?.Database?.DataSource);
					builder.Replace("@DbNameDue", OptionManagerIdentifier?.Config?.Due?.Database?.InitialCatalog);
					builder.Replace("@UsernameCreaz", OptionManagerIdentifier?.Config?.VelroVelCloud?.WebApi?.Username);
					builder.Replace("@DbPasswordCloud", passwordCloud);
					testoScript = builder.ToString();

					if (isLogAbilitato)
					{
						// The full script is logged only when AbilitaAggiornamentoDatabaseLog is
						// on, and the cloud password is masked before logging.
						OnWriteLogInfoDoppio(new Tuple<string, string, bool>(null, "Aggiornamento database DUE: Processo lo script " + NascondiPassword(testoScript, passwordCloud) + ".", AbilitaDownloadMassivo));
					}

					// Splits on a newline followed by "GO", case-sensitive. "A\r\nGO\r\nB" gives
					// "A" and "\r\nB". Only empty fragments, such as one before a leading
					// separator, are skipped.
					foreach (string frammento in testoScript.Split(new string[] { Environment.NewLine + "GO" }, StringSplitOptions.None))
					{
						if (string.IsNullOrEmpty(frammento))
						{
							continue;
						}

						if (isLogAbilitato)
						{
							OnWriteLogInfoDoppio(new Tuple<string, string, bool>(null, "Aggiornamento database DUE: Processo il frammento " + NascondiPassword(frammento, passwordCloud) + ".", AbilitaDownloadMassivo));
						}

						// Each fragment opens and closes its own connection, with a 900-second
						// (15-minute) timeout. A failing fragment throws out of both loops, so
						// later fragments and scripts do not run and IsRunningDatabaseDueScript
						// stays true.
						using (var connection = new SqlConnection(dalService.ConnectionString))
						{
							connection.Open();
							using (SqlCommand command = connection.CreateCommand())
							{
								command.CommandTimeout = 900;
								command.CommandText = frammento;
								command.CommandType = CommandType.Text;
								command.ExecuteNonQuery();
							}
						}
					}
				}
			}

			IsRunningDatabaseDueScript = false;
			OnWriteLogInfo(new Tuple<string, bool>("Aggiornamento database DUE: FINE", AbilitaDownloadMassivo));
		}

		/// <summary>
		/// Replaces every exact occurrence of the password with five asterisks. Null or empty text
		/// or password returns the text unchanged, since replacing an empty string is not possible.
		/// </summary>
		private static string NascondiPassword(string testo, string password)
		{
			if (string.IsNullOrEmpty(testo) || string.IsNullOrEmpty(password))
			{
				return testo;
			}

			return testo.Replace(password, "*****");
		}

		#endregion Aggiornamento Database Due
	}
}
