/*
 * Sends receipt headers from the local database to the remote REST API under /api/Ricevute and
 * keeps the local rows in step with the cloud ids that come back. ExecutePorting picks the
 * receipts to process, either change-tracked rows or every id from the configured table query, and
 * passes each one to ExecuteAction in a DueKeyWrapper whose first int key is the header id.
 * ExecutePost and ExecutePut call each other: a PUT with no stored cloud id becomes a POST, and a
 * POST that hits an existing unique index stores the returned id and then issues the PUT.
 * ExecuteImportRelatedEntity pushes a receipt together with its linked records and its changed
 * detail and payment rows. Depending on two option values, it also confirms the fidelity
 * transaction and issues or redeems coupons, recording each finished step in flags on the local
 * rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Coupon.CouponRegola;
using VelroVel.Cloud.Core.Dto.Documenti.Ricevuta;
using VelroVel.Cloud.Core.Dto.Documenti.RicevutaDettaglio;
using VelroVel.Cloud.Core.Dto.Fidelity;
using VelroVel.Cloud.Core.Exception;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using VelroVel.Cloud.Porting.Services.Upload.Documenti;
using Newtonsoft.Json;
using RestSharp;
using RestSharp.Serializers;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Core.Object.Coupon;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Documenti
{
  /// <summary>
  /// Upload service for the tabTestateRicevute table. It inherits the request, logging and
  /// change-tracking helpers from PortingUploadRestService and builds the receipt-specific payloads
  /// and follow-up calls itself.
  /// </summary>
  public class TabTestateRicevutePortingRestService :
    PortingUploadRestService
  {
    /// <summary>
    /// Reads and updates local receipt headers: builds the DTOs, returns the stored cloud id, lists
    /// the detail and payment ids of a header, and sets the IdCloud and Zefiro_ flags.
    /// </summary>
    private readonly TabTestateRicevutePortingService _tabTestateRicevutePortingService;
    /// <summary>
    /// Passed to ManageErrorsSezionale together with the receipt's Bollettario whenever the API
    /// returns an error code other than IndexUnique.
    /// </summary>
    private readonly TabBollettariPortingService _tabBollettariPortingService;
    /// <summary>
    /// Used only to turn each detail row into a RicevutaDettaglioDtoSave, whose fields decide how
    /// that row joins the fidelity and coupon payloads. The DTO itself is never sent from here.
    /// </summary>
    private readonly TabDettaglioRicevutePortingService _tabDettaglioRicevutePortingService;

    /// <summary>
    /// All three table services are built from the same optionManagerIdentifier that the base class
    /// receives, so they work on the same configuration as the base helpers.
    /// </summary>
    public TabTestateRicevutePortingRestService(
      InizializzazioneService inizializzazioneServiceInstance,
      OptionManagerIdentifier optionManagerIdentifier)
      : base(inizializzazioneServiceInstance, optionManagerIdentifier)
    {
      this._tabTestateRicevutePortingService = new TabTestateRicevutePortingService(optionManagerIdentifier);
      this._tabBollettariPortingService = new TabBollettariPortingService(optionManagerIdentifier);
      this._tabDettaglioRicevutePortingService = new TabDettaglioRicevutePortingService(optionManagerIdentifier);
    }

    public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
    {
      // The ?. means that a missing service gives a null DTO, which is handled the same way as a
      // record that no longer exists locally.
      RicevutaDtoSave recordPosting = this._tabTestateRicevutePortingService?.FromDbToDtoInsert(dueKeyWrapper);
      if (recordPosting == null)
      {
        // The message joins the "discarded change" text with the not-found text, filled with the
        // header id and the table name.
        this.WriteDoubleLogInfo(string.Format("{0} {1}", FwkUserMessage.PortingModificaScartata, string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestateRicevute")));
        // Writes IdCloud -1 against the same int keys, so the local row carries a value that is
        // not a real cloud id. The method then reports failure.
        this._tabTestateRicevutePortingService?.AggiornaIdCloudDue(new DueKeyWrapper()
        {
          IntKeys = dueKeyWrapper.IntKeys,
          IdCloud = -1L
        });
        return false;
      }
      // RestSharp timeouts are in milliseconds, so 120000 gives each request two minutes. Every
      // request in this class uses the same settings and the Newtonsoft serializer.
      RestRequest request = new RestRequest("/api/Ricevute", Method.POST)
      {
        RequestFormat = DataFormat.Json,
        Timeout = 120000,
        JsonSerializer = NewtonsoftJsonSerializer.Default
      };
      request.AddJsonBody(recordPosting);
      // The response is checked in a fixed order: first the IndexUnique code, then any other error
      // code, and last the success path with a returned id.
      VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<RicevutaDto> detailResponse = this.SendRequestForApiResponse<RicevutaDto>(request, dueKeyWrapper);
      // IndexUnique means the API already holds a receipt that clashes on a unique index. Its id
      // is adopted as this row's cloud id, and the data is then sent again through ExecutePut so
      // that the existing remote record is updated rather than duplicated.
      if (detailResponse.result_code == "IndexUnique")
      {
        if (detailResponse?.data?.Id == null)
          throw new FwkException("IdRecordDuplicatoNonPresente", FwkUserMessage.IdRecordDuplicatoNonPresente);
        dueKeyWrapper.IdCloud = detailResponse?.data?.Id ?? 0L;
        // The id must be stored before ExecutePut runs, because ExecutePut reads it back through
        // GetIdCloudFromChiaveTabellaDue and would otherwise fall back to ExecutePost again.
        this._tabTestateRicevutePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
        this.ExecutePut(dueKeyWrapper);
        return true;
      }
      if (!string.IsNullOrEmpty(detailResponse?.result_code))
      {
        // The local header is loaded only to get its Bollettario for the error handler. A missing
        // record passes a null Bollettario.
        tabTestateRicevute recordDue = this._tabTestateRicevutePortingService?.GetRecordDue(dueKeyWrapper);
        // The handler's boolean result becomes the result of the POST, so whether an error counts
        // as a failure is decided there.
        return this.ManageErrorsSezionale(detailResponse.result_code, detailResponse.error_message, recordDue?.Bollettario, this._tabBollettariPortingService);
      }
      // On success the returned cloud id is written back to the local row. A response with no
      // error code and no id still returns true but stores nothing.
      if (detailResponse?.data?.Id != null)
      {
        dueKeyWrapper.IdCloud = detailResponse.data.Id ?? 0L;
        this._tabTestateRicevutePortingService?.AggiornaIdCloudDue(dueKeyWrapper);
      }
      return true;
    }

    public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
    {
      // A null result, either because no cloud id is stored or because the service is absent,
      // turns the update into an insert through ExecutePost.
      long? nullable = this._tabTestateRicevutePortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
      if (!nullable.HasValue)
        return this.ExecutePost(dueKeyWrapper);
      // FromDbToDtoUpdate is used here rather than the insert builder, so an update may carry
      // different fields than the first POST.
      RicevutaDtoSave recordPosting = this._tabTestateRicevutePortingService.FromDbToDtoUpdate(dueKeyWrapper);
      if (recordPosting == null)
      {
        this.WriteDoubleLogInfo(FwkUserMessage.PortingModificaScartata + " " + string.Format(FwkUserMessage.PortingRecordNotFound, dueKeyWrapper.IntKeys[0], "TabTestateRicevute"));
        return false;
      }
      // The stored cloud id goes into the path, for example id 3051 gives "/api/Ricevute/3051".
      RestRequest request = new RestRequest(string.Format("/api/Ricevute/{0}", nullable), Method.PUT)
      {
        RequestFormat = DataFormat.Json,
        Timeout = 120000,
        JsonSerializer = NewtonsoftJsonSerializer.Default
      };
      request.AddJsonBody(recordPosting);
      VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<RicevutaDto> dtoApiResponse = this.SendRequestForApiResponse<RicevutaDto>(request, dueKeyWrapper);
      // An empty result_code is the only success signal checked. The response data is not read
      // after a PUT.
      if (string.IsNullOrEmpty(dtoApiResponse?.result_code))
        return true;
      // The handling is the same as for a failed POST: the Bollettario of the local header and the
      // bollettari service are passed to ManageErrorsSezionale.
      tabTestateRicevute recordDue = this._tabTestateRicevutePortingService?.GetRecordDue(dueKeyWrapper);
      return this.ManageErrorsSezionale(dtoApiResponse.result_code, dtoApiResponse.error_message, recordDue?.Bollettario, this._tabBollettariPortingService);
    }

    public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
    {
      // Only the first int key is used. The local row may already be gone, so no local record or
      // stored cloud id is read.
      int intKey = dueKeyWrapper.IntKeys[0];
      RestRequest request = new RestRequest("/api/Ricevute", Method.DELETE)
      {
        RequestFormat = DataFormat.Json,
        Timeout = 120000,
        JsonSerializer = NewtonsoftJsonSerializer.Default
      };
      // The remote record is found through a chiaveRaccordo query parameter. It is built by
      // filling the ChiaveRaccordo format string from the table service with the local header id.
      request.AddParameter("chiaveRaccordo", string.Format(this._tabTestateRicevutePortingService.ChiaveRaccordo, intKey), ParameterType.QueryString);
      // SendRequest's outcome is not inspected, and the method returns nothing to its caller.
      this.SendRequest(request, dueKeyWrapper);
    }

    public override object ExecutePorting(
      string tabellaDue,
      CloudPortingType cloudPortingType)
    {
      // Only the two change-tracking types and AllTables do any work. Any other CloudPortingType
      // falls through and returns null.
      switch (cloudPortingType)
      {
        case CloudPortingType.ChangeTracking:
        case CloudPortingType.ChangeTrackingDocumenti:
          // Fetches the changed header rows for tabellaDue. The count is stored in
          // ChangeTrackingTotaleModificheEntita before processing, so the total is known even if a
          // later row throws.
          List<TabTestataRicevuteChangeTracking> testataRicevuteChangeTrackingList = this.ChangeTrackingPortingService.GetChangededTable<TabTestataRicevuteChangeTracking>(tabellaDue, cloudPortingType);
          this.ChangeTrackingTotaleModificheEntita = testataRicevuteChangeTrackingList.Count;
          // Each tracked row is passed to ExecuteAction with its idTestata as the single int key.
          // Its change operation comes from the row itself.
          foreach (TabTestataRicevuteChangeTracking trackingListItem in testataRicevuteChangeTrackingList)
            this.ExecuteAction(tabellaDue, trackingListItem, new DueKeyWrapper()
            {
              IntKeys = new int[1]{ trackingListItem.idTestata },
              CloudPortingType = cloudPortingType
            });
          // The change-tracking list is returned to the caller. The AllTables path returns null
          // instead.
          return testataRicevuteChangeTrackingList;
        case CloudPortingType.AllTables:
          // The id query comes from the porting configuration entry for tabellaDue. If that entry
          // is missing, a null query is passed to GetAllId.
          foreach (DueKeyWrapper allId in this._tabTestateRicevutePortingService?.GetAllId(TableConfig.GetTablePortingDue(this._optionManagerIdentifier.TableConfig, tabellaDue)?.Query))
            this.ExecuteAction(tabellaDue, new BaseChangeTracking()
            {
              SYS_CHANGE_OPERATION = "U"
            }, allId);
          break;
      }
      return null;
    }

    public override bool ExecuteImportRelatedEntity(DueKeyWrapper dueKeyWrapper)
    {
      // Returns false only when the local header is missing. Every other path through the method
      // returns true, and failures inside surface as exceptions.
      tabTestateRicevute tabTestateRicevute = this._tabTestateRicevutePortingService.GetRecordDue(dueKeyWrapper);
      if (tabTestateRicevute == null)
        return false;
      // Each linked id is imported only when it has a value other than 0. For example, a null or 0
      // IdCliente is skipped, while IdCliente 42 calls the clients service with IntKeys {42} and
      // the caller's CloudPortingType.
      int? nullable = tabTestateRicevute.IdCliente;
      int num;
      if (nullable.HasValue)
      {
        nullable = tabTestateRicevute.IdCliente;
        num = 0;
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue))
        {
          new TabClientiPortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper()
          {
            IntKeys = new int[1]
            {
              tabTestateRicevute.IdCliente.Value
            },
            CloudPortingType = dueKeyWrapper.CloudPortingType
          });
        }
      }
      // The same null-or-zero rule applies to the room, table, till, creating user, pony, card and
      // order links that follow, each handled by its own porting service.
      nullable = tabTestateRicevute.IdSala;
      if (nullable.HasValue)
      {
        nullable = tabTestateRicevute.IdSala;
        num = 0;
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue))
        {
          new PIZTabSalePortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper()
          {
            IntKeys = new int[1]
            {
              tabTestateRicevute.IdSala.Value
            },
            CloudPortingType = dueKeyWrapper.CloudPortingType
          });
        }
      }
      nullable = tabTestateRicevute.IdTavolo;
      if (nullable.HasValue)
      {
        nullable = tabTestateRicevute.IdTavolo;
        num = 0;
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue))
        {
          new PIZTabTavoliPortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper()
          {
            IntKeys = new int[1]
            {
              tabTestateRicevute.IdTavolo.Value
            },
            CloudPortingType = dueKeyWrapper.CloudPortingType
          });
        }
      }
      nullable = tabTestateRicevute.Cassa;
      if (nullable.HasValue)
      {
        nullable = tabTestateRicevute.Cassa;
        num = 0;
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue))
        {
          new TabCassePortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper()
          {
            IntKeys = new int[1]{ tabTestateRicevute.Cassa.Value },
            CloudPortingType = dueKeyWrapper.CloudPortingType
          });
        }
      }
      nullable = tabTestateRicevute.IdUtenteCreazione;
      if (nullable.HasValue)
      {
        nullable = tabTestateRicevute.IdUtenteCreazione;
        num = 0;
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue))
        {
          new TabUtentiPortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper()
          {
            IntKeys = new int[1]
            {
              tabTestateRicevute.IdUtenteCreazione.Value
            },
            CloudPortingType = dueKeyWrapper.CloudPortingType
          });
        }
      }
      nullable = tabTestateRicevute.IdPony;
      if (nullable.HasValue)
      {
        nullable = tabTestateRicevute.IdPony;
        num = 0;
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue))
        {
          new PIZTabPonyPortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper()
          {
            IntKeys = new int[1]{ tabTestateRicevute.IdPony.Value },
            CloudPortingType = dueKeyWrapper.CloudPortingType
          });
        }
      }
      nullable = tabTestateRicevute.IdTessera;
      if (nullable.HasValue)
      {
        nullable = tabTestateRicevute.IdTessera;
        num = 0;
        // The fidelity card record is imported only when Fidelity_MotoreCalcoloOnline is 0. When
        // it is 1, the card is referenced by CodiceTessera in the transaction confirmation further
        // down.
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue) && OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 0)
        {
          new TabFidelityTesserePortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper()
          {
            IntKeys = new int[1]{ tabTestateRicevute.IdTessera.Value },
            CloudPortingType = dueKeyWrapper.CloudPortingType
          });
        }
      }
      nullable = tabTestateRicevute.IdComanda;
      if (nullable.HasValue)
      {
        nullable = tabTestateRicevute.IdComanda;
        num = 0;
        if (!(nullable.GetValueOrDefault() == num & nullable.HasValue))
        {
          new PIZTabMiniComandePortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier).ExecuteImportEntity(new DueKeyWrapper()
          {
            IntKeys = new int[1]
            {
              tabTestateRicevute.IdComanda.Value
            },
            CloudPortingType = dueKeyWrapper.CloudPortingType
          });
        }
      }
      // The header is sent only after all linked records above. Its PUT result is ignored, and the
      // method goes on with details, coupons and payments either way.
      this.ExecutePut(dueKeyWrapper);
      // Only details that appear in change tracking are sent. The ids are joined into an IN
      // filter, for example [12, 15, 20] gives "IdDettaglio IN (12,15,20)".
      List<int> arrayOfIdTabDettaglioRicevute = this._tabTestateRicevutePortingService.GetIdTabDettaglioRicevuteFromIdTestata(dueKeyWrapper);
      if (arrayOfIdTabDettaglioRicevute != null && arrayOfIdTabDettaglioRicevute.Any())
      {
        string stringId = string.Join(",", arrayOfIdTabDettaglioRicevute);
        List<TabDettaglioRicevuteChangeTracking> changededTable = this.ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<TabDettaglioRicevuteChangeTracking>("tabDettaglioRicevute", $"IdDettaglio IN ({stringId})");
        // The detail service is created even when no changed rows are found. Each changed row is
        // then sent through ExecuteAction with its IdDettaglio as key.
        TabDettaglioRicevutePortingRestService detailPortingRestService = new TabDettaglioRicevutePortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier);
        if (changededTable != null && changededTable.Any())
        {
          foreach (TabDettaglioRicevuteChangeTracking trackingListItem in changededTable)
            detailPortingRestService.ExecuteAction("tabDettaglioRicevute", trackingListItem, new DueKeyWrapper()
            {
              IntKeys = new int[1]
              {
                trackingListItem.IdDettaglio
              },
              CloudPortingType = dueKeyWrapper.CloudPortingType
            });
        }
      }
      // The three blocks below test different combinations of the two option values. This one runs
      // when both online engines are on and the original record still lacks either the fidelity or
      // the coupon flag.
      if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 1 && OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == 1 && (!tabTestateRicevute.Zefiro_IsTransazioneFidelityEseguita || !tabTestateRicevute.Zefiro_IsTransazioneCouponEseguita))
      {
        // The header is read again so that the flags and cloud ids reflect the PUT and the detail
        // uploads above. The steps below test these re-read flags, so a later run skips work
        // already marked as done.
        tabTestateRicevute = this._tabTestateRicevutePortingService.GetRecordDue(dueKeyWrapper);
        // An empty Valuta is replaced with "€" before the lookup. If no entry in TabValuteDue
        // matches, or the match has a null IdCloud, valutaId falls back to 1.
        if (string.IsNullOrEmpty(tabTestateRicevute.Valuta))
          tabTestateRicevute.Valuta = "€";
        long? nullable1 = this._optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == tabTestateRicevute.Valuta).Select(x => x.IdCloud).FirstOrDefault();
        long valutaId = nullable1.GetValueOrDefault(1L);
        // Collects the fidelity confirmation payload: document GUID, card code, prize article ids,
        // prize coupon rule ids and the list of non-prize rows with their totals.
        ConfermaTransazioneFidelityConRicevutaDtoSave recordZefiroFidelity = new ConfermaTransazioneFidelityConRicevutaDtoSave();
        recordZefiroFidelity.GuidDocumento = tabTestateRicevute.GuidDocumento.ToString();
        recordZefiroFidelity.CodiceTesseraFidelity = tabTestateRicevute.CodiceTessera;
        recordZefiroFidelity.ArticoliPremioIds = new List<long>();
        recordZefiroFidelity.CouponRegolePremioIds = new List<long>();
        recordZefiroFidelity.RicevutaDtoSave = new DocumentoSaldoFidelityDtoSave()
        {
          ValutaId = valutaId,
          DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>()
        };
        // Collects the spend-based coupon request for the till platform, tied to this receipt's
        // cloud id, warehouse and subject. Its Documento rows are filled by the detail loop.
        CouponEmettibiliSpesaObject couponEmettibiliObject = new CouponEmettibiliSpesaObject()
        {
          PiattaformaEmissioneCouponType = new PiattaformaEmissioneCouponType?(PiattaformaEmissioneCouponType.PuntoCassa),
          RicevutaId = tabTestateRicevute.IdCloud,
          MagazzinoId = tabTestateRicevute.IdCloudMagazzino,
          SoggettoId = tabTestateRicevute.IdCloudSoggetto,
          Documento = new DocumentoCouponObject()
          {
            ValutaId = valutaId,
            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>()
          }
        };
        // Coupons to issue are sorted into three lists: manual-rule coupons, gift-card coupons and
        // prize coupons. Each list is issued through a different call after the loop.
        List<CouponEmettibiliManualeObject> couponEmettibiliManualeObjectList = new List<CouponEmettibiliManualeObject>();
        List<CouponEmettibiliGiftCardObject> couponEmettibiliGiftCardObjectList = new List<CouponEmettibiliGiftCardObject>();
        List<CouponEmettibiliManualeObject> couponEmettibiliManualeRegolaPremioList = new List<CouponEmettibiliManualeObject>();
        arrayOfIdTabDettaglioRicevute = this._tabTestateRicevutePortingService.GetIdTabDettaglioRicevuteFromIdTestata(dueKeyWrapper);
        // Pairs a detail id with a coupon redemption, so that the burn flag can be set on that
        // detail row once the redemption succeeds.
        List<Tuple<int, CouponRiscossioneObject>> tupleList = new List<Tuple<int, CouponRiscossioneObject>>();
        if (arrayOfIdTabDettaglioRicevute != null && arrayOfIdTabDettaglioRicevute.Any())
        {
          foreach (int intKey in arrayOfIdTabDettaglioRicevute)
          {
            // Each row is routed to exactly one outcome. The outcomes are a prize coupon rule, a
            // prize article, an issued coupon rule, a coupon redemption, or an ordinary line added
            // to both documents.
            RicevutaDettaglioDtoSave recordPosting = this._tabDettaglioRicevutePortingService?.FromDbToDtoInsert(new DueKeyWrapper()
            {
              IntKeys = new int[1]{ intKey }
            });
            // A prize row with a positive CouponRegolaId becomes one prize coupon to generate, and
            // its rule id is listed in CouponRegolePremioIds. The row is not added to any document
            // total.
            if (recordPosting.IsPremioFidelity)
            {
              nullable1 = recordPosting.CouponRegolaId;
              if (nullable1.HasValue && nullable1.GetValueOrDefault() > 0L)
              {
                couponEmettibiliManualeRegolaPremioList.Add(new CouponEmettibiliManualeObject()
                {
                  CouponRegolaId = recordPosting.CouponRegolaId,
                  MagazzinoId = tabTestateRicevute.IdCloudMagazzino,
                  SoggettoId = tabTestateRicevute.IdCloudSoggetto,
                  NumeroCouponDaGenerare = 1
                });
                recordZefiroFidelity.CouponRegolePremioIds.Add(recordPosting.CouponRegolaId.Value);
                continue;
              }
              // A prize row with no coupon rule is a prize article. Its product is looked up
              // remotely so the ArticoloId can be sent, for example ProdottoId 57 gives the filter
              // "Id EqualTo ('57')".
              RestRequest request1 = new RestRequest("/api/Prodotti", Method.GET)
              {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = NewtonsoftJsonSerializer.Default
              };
              request1.AddOrUpdateParameter("$filter", string.Format("Id EqualTo ('{0}')", recordPosting.ProdottoId.Value), ParameterType.QueryString);
              ProdottoDto prodottoDto = this.SendRequestForQueryResult<ProdottoDto>(request1, dueKeyWrapper).Items.FirstOrDefault();
              // A prize product unknown to the API stops the whole run with an FwkException whose
              // code is the string "-999" and whose message carries the product id.
              if (prodottoDto == null)
              {
                int errorCode = -999;
                throw new FwkException(errorCode.ToString(), string.Format("Prodotto non trovato in Zefiro. Id: {0}", recordPosting.ProdottoId.Value));
              }
              recordZefiroFidelity.ArticoliPremioIds.Add(prodottoDto.ArticoloId);
            }
            else
            {
              if (recordPosting != null)
              {
                nullable1 = recordPosting.CouponRegolaId;
                // A non-prize row with a positive rule id is treated as a coupon sale. The rule is
                // fetched to learn its type, and the row also counts toward the fidelity total.
                if (nullable1.GetValueOrDefault() > 0L & nullable1.HasValue)
                {
                  CouponRegolaDto couponRegolaDto = this.RecuperaCouponRegola(recordPosting.CouponRegolaId.Value);
                  if (couponRegolaDto != null)
                  {
                    // Gift-card and manual rules both carry the row's barcode as the manual coupon
                    // code and ask for exactly one coupon. Any other rule type, or a rule that
                    // cannot be found, issues nothing.
                    if (couponRegolaDto.TipoCouponType == TipoCouponType.CouponGiftCard)
                    {
                      couponEmettibiliGiftCardObjectList.Add(new CouponEmettibiliGiftCardObject()
                      {
                        CouponRegolaId = recordPosting.CouponRegolaId,
                        MagazzinoId = tabTestateRicevute.IdCloudMagazzino,
                        SoggettoId = tabTestateRicevute.IdCloudSoggetto,
                        CodiceCouponManuale = recordPosting.CodiceBarcodeBuono,
                        NumeroCouponDaGenerare = 1
                      });
                    }
                    else if (couponRegolaDto.TipoCouponType == TipoCouponType.CouponManuale)
                    {
                      couponEmettibiliManualeObjectList.Add(new CouponEmettibiliManualeObject()
                      {
                        CouponRegolaId = recordPosting.CouponRegolaId,
                        MagazzinoId = tabTestateRicevute.IdCloudMagazzino,
                        SoggettoId = tabTestateRicevute.IdCloudSoggetto,
                        CodiceCouponManuale = recordPosting.CodiceBarcodeBuono,
                        NumeroCouponDaGenerare = 1
                      });
                    }
                  }
                  // Such rows enter only the fidelity document, not the coupon spend document, and
                  // the continue skips the redemption check below.
                  recordZefiroFidelity.RicevutaDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave()
                  {
                    ProdottoId = recordPosting.ProdottoId,
                    Quantita = recordPosting.Quantita,
                    TotalePrezzoRigaConScontoConImposta = recordPosting.TotalePrezzoRigaConScontoConImposta
                  });
                  continue;
                }
              }
              // A returned coupon with a barcode that has not been burned yet is queued for
              // redemption of Zefiro_ImportoCouponDaBruciare. It is left out of both documents.
              if (recordPosting.Zefiro_IsRientroCoupon && !recordPosting.Zefiro_IsBruciaturaCouponEseguita && !string.IsNullOrEmpty(recordPosting.CodiceBarcodeBuono))
              {
                tupleList.Add(new Tuple<int, CouponRiscossioneObject>(intKey, new CouponRiscossioneObject()
                {
                  CodiciCouponsConImportoDaUtilizzare = new List<CodiceCouponImportoDaUtilizzareObject>()
                  {
                    new CodiceCouponImportoDaUtilizzareObject()
                    {
                      CodiceCoupon = recordPosting.CodiceBarcodeBuono,
                      ImportoDaUtilizzare = recordPosting.Zefiro_ImportoCouponDaBruciare
                    }
                  },
                  SoggettoId = tabTestateRicevute.IdCloudSoggetto,
                  IsBruciaCoupon = true,
                  MagazzinoId = tabTestateRicevute.IdCloudMagazzino
                }));
              }
              else
              {
                // Ordinary rows feed both the fidelity total and the coupon spend document with
                // the same product, quantity and discounted taxed line total.
                recordZefiroFidelity.RicevutaDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave()
                {
                  ProdottoId = recordPosting.ProdottoId,
                  Quantita = recordPosting.Quantita,
                  TotalePrezzoRigaConScontoConImposta = recordPosting.TotalePrezzoRigaConScontoConImposta
                });
                couponEmettibiliObject.Documento.DocumentoDettagli.Add(new DocumentoDettaglioCouponObject()
                {
                  ProdottoId = recordPosting.ProdottoId,
                  Quantita = recordPosting.Quantita,
                  TotalePrezzoRigaConScontoConImposta = recordPosting.TotalePrezzoRigaConScontoConImposta
                });
              }
            }
          }
        }
        // Confirmation is sent only when a card code is present. Any error code raises an
        // FwkException, so the flag below is set only after a clean response.
        if (!string.IsNullOrEmpty(tabTestateRicevute.CodiceTessera) && !tabTestateRicevute.Zefiro_IsTransazioneFidelityEseguita)
        {
          RestRequest request2 = new RestRequest("/api/Fidelities/ConfermaTransazione/Ricevuta", Method.POST)
          {
            RequestFormat = DataFormat.Json,
            Timeout = 120000,
            JsonSerializer = NewtonsoftJsonSerializer.Default
          };
          request2.AddJsonBody(recordZefiroFidelity);
          // This overload is called without the DueKeyWrapper, unlike the receipt POST and PUT.
          VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<ConfermaTransazioneFidelityOutputObjectDto> dtoApiResponse = this.SendRequest<ConfermaTransazioneFidelityOutputObjectDto>(request2);
          if (!string.IsNullOrEmpty(dtoApiResponse.result_code))
          {
            int errorCode = -999;
            throw new FwkException(errorCode.ToString(), dtoApiResponse.error_message);
          }
          // The confirmation result is logged as JSON before the header's fidelity flag is stored.
          this.WriteDoubleLogInfo(JsonConvert.SerializeObject(dtoApiResponse.data));
          this._tabTestateRicevutePortingService.AggiornaIsTransazioneFidelityEseguitaDue(tabTestateRicevute.IdTestata, true);
        }
        // Spend coupons are issued first, then prize, manual and gift-card coupons, one call each.
        // The coupon flag is set only after all of them return, so an exception leaves it unset.
        if (!tabTestateRicevute.Zefiro_IsTransazioneCouponEseguita)
        {
          this.EmettiCouponSpesa(couponEmettibiliObject);
          if (couponEmettibiliManualeRegolaPremioList.Any<CouponEmettibiliManualeObject>())
          {
            foreach (CouponEmettibiliManualeObject emettibiliManualeObject in couponEmettibiliManualeRegolaPremioList)
              this.EmettiCouponFidelity(emettibiliManualeObject);
          }
          if (couponEmettibiliManualeObjectList.Any<CouponEmettibiliManualeObject>())
          {
            foreach (CouponEmettibiliManualeObject manualeObject in couponEmettibiliManualeObjectList)
              this.EmettiCouponManualeFidelity(manualeObject);
          }
          if (couponEmettibiliGiftCardObjectList.Any<CouponEmettibiliGiftCardObject>())
          {
            foreach (CouponEmettibiliGiftCardObject giftCardObject in couponEmettibiliGiftCardObjectList)
              this.EmettiCouponGiftCardFidelity(giftCardObject);
          }
          this._tabTestateRicevutePortingService.AggiornaIsTransazioneCouponEseguitaDue(tabTestateRicevute.IdTestata, true);
        }
        // Redemptions run whether or not coupons were issued in this pass. Each one receives the
        // same Documento object built above, and the burn flag is then set on its detail row, not
        // on the header.
        foreach (Tuple<int, CouponRiscossioneObject> tuple in tupleList)
        {
          tuple.Item2.Documento = couponEmettibiliObject.Documento;
          this.RiscossioneCoupon(tuple.Item2);
          this._tabTestateRicevutePortingService.AggiornaIsBruciaturaCouponEseguitaEseguitaDue(tuple.Item1, true);
        }
      }
      // Fidelity-only mode: the confirmation is built as in the combined block, but no coupon
      // requests are prepared or sent.
      if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 1 && OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == 0 && !tabTestateRicevute.Zefiro_IsTransazioneFidelityEseguita)
      {
        tabTestateRicevute = this._tabTestateRicevutePortingService.GetRecordDue(dueKeyWrapper);
        if (string.IsNullOrEmpty(tabTestateRicevute.Valuta))
          tabTestateRicevute.Valuta = "€";
        long? nullable1 = this._optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == tabTestateRicevute.Valuta).Select(x => x.IdCloud).FirstOrDefault();
        long valutaId = nullable1.GetValueOrDefault(1L);
        ConfermaTransazioneFidelityConRicevutaDtoSave recordZefiro = new ConfermaTransazioneFidelityConRicevutaDtoSave();
        recordZefiro.GuidDocumento = tabTestateRicevute.GuidDocumento.ToString();
        recordZefiro.CodiceTesseraFidelity = tabTestateRicevute.CodiceTessera;
        recordZefiro.ArticoliPremioIds = new List<long>();
        recordZefiro.CouponRegolePremioIds = new List<long>();
        recordZefiro.RicevutaDtoSave = new DocumentoSaldoFidelityDtoSave()
        {
          ValutaId = valutaId,
          DocumentoDettagliDtoSave = new List<DocumentoDettaglioSaldoFidelityDtoSave>()
        };
        arrayOfIdTabDettaglioRicevute = this._tabTestateRicevutePortingService.GetIdTabDettaglioRicevuteFromIdTestata(dueKeyWrapper);
        if (arrayOfIdTabDettaglioRicevute != null && arrayOfIdTabDettaglioRicevute.Any())
        {
          foreach (int intKey in arrayOfIdTabDettaglioRicevute)
          {
            RicevutaDettaglioDtoSave recordPosting = this._tabDettaglioRicevutePortingService?.FromDbToDtoInsert(new DueKeyWrapper()
            {
              IntKeys = new int[1]{ intKey }
            });
            // Prize rows with a coupon rule are skipped here, so CouponRegolePremioIds stays
            // empty. Prize rows without a rule are resolved to ArticoloId through the product
            // lookup.
            if (recordPosting.IsPremioFidelity)
            {
              nullable1 = recordPosting.CouponRegolaId;
              if (!nullable1.HasValue || nullable1.GetValueOrDefault() <= 0L)
              {
                RestRequest request = new RestRequest("/api/Prodotti", Method.GET)
                {
                  RequestFormat = DataFormat.Json,
                  Timeout = 120000,
                  JsonSerializer = NewtonsoftJsonSerializer.Default
                };
                request.AddOrUpdateParameter("$filter", string.Format("Id EqualTo ('{0}')", recordPosting.ProdottoId.Value), ParameterType.QueryString);
                ProdottoDto prodottoDto = this.SendRequestForQueryResult<ProdottoDto>(request, dueKeyWrapper).Items.FirstOrDefault();
                if (prodottoDto == null)
                {
                  int errorCode = -999;
                  throw new FwkException(errorCode.ToString(), string.Format("Prodotto non trovato in Zefiro. Id: {0}", recordPosting.ProdottoId.Value));
                }
                recordZefiro.ArticoliPremioIds.Add(prodottoDto.ArticoloId);
              }
            }
            else if (!recordPosting.Zefiro_IsRientroCoupon && string.IsNullOrEmpty(recordPosting.CodiceBarcodeBuono))
              recordZefiro.RicevutaDtoSave.DocumentoDettagliDtoSave.Add(new DocumentoDettaglioSaldoFidelityDtoSave()
              {
                ProdottoId = recordPosting.ProdottoId,
                Quantita = recordPosting.Quantita,
                TotalePrezzoRigaConScontoConImposta = recordPosting.TotalePrezzoRigaConScontoConImposta
              });
          }
        }
        // The send, error handling, logging and flag update are the same as in the combined block.
        if (!string.IsNullOrEmpty(tabTestateRicevute.CodiceTessera) && !tabTestateRicevute.Zefiro_IsTransazioneFidelityEseguita)
        {
          RestRequest request = new RestRequest("/api/Fidelities/ConfermaTransazione/Ricevuta", Method.POST)
          {
            RequestFormat = DataFormat.Json,
            Timeout = 120000,
            JsonSerializer = NewtonsoftJsonSerializer.Default
          };
          request.AddJsonBody(recordZefiro);
          VelroVel.Cloud.Core.Dto.Rest.ApiResponseDto<ConfermaTransazioneFidelityOutputObjectDto> dtoApiResponse = this.SendRequest<ConfermaTransazioneFidelityOutputObjectDto>(request);
          if (!string.IsNullOrEmpty(dtoApiResponse.result_code))
          {
            int errorCode = -999;
            throw new FwkException(errorCode.ToString(), dtoApiResponse.error_message);
          }
          this.WriteDoubleLogInfo(JsonConvert.SerializeObject(dtoApiResponse.data));
          this._tabTestateRicevutePortingService.AggiornaIsTransazioneFidelityEseguitaDue(tabTestateRicevute.IdTestata, true);
        }
      }
      // Coupon-only mode runs when the fidelity engine is off and the coupon engine is on. Prize
      // rows are ignored, and no fidelity confirmation is sent.
      if (OptionManagerService.Fidelity_MotoreCalcoloOnline.OptionValue == 0 && OptionManagerService.Coupon_MotoreCalcoloOnline.OptionValue == 1 && !tabTestateRicevute.Zefiro_IsTransazioneCouponEseguita)
      {
        tabTestateRicevute = this._tabTestateRicevutePortingService.GetRecordDue(dueKeyWrapper);
        if (string.IsNullOrEmpty(tabTestateRicevute.Valuta))
          tabTestateRicevute.Valuta = "€";
        long? nullable1 = this._optionManagerIdentifier.TabValuteDue.Where(x => x.Valuta == tabTestateRicevute.Valuta).Select(x => x.IdCloud).FirstOrDefault();
        long valutaId = nullable1.GetValueOrDefault(1L);
        CouponEmettibiliSpesaObject couponEmettibiliObject = new CouponEmettibiliSpesaObject()
        {
          PiattaformaEmissioneCouponType = new PiattaformaEmissioneCouponType?(PiattaformaEmissioneCouponType.PuntoCassa),
          RicevutaId = tabTestateRicevute.IdCloud,
          MagazzinoId = tabTestateRicevute.IdCloudMagazzino,
          SoggettoId = tabTestateRicevute.IdCloudSoggetto,
          Documento = new DocumentoCouponObject()
          {
            ValutaId = valutaId,
            DocumentoDettagli = new List<DocumentoDettaglioCouponObject>()
          }
        };
        List<CouponEmettibiliManualeObject> couponEmettibiliManualeObjectList = new List<CouponEmettibiliManualeObject>();
        List<CouponEmettibiliGiftCardObject> couponEmettibiliGiftCardObjectList = new List<CouponEmettibiliGiftCardObject>();
        List<CouponEmettibiliManualeObject> couponEmettibiliManualeRegolaPremioList = new List<CouponEmettibiliManualeObject>();
        arrayOfIdTabDettaglioRicevute = this._tabTestateRicevutePortingService.GetIdTabDettaglioRicevuteFromIdTestata(dueKeyWrapper);
        List<Tuple<int, CouponRiscossioneObject>> tupleList = new List<Tuple<int, CouponRiscossioneObject>>();
        if (arrayOfIdTabDettaglioRicevute != null && arrayOfIdTabDettaglioRicevute.Any())
        {
          foreach (int intKey in arrayOfIdTabDettaglioRicevute)
          {
            RicevutaDettaglioDtoSave recordPosting = this._tabDettaglioRicevutePortingService?.FromDbToDtoInsert(new DueKeyWrapper()
            {
              IntKeys = new int[1]{ intKey }
            });
            // Rows with a positive rule id always end at a continue, whatever the rule type or
            // whether the rule is found. This keeps them out of the spend document and out of
            // redemption.
            if (!recordPosting.IsPremioFidelity)
            {
              nullable1 = recordPosting.CouponRegolaId;
              if (nullable1.HasValue)
              {
                nullable1 = recordPosting.CouponRegolaId;
                if (nullable1.GetValueOrDefault() > 0L & nullable1.HasValue)
                {
                  nullable1 = recordPosting.CouponRegolaId;
                  CouponRegolaDto couponRegolaDto = this.RecuperaCouponRegola(nullable1.Value);
                  if (couponRegolaDto != null)
                  {
                    if (couponRegolaDto.TipoCouponType == TipoCouponType.CouponGiftCard)
                    {
                      couponEmettibiliGiftCardObjectList.Add(new CouponEmettibiliGiftCardObject()
                      {
                        CouponRegolaId = recordPosting.CouponRegolaId,
                        MagazzinoId = tabTestateRicevute.IdCloudMagazzino,
                        SoggettoId = tabTestateRicevute.IdCloudSoggetto,
                        CodiceCouponManuale = recordPosting.CodiceBarcodeBuono,
                        NumeroCouponDaGenerare = 1
                      });
                      continue;
                    }
                    else if (couponRegolaDto.TipoCouponType == TipoCouponType.CouponManuale)
                    {
                      couponEmettibiliManualeObjectList.Add(new CouponEmettibiliManualeObject()
                      {
                        CouponRegolaId = recordPosting.CouponRegolaId,
                        MagazzinoId = tabTestateRicevute.IdCloudMagazzino,
                        SoggettoId = tabTestateRicevute.IdCloudSoggetto,
                        CodiceCouponManuale = recordPosting.CodiceBarcodeBuono,
                        NumeroCouponDaGenerare = 1
                      });
                      continue;
                    }
                    else
                      continue;
                  }
                  else
                    continue;
                }
              }
              // The remaining rows are either queued for redemption or added to the coupon spend
              // document, with the same rules as in the combined block.
              if (recordPosting.Zefiro_IsRientroCoupon && !recordPosting.Zefiro_IsBruciaturaCouponEseguita && !string.IsNullOrEmpty(recordPosting.CodiceBarcodeBuono))
              {
                tupleList.Add(new Tuple<int, CouponRiscossioneObject>(intKey, new CouponRiscossioneObject()
                {
                  CodiciCouponsConImportoDaUtilizzare = new List<CodiceCouponImportoDaUtilizzareObject>()
                  {
                    new CodiceCouponImportoDaUtilizzareObject()
                    {
                      CodiceCoupon = recordPosting.CodiceBarcodeBuono,
                      ImportoDaUtilizzare = recordPosting.Zefiro_ImportoCouponDaBruciare
                    }
                  },
                  SoggettoId = tabTestateRicevute.IdCloudSoggetto,
                  IsBruciaCoupon = true,
                  MagazzinoId = tabTestateRicevute.IdCloudMagazzino
                }));
              }
              else
                couponEmettibiliObject.Documento.DocumentoDettagli.Add(new DocumentoDettaglioCouponObject()
                {
                  ProdottoId = recordPosting.ProdottoId,
                  Quantita = recordPosting.Quantita,
                  TotalePrezzoRigaConScontoConImposta = recordPosting.TotalePrezzoRigaConScontoConImposta
                });
            }
          }
        }
        // The issuing order and flag handling match the combined block.
        if (!tabTestateRicevute.Zefiro_IsTransazioneCouponEseguita)
        {
          this.EmettiCouponSpesa(couponEmettibiliObject);
          if (couponEmettibiliManualeRegolaPremioList.Any<CouponEmettibiliManualeObject>())
          {
            foreach (CouponEmettibiliManualeObject emettibiliManualeObject in couponEmettibiliManualeRegolaPremioList)
              this.EmettiCouponFidelity(emettibiliManualeObject);
          }
          if (couponEmettibiliManualeObjectList.Any<CouponEmettibiliManualeObject>())
          {
            foreach (CouponEmettibiliManualeObject manualeObject in couponEmettibiliManualeObjectList)
              this.EmettiCouponManualeFidelity(manualeObject);
          }
          if (couponEmettibiliGiftCardObjectList.Any<CouponEmettibiliGiftCardObject>())
          {
            foreach (CouponEmettibiliGiftCardObject giftCardObject in couponEmettibiliGiftCardObjectList)
              this.EmettiCouponGiftCardFidelity(giftCardObject);
          }
          this._tabTestateRicevutePortingService.AggiornaIsTransazioneCouponEseguitaDue(tabTestateRicevute.IdTestata, true);
        }
        // Redemptions reuse the spend document and set the burn flag per detail id, as in the
        // combined block.
        foreach (Tuple<int, CouponRiscossioneObject> tuple in tupleList)
        {
          tuple.Item2.Documento = couponEmettibiliObject.Documento;
          this.RiscossioneCoupon(tuple.Item2);
          this._tabTestateRicevutePortingService.AggiornaIsBruciaturaCouponEseguitaEseguitaDue(tuple.Item1, true);
        }
      }
      // Payment rows are processed last, after any coupon or fidelity work. Only rows that change
      // tracking reports are sent, using an "id IN (...)" filter built from the header's payment
      // ids.
      List<int> pagamentiRicevuteFromIdTestata = this._tabTestateRicevutePortingService.GetIdTabPagamentiRicevuteFromIdTestata(dueKeyWrapper);
      if (pagamentiRicevuteFromIdTestata != null && pagamentiRicevuteFromIdTestata.Any())
      {
        string stringId = string.Join(",", pagamentiRicevuteFromIdTestata);
        List<TabPagamentiRicevuteChangeTracking> changededTable = this.ChangeTrackingPortingService.GetChangededTableChangeTrackingDocumenti<TabPagamentiRicevuteChangeTracking>("tabPagamentiRicevute", $"id IN ({stringId})");
        if (changededTable != null && changededTable.Any())
        {
          // The payment service is created only when there are changed rows. Each row goes through
          // ExecuteAction with its Id as the single int key.
          TabPagamentiRicevutePortingRestService pagamentiRicevuteRestService = new TabPagamentiRicevutePortingRestService(this._inizializzazioneServiceInstance, this._optionManagerIdentifier);
          foreach (TabPagamentiRicevuteChangeTracking trackingListItem in changededTable)
            pagamentiRicevuteRestService.ExecuteAction("tabPagamentiRicevute", trackingListItem, new DueKeyWrapper()
            {
              IntKeys = new int[1]{ trackingListItem.Id },
              CloudPortingType = dueKeyWrapper.CloudPortingType
            });
        }
      }
      // Reaching this point returns true even if the header PUT or a related import reported
      // failure. Only exceptions break the flow.
      return true;
    }
  }
}
