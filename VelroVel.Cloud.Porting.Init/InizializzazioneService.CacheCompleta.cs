/*
 * Fills the shared option object with reference data fetched through the porting upload service,
 * then aligns local causale rows with the cloud ids of the fetched row causali. Each list or value
 * is assigned in a fixed sequence of calls, some through static members of the service type rather
 * than the passed instance. After loading, each row causale code is looked up in the tabCausali
 * table through a connection string built from the same option object, and the cloud id is written
 * back where a stored one differs. A static timestamp records when the whole load finished.
 */
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ORM;
using System;
using System.Data;
using System.Data.SqlClient;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumentoCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumentoDettaglio;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Posizione;
using VelroVel.Cloud.Core.Dto.Pagamenti.ModalitaIncasso;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Lingua;
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CuraTrasporto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Valuta;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoTransazione;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleRigaDocumento;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Listino;

namespace VelroVel.Cloud.Porting.Init
{
    public partial class InizializzazioneService
    {
        /// <summary>
        /// Mutates the option object passed in and returns that same object; the database step
        /// below builds its connection from this object, after all the assignments.
        /// </summary>
        public static OptionManagerIdentifier LoadAllCache(OptionManagerIdentifier optionManagerIdentifier, BootstrapPortingUploadRestService bootstrapPortingUploadRestService)
        {
            optionManagerIdentifier.TipiDocumentiDto = bootstrapPortingUploadRestService.GetAllTipoDocumentoDto();
            optionManagerIdentifier.CausaliDocumentiDto = bootstrapPortingUploadRestService.GetAllCausaleDocumentoDto();
            optionManagerIdentifier.TipiDocumentiCausaliDocumentiDto = bootstrapPortingUploadRestService.GetAllTipoDocumentoCausaleDocumentoDto();
            // These values come from static members of the service type, so they do not depend on
            // the passed instance.
            optionManagerIdentifier.TabCausaliDue = BootstrapPortingUploadRestService.GetTabCausaliDue();
            optionManagerIdentifier.TabMagazziniDue = BootstrapPortingUploadRestService.GetTabMagazziniDue();
            optionManagerIdentifier.TabValuteDue = BootstrapPortingUploadRestService.GetTabValuteDue();
            optionManagerIdentifier.PosizioniDto = bootstrapPortingUploadRestService.GetPosizioniDistribuibiliDto();
            optionManagerIdentifier.ProprietaCausaliDocumentiDto = bootstrapPortingUploadRestService.GetProprietaCausaleDocumentoDto();
            optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto = bootstrapPortingUploadRestService.GetProprietaCausaleDocumentoDettaglioDto();
            optionManagerIdentifier.ModalitaIncassiDto = bootstrapPortingUploadRestService.GetAllModalitaIncassoDto();
            optionManagerIdentifier.LingueDto = bootstrapPortingUploadRestService.GetAllLinguaDto();
            optionManagerIdentifier.CausaliRigheDocumentiDto = bootstrapPortingUploadRestService?.GetAllCausaleRigaDocumentoDto();
            // The product is looked up by a fixed article code given as a literal; with the
            // null-conditional call the property becomes null if the service reference is null.
            optionManagerIdentifier.MenuPrezzoFissoProdottoDto = bootstrapPortingUploadRestService?.GetProdottoDtoFromCodiceArticolo("81c6a34a-9fb6-4ac1-9ed1-96cebd800f4a");
            optionManagerIdentifier.EntitaDto = bootstrapPortingUploadRestService.GetAllEntitaDto();
            optionManagerIdentifier.CuraTrasportoDto = bootstrapPortingUploadRestService.GetAllCuraTraportoDto();
            optionManagerIdentifier.UnitaMisuraDto = bootstrapPortingUploadRestService.GetAllUnitaMisuraDto();
            optionManagerIdentifier.ValuteDto = bootstrapPortingUploadRestService.GetAllValuteDiSistemaDto();
            optionManagerIdentifier.FidelityTipoTransazioneDto = bootstrapPortingUploadRestService.GetAllFidelityTipoTransazioneDto();
            optionManagerIdentifier.ValuteAllDto = bootstrapPortingUploadRestService.GetAllValuteDto();
            optionManagerIdentifier.ValutaAziendaleDue = BootstrapPortingUploadRestService.GetValutaAziendaleDue();
            optionManagerIdentifier.ZefiroOpzioneValutaCodiceDefault = bootstrapPortingUploadRestService.GetOpzioneValutaCodiceDefault();
            optionManagerIdentifier.VariantiProdottoDtoRistorazione = bootstrapPortingUploadRestService.GetVariantiRistorazione();
            optionManagerIdentifier.ListiniDtoRistorazione = bootstrapPortingUploadRestService.GetListiniRistorazione();
            optionManagerIdentifier.TabImpostazioniDue = BootstrapPortingUploadRestService.GetTabImpostazioniDue();
            optionManagerIdentifier.FaseDocumentoConfermatoDto = bootstrapPortingUploadRestService.GetFaseDocumentoConfermata();
            // A null list skips the synchronisation entirely; an empty list runs no queries.
            if (optionManagerIdentifier.CausaliRigheDocumentiDto != null)
            {
                foreach (var causaleRigaDto in optionManagerIdentifier.CausaliRigheDocumentiDto)
                {
                    // Each causale opens and disposes its own connection, built from the option
                    // object's connection string.
                    using (SqlConnection con = new SqlConnection(new BaseDALService(optionManagerIdentifier).ConnectionString))
                    {
                        con.Open();
                        using (SqlCommand cmd = con.CreateCommand())
                        {
                            cmd.CommandText = @" 
                                                        SELECT IdCloud
                                                        FROM tabCausali 
                                                        where Causale = @causale";
                            cmd.Parameters.Add("@causale", SqlDbType.NVarChar);
                            // A null code is sent as an empty string, so it matches rows whose
                            // Causale is empty, not rows where Causale is NULL.
                            cmd.Parameters["@causale"].Value = (object)causaleRigaDto.Codice ?? string.Empty;
                            cmd.CommandType = CommandType.Text;

                            // Stays false when no row matches, when every matching row has a NULL
                            // IdCloud, or when every non-null IdCloud already equals the DTO id.
                            bool aggiorna = false;

                            using (SqlDataReader dr = cmd.ExecuteReader())
                            {
                                while (dr.Read())
                                {
                                    var idCloud = dr["IdCloud"];
                                    if (idCloud != System.DBNull.Value)
                                    {
                                        // The cast unboxes the reader value, so IdCloud must come
                                        // back as a 64-bit integer. Example: with rows holding 5
                                        // and 7 and a DTO id of 5, the row with 5 is skipped, the
                                        // row with 7 sets the flag, and the update then writes 5
                                        // to both.
                                        if ((long?)idCloud == causaleRigaDto.Id)
                                        {
                                            // Only this row is skipped; the loop keeps reading, so
                                            // a later row with a different id can still set the
                                            // flag.
                                            continue;
                                        }
                                        aggiorna = true;
                                    }
                                }
                            }

                            // The update runs once the reader is closed, on the same connection.
                            if (aggiorna)
                            {
                                using (SqlCommand cmdUpdate = con.CreateCommand())
                                {
                                    // The WHERE clause matches on Causale only, so every
                                    // row with that code gets the new id, once for all the
                                    // rows that share the code.
                                    cmdUpdate.CommandText = @" 
                                                            UPDATE  tabCausali
                                                            SET IdCloud = @idCloud 
                                                            WHERE Causale = @causale";
                                    // The id is sent as BigInt, the same 64-bit width that the
                                    // lookup reads back.
                                    cmdUpdate.Parameters.Add("@idCloud", SqlDbType.BigInt);
                                    cmdUpdate.Parameters["@idCloud"].Value = causaleRigaDto.Id;

                                    cmdUpdate.Parameters.Add("@causale", SqlDbType.NVarChar);
                                    // As in the lookup, a null code is sent as an
                                    // empty string.
                                    cmdUpdate.Parameters["@causale"].Value = (object)causaleRigaDto.Codice ?? string.Empty;

                                    cmdUpdate.CommandType = CommandType.Text;

                                    // Rows whose IdCloud was NULL also receive the new id here,
                                    // although on their own they would never have set the flag.
                                    cmdUpdate.ExecuteNonQuery();
                                }
                            }
                        }
                    }
                }
            }

            // Reached only after every load and update has finished without throwing; the stored
            // value is local time.
            LoadAllCacheDateTime = DateTime.Now;

            // The returned object is the argument itself, now populated.
            return optionManagerIdentifier;
        }
    }
}
