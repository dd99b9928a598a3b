/*
 * Copies rows of the source causali table into the cloud REST API as a CausaleDocumento, a set of
 * CausaleDocumentoDettaglio properties and a TipoDocumentoCausaleDocumento link. ExecutePost finds
 * the source row in the cached _optionManagerIdentifier.TabCausaliDue list and creates or updates
 * the CausaleDocumento. Private helpers then turn its flags into property ids taken from the
 * cached ProprietaCausaliDocumentiDettagliDto list, and each non-null id is posted as its own
 * detail. Last, it creates or finds the link and writes the cloud id back through
 * AggiornaIdCloudDue. Every cloud record is matched to its source row by the ChiaveRaccordo format
 * string of _causalePortingService filled with the source IdCausale. ExecutePut reuses this path,
 * ExecuteDelete removes both records by that key, and ExecutePorting feeds rows in from change
 * tracking or from a full id query.
 */
using System;
using System.Linq;
using RestSharp;
using AutoMapper;
using VelroVel.Cloud.Core;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumento;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Documenti.TipoDocumentoCausaleDocumento;
using VelroVel.Cloud.Core.Dto.Documenti.ProprietaCausaleDocumentoDettaglio;
using VelroVel.Cloud.Core.Dto.Documenti.CausaleDocumentoDettaglio;
using VelroVel.Cloud.Core.Exception;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.ChangeTracking;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche{
    /// <summary>
    /// Upload service for one source table. Each row is sent through the base class's
    /// ExecuteAction, which dispatches to the Execute* overrides below.
    /// </summary>
    public class TabCausaliPortingRestService : PortingUploadRestService {
     /// <summary>
     /// Gives the ChiaveRaccordo format string shared by every lookup, insert and delete here. It
     /// also builds the link DTO and stores the cloud id back on the source side.
     /// </summary>
     private readonly TabCausaliPortingService _causalePortingService;
    /// <summary>
    /// Builds the porting service from the same optionManagerIdentifier the base class receives, so
    /// both see the same cached lists.
    /// </summary>
    public TabCausaliPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
        : base(inizializzazioneServiceInstance, optionManagerIdentifier)
    {
        _causalePortingService = new TabCausaliPortingService(optionManagerIdentifier);
    }

        public override bool ExecutePost(DueKeyWrapper dueKeyWrapper) //per due=1/2/3 non importare
        {
         // The null-conditional chain makes a null wrapper or a null IntKeys compare as null,
         // which is not equal to 1, 2 or 3, so such input goes on to the lookups below.
         if (dueKeyWrapper?.IntKeys?[0] == 1 || dueKeyWrapper?.IntKeys?[0] == 2 || dueKeyWrapper?.IntKeys?[0] == 3) return true;
         // Null when no cached source row has this IdCausale. Every helper below then returns
         // null, so no detail request is sent for it.
         var causaleDue = _optionManagerIdentifier.TabCausaliDue.FirstOrDefault(x => x.IdCausale == dueKeyWrapper?.IntKeys?[0]);
         // The link needs a TipoDocumentoId, and when no link exists yet it is filled from the
         // document type whose Codice is "daconfigurare". The whole post throws if that type is
         // missing from the cache.
         var tipoDocumentoPredefinito = _optionManagerIdentifier?.TipiDocumentiDto?.FirstOrDefault(x => x.Codice == "daconfigurare");

         if (tipoDocumentoPredefinito == null)
             throw new FwkException("PortingCodiceNotFound", string.Format(FwkUserMessage.PortingCodiceNotFound,"daconfigurare", "TipoDocumento"));

         // Looks the link up in the cached list, not on the server. Its CausaleDocumentoId is
         // overwritten further down before any detail uses it.
         var tipoDocumentoCausaleDocumento = _optionManagerIdentifier?.TipiDocumentiCausaliDocumentiDto?.FirstOrDefault(
        x => x.ChiaveRaccordo == string.Format(_causalePortingService.ChiaveRaccordo, causaleDue?.IdCausale));
         // A link built here stays in memory only. It is sent later, through FromDbToDtoInsert and
         // PostTipoDocumentoCausaleDocumento, and only when the server GET at the end finds no
         // link.
         if (tipoDocumentoCausaleDocumento == null)
         {
             tipoDocumentoCausaleDocumento = new TipoDocumentoCausaleDocumentoDto();
            tipoDocumentoCausaleDocumento.TipoDocumentoId = tipoDocumentoPredefinito.Id.Value;
            tipoDocumentoCausaleDocumento.ChiaveRaccordo = string.Format(_causalePortingService.ChiaveRaccordo, causaleDue?.IdCausale);
            // New links always get Peso 50 and are visible.
            tipoDocumentoCausaleDocumento.Peso = 50;
            tipoDocumentoCausaleDocumento.IsVisibile = true;
            // Codice and Descrizione each get a fresh random GUID string, so two runs never
            // produce the same values for a new link.
            tipoDocumentoCausaleDocumento.Codice = Guid.NewGuid().ToString();
            tipoDocumentoCausaleDocumento.Descrizione = Guid.NewGuid().ToString();
         }

        // Asks the server for the CausaleDocumento with this ChiaveRaccordo. Only the first item
        // of the result is used.
        var causaleDocumento = GetCausaleDocumento(causaleDue);
         // No item, or an item without an Id, counts as "not there yet" and leads to a POST.
         // Otherwise the existing record is updated with a PUT.
         if (causaleDocumento?.Items?.FirstOrDefault()?.Id == null)
         {
             var postCausaleDocumentoResult = PostCausaleDocumento(causaleDue);
             // If the POST returns no Id, CausaleDocumentoId keeps whatever value the link already
             // held. Every detail below is then sent with that value.
             if (postCausaleDocumentoResult?.Id != null)
                tipoDocumentoCausaleDocumento.CausaleDocumentoId = postCausaleDocumentoResult.Id.Value;
         }
         else
         {
             // The PUT result is not read. The id of the record found by the GET is used for the
             // link and for every detail.
             PutCausaleDocumento(causaleDocumento?.Items?.FirstOrDefault(), causaleDue, causaleDocumento.Items.FirstOrDefault().Id.Value);
            tipoDocumentoCausaleDocumento.CausaleDocumentoId = causaleDocumento.Items.FirstOrDefault().Id.Value;
         }
        var statFatturato = causaleDue?.StatFatturato ?? null;
        var statVendutoCassa = causaleDue?.StatVendutoCassa ?? null;
        var statAcquistato = causaleDue?.StatAcquistato ?? null;
        // Picks one stat to choose between two codes. If all three are 0 it takes statAcquistato
        // (0). Otherwise, if VendutoCassa or Fatturato is 0 it takes VendutoCassa, else Fatturato.
        // For example, Fatturato=-1, VendutoCassa=-1, Acquistato=0 gives -1, and Fatturato=5,
        // VendutoCassa=0 gives 0.
        var statMerceratoEsclusoInvenduto = statFatturato == 0 && statVendutoCassa == 0 && statAcquistato == 0 ? statAcquistato : statVendutoCassa == 0 || statFatturato == 0 ? statVendutoCassa : statFatturato;
        // With nullable stats a null value compares unequal to 0. So a missing row or missing
        // stats make both venduto and acquistato true.
        bool venduto = statFatturato != 0 || statVendutoCassa != 0;
        bool acquistato = statAcquistato != 0;
        // Only a chosen value of exactly -1 selects the first code; any other value, null
        // included, selects the second. If the chosen code is not in the cache the id is null and
        // no request is sent.
        var caricoDiVendita = statMerceratoEsclusoInvenduto == -1 ? _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "D04269A5-4F2A-4C45-9443-4E6238E35086")?.Id : _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "2BCFF38A-E50E-4D65-9043-C12446581216")?.Id;
        if (caricoDiVendita != null)
         {
             // Each property is posted on its own to the InsertOrUpdate endpoint with a 120 second
             // timeout. The same wrapper is passed to SendRequest as for every other detail.
             var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
                 .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = caricoDiVendita.Value});
             SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
         }
        // Selects the first code when venduto is true and the second otherwise. It is posted only
        // if the code exists in the cache.
        var caricoAccessorio = venduto ? _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "3206968D-B123-4D2A-A05A-CD894FB8A14B")?.Id : _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "0C849C34-A9E9-440C-BD25-17B2812BFAE7")?.Id;
        if (caricoAccessorio != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
                .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = caricoAccessorio.Value});
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
       // Selects the first code when statAcquistato is non-zero, null included, and the second
       // when it is 0.
       var causaleMerceLavorazione = acquistato ? _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "21a6aff0-8d29-4fe6-a745-e811bcd10fdc")?.Id : _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "8c441853-7e76-4849-a452-e1407f116b6a")?.Id;
        if (causaleMerceLavorazione != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleMerceLavorazione.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }

        // GetTipoMovimento throws for any value other than "N", "S" or "C". That stops the post
        // after the causale and the earlier details have already been sent.
        var tipoMovimento = GetTipoMovimento(causaleDue);
        if (tipoMovimento != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = tipoMovimento.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // Only the property id decides whether this detail is sent. The cloud id of the secondary
        // causale may be null and is then sent as null in TipoDocumentoCausaleDocumentoId.
        var causaleMovimentoSecondario = GetCausaleMovimentoSecondario(causaleDue);
        if (causaleMovimentoSecondario?.Item2 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleMovimentoSecondario.Item2.Value, TipoDocumentoCausaleDocumentoId = causaleMovimentoSecondario.Item1 });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }

        // GetCliente returns three property ids picked as a set by the Cliente flag. Each one
        // found is posted separately, and a missing one is skipped without affecting the others.
        var movimentoCliente = GetCliente(causaleDue);
        if(movimentoCliente?.Item1 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = movimentoCliente.Item1.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        if (movimentoCliente?.Item2 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = movimentoCliente.Item2.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        if (movimentoCliente?.Item3 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = movimentoCliente.Item3.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // One of two codes chosen by FlagVendita.
        var flagVendita = GetFlagVendita(causaleDue);
        if (flagVendita != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = flagVendita.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // GetMovimentoDistinta falls back to its second code whenever the first does not apply or
        // is missing.
        var movimentoDistinta = GetMovimentoDistinta(causaleDue);
        if (movimentoDistinta != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = movimentoDistinta.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }

        // Two ids chosen together by RiferimentoDDT, each posted only if present in the cache.
        var riferimentoDdt = GetRiferimentoDdt(causaleDue);
        if (riferimentoDdt?.Item1 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = riferimentoDdt.Item1.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        if (riferimentoDdt?.Item2 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = riferimentoDdt.Item2.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }

        // One of two codes chosen by the Magazzino flag.
        var proprietaMagazzino = GetMagazzino(causaleDue);
        if (proprietaMagazzino != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = proprietaMagazzino.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // Sends the fixed property plus the cloud id of the source warehouse in MagazzinoId. Only
        // the property id is checked, so MagazzinoId may be null when the source warehouse has no
        // cached IdCloud.
        var causaleMagazzino = GetIdMagazzinoPartenza(causaleDue);
        if (causaleMagazzino?.Item2 != null)
        {          
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleMagazzino.Item2.Value, MagazzinoId = causaleMagazzino.Item1 });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // Same as the departure warehouse, using IdMagazzinoDestinazione and its own property
        // code.
        var causaleMagazzinoDestinazione = GetIdMagazzinoDestinazione(causaleDue);
        if (causaleMagazzinoDestinazione?.Item2 != null) 
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleMagazzinoDestinazione.Item2.Value, MagazzinoId = causaleMagazzinoDestinazione.Item1 });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }

        // GetAggiornaCosti follows the true-code or fallback-code pattern on the nullable
        // AggiornaCosti flag.
        var aggiornaCosti = GetAggiornaCosti(causaleDue);
        if (aggiornaCosti != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = aggiornaCosti.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // This variable holds the property chosen by GetCausalePrincipale from the
        // CausalePrincipale flag.
        var causaleInterna = GetCausalePrincipale(causaleDue);
        if (causaleInterna != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleInterna.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // This variable holds the property chosen by GetAggiornaPrezziAcquisto from the
        // AggiornaPrezziAcquisto flag.
        var causalePrincipale = GetAggiornaPrezziAcquisto(causaleDue);
        if (causalePrincipale != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causalePrincipale.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // Besides the fixed property id, this detail carries the source CausaleEsterna text in
        // Valore. It is sent whenever the property code exists, even if the text is null.
        var causaleEsterna = GetCausaleEsterna(causaleDue);
        if (causaleEsterna?.Item1 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleEsterna.Item1.Value, Valore = causaleEsterna.Item2});
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // Same as the external causale above, carrying CausaleEsternaTrasporto in Valore.
        var causaleEsternaTrasporto = GetCausaleEsternaTrasporto(causaleDue);
        if (causaleEsternaTrasporto?.Item1 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleEsternaTrasporto.Item1.Value, Valore = causaleEsternaTrasporto.Item2});
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // One of two codes chosen by the nullable Nascosta flag.
        var causaleNascosta = GetNascosta(causaleDue);
        if (causaleNascosta != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleNascosta.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // Built like the secondary movement: the rectification causale's cloud id goes in
        // TipoDocumentoCausaleDocumentoId, and only the property id is checked.
        var causaleRettificaValidazione = GetCausaleRettificaValidazione(causaleDue);
        if (causaleRettificaValidazione?.Item2 != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleRettificaValidazione.Item2.Value, TipoDocumentoCausaleDocumentoId = causaleRettificaValidazione.Item1});
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // One of two codes chosen by the nullable isMovimentaCodiceSN flag.
        var promptCodSN = GetIsMovimentaCodiceSN(causaleDue);
        if (promptCodSN != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = promptCodSN.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }
        // One of two codes chosen by the nullable IsCausaleDaValidare flag.
        var causaleDaValidare = GetIsCausaleDaValidare(causaleDue);
        if (causaleDaValidare != null)
        {
            var causaleDocumentoDettaglio = new RestRequest("/api/CausaliDocumentiDettagli/ChangeTracking/InsertOrUpdate", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddJsonBody(new CausaleDocumentoDettaglioDtoSave { CausaleDocumentoId = tipoDocumentoCausaleDocumento.CausaleDocumentoId, ProprietaCausaleDocumentoDettaglioId = causaleDaValidare.Value });
            SendRequest(causaleDocumentoDettaglio, dueKeyWrapper);
        }

        // Builds the save DTO from the wrapper and the in-memory link, whose CausaleDocumentoId
        // was set above.
        var tipoDocumentoCausaleDaInserire = _causalePortingService.FromDbToDtoInsert(dueKeyWrapper, tipoDocumentoCausaleDocumento);
        // Unlike the cached lookup at the start, this asks the server, so a link created by an
        // earlier run is found here.
        var getTipoDocumentoCausaleDocumento = GetTipoDocumentoCausaleDocumento(causaleDue);

        // When no link exists it is posted. When one exists the DTO built above is not sent, so an
        // existing link's own fields are left as they are.
        if (getTipoDocumentoCausaleDocumento?.Items?.FirstOrDefault()?.Id == null)
        {
            var res = PostTipoDocumentoCausaleDocumento(tipoDocumentoCausaleDaInserire);
            // A POST without an Id makes the whole post report failure. The causale and all
            // details sent above stay in place on the server.
            if(res?.Id == null) return false;
            // The new link id becomes the wrapper's IdCloud, and AggiornaIdCloudDue records it for
            // this source row.
            dueKeyWrapper.IdCloud = res.Id.Value;
            _causalePortingService.AggiornaIdCloudDue(dueKeyWrapper);
        }
        else{
            // An existing link's id is recorded the same way, so a repeated run leaves IdCloud
            // pointing at the same link.
            dueKeyWrapper.IdCloud = getTipoDocumentoCausaleDocumento?.Items?.FirstOrDefault()?.Id.Value;
            _causalePortingService.AggiornaIdCloudDue(dueKeyWrapper);
        }
        return true;
        }

        /// <summary>
        /// Returns null only for a null row. Otherwise it returns a tuple of three property ids
        /// from the cache, chosen by the Cliente flag, and any of them is null when its code is not
        /// cached.
        /// </summary>
        private Tuple<long?, long?, long?> GetCliente(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            var isCliente = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "8ac3af89-c1cf-4a06-aa9d-9599920603e4")?.Id; 
            var genera1Clie = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "e01ae062-4d4e-41b7-b92e-087fef6c2668")?.Id; 
            var genera2Forn = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "0f7fb9ef-6368-4083-846b-cdc66be59f87")?.Id; 
            // The three ids are replaced as a group, so the tuple never mixes codes from both
            // sets.
            if (!causaleDue.Cliente) 
            {
                isCliente = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "a6faf3ca-d16f-4588-b761-847ebee2ccd9")?.Id; 
                genera1Clie = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "de647000-c1fa-4b5c-80f8-63e9f3765c5c")?.Id; 
                genera2Forn = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "b05a8089-4bc2-45b6-b1ff-a278c713efed")?.Id;
            };
            return new Tuple<long?, long?, long?>(isCliente, genera1Clie, genera2Forn);
        }

        /// <summary>
        /// Returns two ids chosen together by RiferimentoDDT, with the same replace-as-a-group rule
        /// as GetCliente.
        /// </summary>
        private Tuple<long?, long?> GetRiferimentoDdt(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            var riferimento = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "b9a303e7-07df-46e6-88a2-65edc0160457")?.Id; 
            var ddt = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "43d067be-9fef-473a-9c82-9a3d2881dc0a")?.Id; 
            if (!causaleDue.RiferimentoDDT)
            {
                riferimento = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "df412344-0e3c-4955-bbfd-5755ea6df8ac")?.Id; 
                ddt = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "824bacbb-29b0-47e1-bf65-77b4cdcf1667")?.Id;
            }
        return new Tuple<long?, long?>(riferimento, ddt);
        }

        /// <summary>
        /// Maps TipoMovimento to one property id. Matching is exact and case-sensitive, so "n" is
        /// not recognised.
        /// </summary>
        private long? GetTipoMovimento(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            switch (causaleDue.TipoMovimento)
            {
                case "N":
                    {
                        var tipoMovimento = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "E8AECB77-BFBB-44C5-B54F-8B3C6207EEE0")?.Id;  
                        // Breaking out of the switch leads to the final return null, so a known
                        // type whose code is not cached yields null instead of an exception.
                        if (tipoMovimento == null) break;
                        return tipoMovimento;
                    }
                case "S":
                    {

                        var tipoMovimento = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "A537AC6A-F7D1-4212-8B8D-31BF518FBC54")?.Id; 
                        if (tipoMovimento == null) break;
                        return tipoMovimento;
                    }
                case "C":
                    {
                        var tipoMovimento = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "22126E77-B2D4-4A8E-9688-DAEC4C2B811F")?.Id; 
                        if (tipoMovimento == null) break;
                        return tipoMovimento;
                    }
                // Any other value, null included, reaches default and throws with the unrecognised
                // value in the message.
                default:
                    throw new FwkException("NotRecognizedTipoMovimento", $"Il TipoMovimento {causaleDue.TipoMovimento} non è stato riconosciuto.");
            }
            return null;
        }

        /// <summary>
        /// Magazzino is a plain bool here, so there is no null case. Each branch returns its code's
        /// id, or null when the code is not cached.
        /// </summary>
        private long? GetMagazzino(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.Magazzino)
            {
        var movimentoMagazzino = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "b274d3bf-c95c-48b2-a0c6-a9f4911bb593")?.Id;
                if (movimentoMagazzino != null)
                    return movimentoMagazzino;
            }
            else
            {      
                var magazzino = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "1b331b93-eb0d-4875-a9b7-6f4207cc34d8")?.Id;
                if (magazzino != null)
                    return magazzino;
            }
            return null;
        }

        /// <summary>
        /// Item1 is the IdCloud of the cached source row whose Causale equals
        /// CausaleMovimentoSecondario, or null when none matches. Item2 is the fixed property id.
        /// </summary>
        private Tuple<long?, long?> GetCausaleMovimentoSecondario(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            var causaleDocumento = _optionManagerIdentifier.TabCausaliDue.FirstOrDefault(x => x.Causale == causaleDue.CausaleMovimentoSecondario)?.IdCloud; 
            var causaleMovimento = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "415a0571-ac0c-45d5-a34a-470c5a764fea")?.Id; 
            return new Tuple<long?, long?>(causaleDocumento, causaleMovimento);

        }

        /// <summary>
        /// Same two-branch pattern as GetMagazzino, driven by FlagVendita.
        /// </summary>
        private long? GetFlagVendita(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.FlagVendita)
            {
                var flagVendita = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "02c9b5fb-0d20-4d4a-961a-c69476d72d06")?.Id;  
                if (flagVendita != null)
                    return flagVendita;
            }
            else
            {              
                var flagVendita = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "20c5d6fb-4078-4924-84f4-4cdb79433dee")?.Id; 
                if (flagVendita != null)
                    return flagVendita;
            }
            return null;
        }

        /// <summary>
        /// A true MovimentaDistinta tries the first code. False, null, or a missing first code all
        /// fall through to the second code, which is returned when cached.
        /// </summary>
        private long? GetMovimentoDistinta(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.MovimentaDistinta.HasValue && causaleDue.MovimentaDistinta.Value)
            {
                var movimento = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "ed179dc4-a63a-43fd-9d04-8c41d58e40af")?.Id;
                if (movimento != null)
                    return movimento;
            }

            var nonMovimenta = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "566af634-0cb8-46a4-949a-0736b78a7ce8")?.Id;
            if (nonMovimenta != null) return nonMovimenta;

            return null;
        }

        /// <summary>
        /// Item1 maps the source IdMagazzinoPartenza to its cloud id through the cached warehouse
        /// list, or null when not found. Item2 is the fixed property id.
        /// </summary>
        private Tuple<long?, long?> GetIdMagazzinoPartenza(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            var magazzinoSorgente = _optionManagerIdentifier.TabMagazziniDue.FirstOrDefault(x => x.IdMagazzino == causaleDue.IdMagazzinoPartenza)?.IdCloud; 
            var proprietaMagazzinoSorgente = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "1bc4f837-ca89-49a7-b917-9658a43eb527")?.Id; 
            return new Tuple<long?, long?>(magazzinoSorgente, proprietaMagazzinoSorgente);
        }

        /// <summary>
        /// Same mapping as the departure warehouse, for IdMagazzinoDestinazione.
        /// </summary>
        private Tuple<long?, long?> GetIdMagazzinoDestinazione(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            var magazzinoDestinazione = _optionManagerIdentifier.TabMagazziniDue.FirstOrDefault(x => x.IdMagazzino == causaleDue.IdMagazzinoDestinazione)?.IdCloud; 
            var proprietaMagazzinoDestinazione = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "2edd2b6a-1d57-4561-982a-c3197f0cce01")?.Id; 
            return new Tuple<long?, long?>(magazzinoDestinazione, proprietaMagazzinoDestinazione);
        }

        /// <summary>
        /// True-code or fallback-code pattern: only an AggiornaCosti value of true tries the first
        /// code, and anything else returns the second code when cached.
        /// </summary>
        private long? GetAggiornaCosti(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.AggiornaCosti.HasValue && causaleDue.AggiornaCosti.Value)
            {
                var aggiornaCosti = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "28c9c37d-8525-4a22-96af-9422f73a0adb")?.Id;
                if (aggiornaCosti != null) return aggiornaCosti;
            }

            var nonAggiornaCosti = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "4e3c04f7-743f-4a19-8b05-f8f64d39e8d9")?.Id;
            if (nonAggiornaCosti != null) return nonAggiornaCosti;

            return null;
        }
        /// <summary>
        /// Same pattern for the nullable isPredefinita flag.
        /// </summary>
        private long? GetIsPredefinita(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.isPredefinita.HasValue && causaleDue.isPredefinita.Value)
            {
                var isPredefinita = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "47f1a26d-87a0-4150-9c43-89f1de49fca6")?.Id;
                if (isPredefinita != null) return isPredefinita;
            }

            var notIsPredefinita = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "1b30f286-d7ea-4c89-b100-4d5934c0fd8f")?.Id;
            if (notIsPredefinita != null) return notIsPredefinita;

            return null;
        }

        /// <summary>
        /// Same pattern for CausalePrincipale.
        /// </summary>
        private long? GetCausalePrincipale(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.CausalePrincipale.HasValue && causaleDue.CausalePrincipale.Value)
            {
                var isPrincipale = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "6b945d5d-be71-44d1-9c54-f850ac4b4962")?.Id;
                if (isPrincipale != null) return isPrincipale;
            }

            var notPrincipale = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "93481ef2-015b-4659-ac84-f7dc3a060821")?.Id;
            if (notPrincipale != null) return notPrincipale;

            return null;
        }

        /// <summary>
        /// Same pattern for AggiornaPrezziAcquisto.
        /// </summary>
        private long? GetAggiornaPrezziAcquisto(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.AggiornaPrezziAcquisto.HasValue && causaleDue.AggiornaPrezziAcquisto.Value)
            {
                var aggiornaPrezzi = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "2dab724f-ee7c-4c93-b983-55107518f711")?.Id;
                if (aggiornaPrezzi != null) return aggiornaPrezzi;
            }

            var notAggiornaPrezzi = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "5f6131e0-6f92-4fb9-b664-5e4fd857faaa")?.Id;
            if (notAggiornaPrezzi != null) return notAggiornaPrezzi;

            return null;
        }

        /// <summary>
        /// Pairs the fixed property id with the raw CausaleEsterna text, which is passed through
        /// unchanged as the detail's Valore.
        /// </summary>
        private Tuple<long?, string> GetCausaleEsterna(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            return new Tuple<long?, string>(_optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "df1abbff-8022-4ca1-a059-b76c0c9ace81")?.Id, causaleDue.CausaleEsterna);
        }

        /// <summary>
        /// Same pairing for CausaleEsternaTrasporto.
        /// </summary>
        private Tuple<long?, string> GetCausaleEsternaTrasporto(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            return new Tuple<long?, string>(_optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "4db3689b-c6dc-45d5-b320-254eecf4ba2d")?.Id, causaleDue.CausaleEsternaTrasporto);
        }

        /// <summary>
        /// Same true-code or fallback-code pattern for Nascosta.
        /// </summary>
        private long? GetNascosta(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.Nascosta.HasValue && causaleDue.Nascosta.Value)
            {
                var Nascosta = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "3284333b-3441-4e17-b84c-393b4af6d96e")?.Id;
                if (Nascosta != null) return Nascosta;
            }

            var notNascosta = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "282842a6-de7b-4763-8c43-1cbfa9b86beb")?.Id;
            if (notNascosta != null) return notNascosta;

            return null;
        }

        /// <summary>
        /// Same lookup as GetCausaleMovimentoSecondario, keyed on CausaleRettificaValidazione and
        /// using its own property code.
        /// </summary>
        private Tuple<long?, long?> GetCausaleRettificaValidazione(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            var causaleDocumento = _optionManagerIdentifier.TabCausaliDue.FirstOrDefault(x => x.Causale == causaleDue.CausaleRettificaValidazione)?.IdCloud;
            var causaleMovimento = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "b3771e28-d294-418c-b488-d796fef6cecd")?.Id;
            return new Tuple<long?, long?>(causaleDocumento, causaleMovimento);
        }

        /// <summary>
        /// Same pattern for isMovimentaCodiceSN.
        /// </summary>
        private long? GetIsMovimentaCodiceSN(tabCausali causaleDue) 
        {
            if (causaleDue == null) return null;
            if (causaleDue.isMovimentaCodiceSN.HasValue && causaleDue.isMovimentaCodiceSN.Value)
            {
                var codiceSN = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "d9aecb4d-6d27-4fcb-beaf-18917717fa08")?.Id;
                if (codiceSN != null) return codiceSN;
            }

            var notCodiceSN = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "e60aa5cf-e334-41c5-ae99-7d42f8c52b91")?.Id;
            if (notCodiceSN != null) return notCodiceSN;

            return null;
        }

        /// <summary>
        /// Same pattern for IsCausaleDaValidare.
        /// </summary>
        private long? GetIsCausaleDaValidare(tabCausali causaleDue)
        {
            if (causaleDue == null) return null;
            if (causaleDue.IsCausaleDaValidare.HasValue && causaleDue.IsCausaleDaValidare.Value)
            {
                var CausaleDaValidare = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "6b96488d-3de9-4dfe-9604-a4f19fd5076d")?.Id;
                if (CausaleDaValidare != null) return CausaleDaValidare;
            }

            var notCausaleDaValidare = _optionManagerIdentifier.ProprietaCausaliDocumentiDettagliDto.FirstOrDefault(x => x.Codice == "6141c7b6-6809-4d56-bc9f-b12f4ea23c3f")?.Id;
            if (notCausaleDaValidare != null) return notCausaleDaValidare;

            return null;
        }



        /// <summary>
        /// Creating and updating share one path, because ExecutePost decides between POST and PUT
        /// itself from the ChiaveRaccordo lookups.
        /// </summary>
        public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
        {
            return ExecutePost(dueKeyWrapper);
        }

        /// <summary>
        /// Reads the first int key directly, so a null wrapper, a null IntKeys or an empty array
        /// throws here. Both deletes match on the ChiaveRaccordo built from that id, not on cloud
        /// ids.
        /// </summary>
        public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
        {
            var id = dueKeyWrapper.IntKeys[0];
            // Deletes the CausaleDocumento first and then the link, each with its own request.
            var restRequest = new RestRequest("/api/CausaliDocumenti", Method.DELETE, DataFormat.Json) {Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default}
                .AddParameter("chiaveRaccordo", string.Format(_causalePortingService.ChiaveRaccordo,id), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);

            restRequest = new RestRequest("/api/TipiDocumentiCausaliDocumenti", Method.DELETE, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
                .AddParameter("chiaveRaccordo", string.Format(_causalePortingService.ChiaveRaccordo, id), ParameterType.QueryString);
            SendRequest(restRequest, dueKeyWrapper);
        }

        /// <summary>
        /// Returns the changed rows for change tracking and null for a full run or any other
        /// porting type.
        /// </summary>
        public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
        {           

            switch (cloudPortingType)
            {   
                case CloudPortingType.ChangeTracking:
                    // Each changed row is ported with its IdCausale as the only int key.
                    // ChangeTrackingTotaleModificheEntita records how many rows were found before
                    // processing starts.
                    var postPortingData = ChangeTrackingPortingService.GetChangededTable<TabCausaliChangeTracking>(tabellaDue);
                    ChangeTrackingTotaleModificheEntita = postPortingData.Count;
                    foreach (var newData in postPortingData) ExecuteAction(tabellaDue, newData, new DueKeyWrapper{IntKeys = new []{newData.IdCausale}});
                    return postPortingData;
                case CloudPortingType.AllTables:
                    var tabCausaliPortingService = new TabCausaliPortingService(_optionManagerIdentifier);
                    // Uses the query configured for this table in AllTables_PortingTables. Every
                    // id is ported as an update ("U"), so a full run goes through the same
                    // create-or-update path as ExecutePut.
                    foreach(var id in tabCausaliPortingService.GetAllId(_optionManagerIdentifier?.TableConfig?.AllTables_PortingTables?.FirstOrDefault(x => x.TabellaDUE == tabellaDue)?.Query))
                         ExecuteAction(tabellaDue, new BaseChangeTracking {SYS_CHANGE_OPERATION = "U"}, id);
                    break;
            }
            return null;
        }

        /// <summary>
        /// Returns only the first page of up to 100 details for the given causale, filtered on
        /// CausaleDocumentoId.
        /// </summary>
        private QueryResultDto<CausaleDocumentoDettaglioDto> GetCausaleDocumentoDettaglio(long causaleDocumentoId)
        {
            var restRequest = new RestRequest("/api/CausaliDocumentiDettagli", Method.GET, DataFormat.Json)
            { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddOrUpdateParameter("$filter", $"CausaleDocumentoId EqualTo ('{causaleDocumentoId}')", ParameterType.QueryString)
            .AddOrUpdateParameter("$page", 1, ParameterType.QueryString)
            .AddOrUpdateParameter("$pagesize", 100, ParameterType.QueryString);
            return SendRequestForQueryResult<CausaleDocumentoDettaglioDto>(restRequest);
        }

        /// <summary>
        /// Filters on the ChiaveRaccordo built from the source IdCausale, with the value placed
        /// inside quotes in the $filter text.
        /// </summary>
        private QueryResultDto<CausaleDocumentoDto> GetCausaleDocumento(tabCausali causaleDue)
        {
            var restRequest = new RestRequest("/api/CausaliDocumenti", Method.GET, DataFormat.Json) {Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default}
                .AddOrUpdateParameter("$filter", $"ChiaveRaccordo equalto ('{string.Format(_causalePortingService.ChiaveRaccordo, causaleDue?.IdCausale)}')", ParameterType.QueryString);
            return SendRequestForQueryResult<CausaleDocumentoDto>(restRequest);
        }

        /// <summary>
        /// Codice comes from the source Causale and Descrizione from TipoCausale. Every causale
        /// created here gets the MovimentoMagazzino template type.
        /// </summary>
        private CausaleDocumentoDto PostCausaleDocumento(tabCausali causaleDue)
        {
            var restRequest = new RestRequest("/api/CausaliDocumenti", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
            .AddBody(new CausaleDocumentoDtoSave
            {
                Codice = causaleDue?.Causale,
                Descrizione = causaleDue?.TipoCausale,
                ChiaveRaccordo = string.Format(_causalePortingService.ChiaveRaccordo, causaleDue?.IdCausale),
                TemplateDocumentoType = TemplateDocumentoType.MovimentoMagazzino
            });
            return SendRequest<CausaleDocumentoDto>(restRequest, null);
        }

        /// <summary>
        /// Maps the server's current DTO to a save DTO with AutoMapper, so fields this code does
        /// not set keep their server values. The id travels as a query-string parameter.
        /// </summary>
        private CausaleDocumentoDto PutCausaleDocumento(CausaleDocumentoDto causaleDocumentoDto, tabCausali causaleDue, long id)
        {
            var causaleDtoSave = Mapper.Map<CausaleDocumentoDto, CausaleDocumentoDtoSave>(causaleDocumentoDto);
            var restRequest = new RestRequest("/api/CausaliDocumenti", Method.PUT, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
                .AddParameter("id", id, ParameterType.QueryString);
            // Codice and Descrizione are replaced only when the source values are non-null.
            // Otherwise the server values are kept.
            causaleDtoSave.Codice = causaleDue?.Causale ?? causaleDtoSave.Codice;
            causaleDtoSave.Descrizione = causaleDue?.TipoCausale ?? causaleDtoSave.Descrizione;
            restRequest.AddJsonBody(causaleDtoSave);
            return SendRequest<CausaleDocumentoDto>(restRequest, null);
        }

        /// <summary>
        /// Posts the save DTO built by FromDbToDtoInsert and returns the created link, whose Id
        /// becomes the wrapper's IdCloud.
        /// </summary>
        private TipoDocumentoCausaleDocumentoDto PostTipoDocumentoCausaleDocumento(TipoDocumentoCausaleDocumentoDtoSave causaleDtoSave)
        {
            var restRequest = new RestRequest("/api/TipiDocumentiCausaliDocumenti", Method.POST, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
                .AddJsonBody(causaleDtoSave);
            return SendRequest<TipoDocumentoCausaleDocumentoDto>(restRequest, null);
        }

        /// <summary>
        /// Server-side lookup of the link by ChiaveRaccordo, using the same filter form as
        /// GetCausaleDocumento.
        /// </summary>
        private QueryResultDto<TipoDocumentoCausaleDocumentoDto> GetTipoDocumentoCausaleDocumento(tabCausali causaleDue)
        {
            var restRequest = new RestRequest("/api/TipiDocumentiCausaliDocumenti", Method.GET, DataFormat.Json) { Timeout = 120000, JsonSerializer = NewtonsoftJsonSerializer.Default }
                .AddOrUpdateParameter("$filter", $"ChiaveRaccordo equalto ('{string.Format(_causalePortingService.ChiaveRaccordo, causaleDue?.IdCausale)}')", ParameterType.QueryString);
            return SendRequestForQueryResult<TipoDocumentoCausaleDocumentoDto>(restRequest);
        }
    }
}
