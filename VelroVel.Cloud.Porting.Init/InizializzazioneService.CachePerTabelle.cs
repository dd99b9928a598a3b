/*
 * Keeps lookup data on an OptionManagerIdentifier in step with a set of changed table names, and
 * adds two startup helpers. LoadCache checks the names in changedTables against groups of table
 * names. For each group that matches, it fetches the related lists again from the upload REST
 * service into the identifier. One group also rewrites IdCloud values in the local tabCausali
 * table through direct SQL. Validazioni reads ModalitaIncassoDue from the instance's
 * OptionManagerIdentifier and asks the console user whether to continue when it is empty, and
 * RemoveTaskScheduler deletes the Windows scheduled task named by NomeOperazioneSchedulata.
 */
using VelroVel.Cloud.Core.Dto.Anagrafiche.CuraTrasporto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Listino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Lingua;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleRigaDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumentoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumentoCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoTransazione;
using VelroVel.Cloud.Core.Dto.Pagamenti.ModalitaIncasso;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ORM;
using log4net;
using Microsoft.Win32.TaskScheduler;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        /// <summary>
        /// Changes the given identifier in place and returns that same instance. Each group is
        /// tested on its own, so one changed name can trigger several groups, and fields of groups
        /// that are not triggered keep whatever they held before. Matching is exact and
        /// case-sensitive against the nameof results. changedTables must not be null, because Any
        /// throws on a null source, and an empty list refreshes only TabImpostazioniDue.
        /// </summary>
        public static OptionManagerIdentifier LoadCache(OptionManagerIdentifier optionManagerIdentifier, List<string> changedTables, BootstrapPortingUploadRestService bootstrapPortingUploadRestService)
        {
            // Reloaded on every call, before any group is tested, through a static call that does
            // not use the service instance passed in.
            optionManagerIdentifier.TabImpostazioniDue = BootstrapPortingUploadRestService.GetTabImpostazioniDue();

            // Any one of these header tables refreshes the confirmed document phase.
            if (changedTables.Any(x => x == nameof(tabTestateScontrini)) ||
                changedTables.Any(x => x == nameof(tabTestatePreconti)) ||
                changedTables.Any(x => x == nameof(tabTestateMagazzino)) ||
                changedTables.Any(x => x == nameof(tabTestateFatture)) ||
                changedTables.Any(x => x == nameof(tabTestateOrdiniCliente)) ||
                changedTables.Any(x => x == nameof(tabTestatePreventivi)) ||
                changedTables.Any(x => x == nameof(tabTestateRicevute)) ||
                changedTables.Any(x => x == nameof(Piz_tabTestateSospesi)) ||
                changedTables.Any(x => x == nameof(tabTestateOrdiniFornitore)))
            {
                optionManagerIdentifier.FaseDocumentoConfermatoDto = bootstrapPortingUploadRestService.GetFaseDocumentoConfermata();
            }

            // Header, detail and other document tables share one refresh of document types,
            // reasons, the links between them, stores, positions and reason properties, so all
            // eight lists are fetched together in the same call.
            if (changedTables.Any(x => x == nameof(tabTestateScontrini)) ||
                changedTables.Any(x => x == nameof(tabTestatePreconti)) ||
                changedTables.Any(x => x == nameof(tabCausali)) ||
                changedTables.Any(x => x == nameof(tabTestateOrdiniCliente)) ||
                changedTables.Any(x => x == nameof(tabTestateOrdiniFornitore)) ||
                changedTables.Any(x => x == nameof(tabDettaglioOrdiniCliente)) ||
                changedTables.Any(x => x == nameof(tabDettaglioOrdiniFornitore)) ||
                changedTables.Any(x => x == nameof(PIZ_tabMiniComande)) ||
                changedTables.Any(x => x == nameof(Piz_tabTestateSospesi)) ||
                changedTables.Any(x => x == nameof(tabTestateFatture)) ||
                changedTables.Any(x => x == nameof(tabTestateRicevute)))
            {
                optionManagerIdentifier.TipiDocumentiDto = bootstrapPortingUploadRestService.GetAllTipoDocumentoDto();
                optionManagerIdentifier.CausaliDocumentiDto = bootstrapPortingUploadRestService.GetAllCausaleDocumentoDto();
                optionManagerIdentifier.TipiDocumentiCausaliDocumentiDto = bootstrapPortingUploadRestService.GetAllTipoDocumentoCausaleDocumentoDto();
                // TabCausaliDue and TabMagazziniDue come from static calls, like
                // TabImpostazioniDue.
                optionManagerIdentifier.TabCausaliDue = BootstrapPortingUploadRestService.GetTabCausaliDue();
                optionManagerIdentifier.TabMagazziniDue = BootstrapPortingUploadRestService.GetTabMagazziniDue();
                optionManagerIdentifier.PosizioniDto = bootstrapPortingUploadRestService.GetPosizioniDistribuibiliDto();
                optionManagerIdentifier.ProprietaCausaliDocumentiDto = bootstrapPortingUploadRestService.GetProprietaCausaleDocumentoDto();
                optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto = bootstrapPortingUploadRestService.GetProprietaCausaleDocumentoDettaglioDto();
            }

            if (changedTables.Any(x => x == nameof(tabPagamentiPreconti)) ||
                changedTables.Any(x => x == nameof(tabPagamentiRicevute)))
            {
                // Only the two payment tables trigger a reload of the payment methods.
                optionManagerIdentifier.ModalitaIncassiDto = bootstrapPortingUploadRestService.GetAllModalitaIncassoDto();
            }

            if (changedTables.Any(x => x == nameof(tabUtenti)) ||
                changedTables.Any(x => x == nameof(tabPersonale)))
            {
                optionManagerIdentifier.LingueDto = bootstrapPortingUploadRestService.GetAllLinguaDto();
            }

            // Detail tables trigger a reload of the row reasons, followed by a pass that aligns
            // tabCausali.IdCloud in the local database with the Ids of those row reasons.
            if (changedTables.Any(x => x == nameof(Piz_tabDettaglioSospesi)) ||
                changedTables.Any(x => x == nameof(tabDettaglioScontrini)) ||
                changedTables.Any(x => x == nameof(tabDettaglioPreconti)) ||
                changedTables.Any(x => x == nameof(tabDettaglioRicevute)) ||
                changedTables.Any(x => x == nameof(tabDettaglioFatture)))
            {
                // Only this block uses null-conditional calls on the service. With a null service
                // both fields become null, and the null check below then skips the alignment loop.
                optionManagerIdentifier.CausaliRigheDocumentiDto = bootstrapPortingUploadRestService?.GetAllCausaleRigaDocumentoDto();

                // Looked up by a fixed article code passed as a literal.
                optionManagerIdentifier.MenuPrezzoFissoProdottoDto = bootstrapPortingUploadRestService?.GetProdottoDtoFromCodiceArticolo("81c6a34a-9fb6-4ac1-9ed1-96cebd800f4a");

                if (optionManagerIdentifier.CausaliRigheDocumentiDto != null)
                {
                    foreach (var causaleRigaDocumentoDto in optionManagerIdentifier.CausaliRigheDocumentiDto)
                    {
                        // A new BaseDALService and a new connection are built for each row reason
                        // and disposed at the end of that iteration. No transaction spans the
                        // loop, so updates made for earlier reasons stay in place if a later one
                        // throws.
                        using (SqlConnection connessione = new SqlConnection(new BaseDALService(optionManagerIdentifier).ConnectionString))
                        {
                            connessione.Open();

                            using (SqlCommand command = connessione.CreateCommand())
                            {
                                command.CommandText = @" 
                                                        SELECT IdCloud
                                                        FROM tabCausali 
                                                        where Causale = @causale";

                                command.Parameters.Add("@causale", SqlDbType.NVarChar);
                                // A null Codice is sent as DBNull. With SQL Server's default ANSI
                                // null handling, "Causale = NULL" matches no row, so aggiorna
                                // stays false and the update is skipped.
                                command.Parameters["@causale"].Value = (object)causaleRigaDocumentoDto.Codice ?? DBNull.Value;

                                command.CommandType = CommandType.Text;

                                // Set when any matching row holds a non-null IdCloud that differs
                                // from the reason's Id. Rows with a null IdCloud never set it, so
                                // a Causale whose rows all have a null IdCloud is left untouched.
                                bool aggiorna = false;

                                using (SqlDataReader reader = command.ExecuteReader())
                                {
                                    while (reader.Read())
                                    {
                                        var idCloud = reader["IdCloud"];

                                        if (idCloud != DBNull.Value)
                                        {
                                            // Example: two rows share a Causale, with IdCloud 5
                                            // and 7, and the reason's Id is 5. The row with 5 is
                                            // skipped, the row with 7 sets aggiorna, and the
                                            // update then writes 5 into both rows. If only the row
                                            // with 5 exists, nothing is written.
                                            if ((long?)idCloud == causaleRigaDocumentoDto.Id)
                                            {
                                                continue;
                                            }

                                            aggiorna = true;
                                        }
                                    }
                                }

                                // The reader has been disposed by this point, which lets the
                                // second command run on the same connection.
                                if (aggiorna)
                                {
                                    using (SqlCommand update = connessione.CreateCommand())
                                    {
                                        update.CommandText = @" 
                                                            UPDATE  tabCausali
                                                            SET IdCloud = @idCloud 
                                                            WHERE Causale = @causale";

                                        update.Parameters.Add("@idCloud", SqlDbType.BigInt);
                                        update.Parameters["@idCloud"].Value = causaleRigaDocumentoDto.Id;

                                        update.Parameters.Add("@causale", SqlDbType.NVarChar);
                                        // Codice is passed without the DBNull conversion used
                                        // above. This line is reached only when the select matched
                                        // a row, which a null Codice cannot do.
                                        update.Parameters["@causale"].Value = causaleRigaDocumentoDto.Codice;

                                        update.CommandType = CommandType.Text;

                                        update.ExecuteNonQuery();
                                    }
                                }
                            }
                        }
                    }
                }
            }

            if (changedTables.Any(x => x == nameof(PIZ_tabBuoni)) ||
                changedTables.Any(x => x == nameof(PIZ_tabCategorie)) ||
                changedTables.Any(x => x == nameof(PIZ_tabColoreStatiTavolo)) ||
                changedTables.Any(x => x == nameof(PIZ_tabGruppiVariazioni)) ||
                changedTables.Any(x => x == nameof(PIZ_tabPietanze)) ||
                changedTables.Any(x => x == nameof(PIZ_tabTestateStampaMenu)) ||
                changedTables.Any(x => x == nameof(PIZ_tabTipoVariazioni)) ||
                changedTables.Any(x => x == nameof(PIZ_tabVariazioni)) ||
                changedTables.Any(x => x == nameof(tabArticoli)) ||
                changedTables.Any(x => x == nameof(PIZ_AreeCompetenzaPerEntita)) ||
                changedTables.Any(x => x == nameof(tabDatiUlteriori_Dati)) ||
                changedTables.Any(x => x == nameof(tabDatiUlteriori_Gruppi)) ||
                changedTables.Any(x => x == nameof(tabImmaginiProdotti)) ||
                changedTables.Any(x => x == nameof(tabInfoDDT)) ||
                changedTables.Any(x => x == nameof(PIZ_tabSale)) ||
                changedTables.Any(x => x == nameof(PIZ_tabTavoli)))
            {
                // The fidelity transactions group below also reloads EntitaDto. If both groups
                // match, the same fetch runs twice and the later result is kept.
                optionManagerIdentifier.EntitaDto = bootstrapPortingUploadRestService.GetAllEntitaDto();
                optionManagerIdentifier.CuraTrasportoDto = bootstrapPortingUploadRestService.GetAllCuraTraportoDto();
                optionManagerIdentifier.UnitaMisuraDto = bootstrapPortingUploadRestService.GetAllUnitaMisuraDto();
            }

            if (changedTables.Any(x => x == nameof(tabFidelity_Transazioni)))
            {
                // The card and rule group below writes ValuteDto with the same call.
                optionManagerIdentifier.ValuteDto = bootstrapPortingUploadRestService.GetAllValuteDiSistemaDto();
                optionManagerIdentifier.EntitaDto = bootstrapPortingUploadRestService.GetAllEntitaDto();
            }

            if (changedTables.Any(x => x == nameof(tabFidelity_TipoTransazione)))
            {
                optionManagerIdentifier.FidelityTipoTransazioneDto = bootstrapPortingUploadRestService.GetAllFidelityTipoTransazioneDto();
            }

            if (changedTables.Any(x => x == nameof(tabFidelity_Tessere)) ||
                changedTables.Any(x => x == nameof(tabFidelity_Regole)))
            {
                optionManagerIdentifier.ValuteDto = bootstrapPortingUploadRestService.GetAllValuteDiSistemaDto();
            }

            if (changedTables.Any(x => x == nameof(PIZ_Chiusure_ConteggiCassetto)) ||
                changedTables.Any(x => x == nameof(PIZ_Chiusure_FondiCassaIniziali)) ||
                changedTables.Any(x => x == nameof(PIZ_Chiusure_Incassi)) ||
                changedTables.Any(x => x == nameof(tabZone)) ||
                changedTables.Any(x => x == nameof(tabImpostazioni)))
            {
                // Till closures, zones and settings share one currency refresh: every currency,
                // the company currency symbol and the default currency option code.
                optionManagerIdentifier.ValuteAllDto = bootstrapPortingUploadRestService.GetAllValuteDto();
                optionManagerIdentifier.ValutaAziendaleDue = BootstrapPortingUploadRestService.GetValutaAziendaleDue();
                optionManagerIdentifier.ZefiroOpzioneValutaCodiceDefault = bootstrapPortingUploadRestService.GetOpzioneValutaCodiceDefault();

                // The company currency symbol is matched against Simbolo across all currencies,
                // and no match gives a null id. When the symbol is null or empty,
                // ValutaAziendaleZefiroId is not assigned and keeps its earlier value.
                if (!String.IsNullOrEmpty(optionManagerIdentifier.ValutaAziendaleDue))
                {
                    optionManagerIdentifier.ValutaAziendaleZefiroId = optionManagerIdentifier.ValuteAllDto.FirstOrDefault(x => x.Simbolo == optionManagerIdentifier.ValutaAziendaleDue)?.Id;
                }
            }

            if (changedTables.Any(x => x == nameof(PIZ_tabDettaglioStampaMenu)) ||
                changedTables.Any(x => x == nameof(PIZ_tabCategorie)) ||
                changedTables.Any(x => x == nameof(PIZ_tabIngredienti)) ||
                changedTables.Any(x => x == nameof(PIZ_tabPietanze)) ||
                changedTables.Any(x => x == nameof(PIZ_tabVariazioni)) ||
                changedTables.Any(x => x == nameof(PIZ_tabTavoli)) ||
                changedTables.Any(x => x == nameof(PIZ_tabSale)) ||
                changedTables.Any(x => x == nameof(PIZ_tabVariazioniPrezziExtra)) ||
                changedTables.Any(x => x == nameof(PIZ_tabIngredientiVariazioni)) ||
                changedTables.Any(x => x == nameof(PIZ_tabMiniComande_Dettaglio)))
            {
                // Restaurant tables such as dishes, variations, tables and rooms refresh the
                // restaurant product variants and price lists together.
                optionManagerIdentifier.VariantiProdottoDtoRistorazione = bootstrapPortingUploadRestService.GetVariantiRistorazione();
                optionManagerIdentifier.ListiniDtoRistorazione = bootstrapPortingUploadRestService.GetListiniRistorazione();
            }


            return optionManagerIdentifier;
        }
        /// <summary>
        /// Returns false only when the payment method list is null or empty and the user answers N;
        /// in every other case it returns true. It blocks on console input, and Console.ReadKey
        /// throws InvalidOperationException when input is redirected.
        /// </summary>
        public bool Validazioni()
        {
            if (OptionManagerIdentifier.ModalitaIncassoDue == null || !OptionManagerIdentifier.ModalitaIncassoDue.Any())
            {
                // Every message is passed to OnWriteLogInfo together with AbilitaDownloadMassivo.
                OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("┌────────────┐", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("│ ATTENZIONE │", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("└────────────┘", AbilitaDownloadMassivo));
                // Null-conditional access turns any missing part of the configuration into an
                // empty piece of the message instead of an exception.
                OnWriteLogInfo(new Tuple<string, bool>("La tabella ModalitaIncasso su " + OptionManagerIdentifier?.Config?.Due?.Database?.DataSource + " --> " + OptionManagerIdentifier?.Config?.Due?.Database?.InitialCatalog + " risulta vuota.", AbilitaDownloadMassivo));
                OnWriteLogInfo(new Tuple<string, bool>("Se consapevoli di quello che si sta facendo continuare, altrimenti non continuare e valorizzare la tabella.", AbilitaDownloadMassivo));

                ConsoleKey scelta;
                do
                {
                    OnWriteLogInfo(new Tuple<string, bool>("Si desidera continuare? (S/N)", AbilitaDownloadMassivo));

                    // ReadKey(false) echoes the key. ConsoleKey does not depend on case, so both
                    // 's' and 'S' give ConsoleKey.S.
                    scelta = Console.ReadKey(false).Key;

                    // After any key other than Enter, an empty line is written, which moves past
                    // the echoed character before the prompt repeats or the loop ends.
                    if (scelta != ConsoleKey.Enter)
                    {
                        OnWriteLogInfo(new Tuple<string, bool>("", AbilitaDownloadMassivo));
                    }
                } while (scelta != ConsoleKey.S && scelta != ConsoleKey.N);

                // The loop exits only on S or N, so this branch handles the N answer.
                if (scelta != ConsoleKey.S)
                {
                    return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Does nothing when no task with that name exists.
        /// </summary>
        public void RemoveTaskScheduler()
        {
            using (TaskService ts = new TaskService())
            {
                // AllTasks covers every folder, but the deletion targets the root folder. The true
                // argument makes the library throw if the name is not found there.
                if (ts.AllTasks.Any(x => x.Name == NomeOperazioneSchedulata))
                {
                    ts.RootFolder.DeleteTask(NomeOperazioneSchedulata, true);
                }
            }
        }
    }
}
