/*
 * Uploads article rows, keyed by an integer article id, to a REST API and records the cloud ids
 * that come back. ExecutePorting chooses the rows from change tracking or from a configured
 * full-table query and passes each one to ExecuteAction with a key wrapper. ExecuteImportEntity
 * does the same for a single article. ExecutePost and ExecutePut save the article first, then push
 * its image, retail data, restaurant data and unit conversions. If the article has no variant
 * rows, they also create one default product. The two porting service fields build DTOs from the
 * database, supply the link-key format strings and write cloud ids back locally.
 */
using VelroVel.Cloud.Core.Dto.Abilitazione.Entita;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Barcode;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.RestServices.Base;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using VelroVel.Cloud.Porting.Services.Config.TableConfig;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBarcode;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelroVel.Cloud.Porting.RestServices.Upload.Anagrafiche
{
	public class TabArticoliPortingRestService : PortingUploadRestService
	{


		/// <summary>
		/// Builds the article DTOs from the database row and writes cloud ids back. Its
		/// ChiaveRaccordo format takes a single argument, the article id from IntKeys[0].
		/// </summary>
		private readonly TabArticoliPortingService _tabArticoliPortingService = null;

		/// <summary>
		/// Handles variant rows. Its ChiaveRaccordo format takes four arguments: the article id and
		/// three variant ids. In this class the last three are always GetDefaultIdVarianteDue().
		/// </summary>
		private readonly TabArticoliVariantiPortingService _tabArticoliVariantiPortingService = null;

		public TabArticoliPortingRestService(InizializzazioneService inizializzazioneServiceInstance, OptionManagerIdentifier optionManagerIdentifier)
			: base (inizializzazioneServiceInstance, optionManagerIdentifier)
		{
			_tabArticoliPortingService = new TabArticoliPortingService(optionManagerIdentifier);
			_tabArticoliVariantiPortingService = new TabArticoliVariantiPortingService(optionManagerIdentifier);
		}

		public override void ExecuteGet(DueKeyWrapper dueKeyWrapper)
		{
			throw new NotImplementedException();
		}

		public override bool ExecutePost(DueKeyWrapper dueKeyWrapper)
		{
			// One call builds both the article body and the unit conversion list. The conversion
			// list is used again at the end of the success path, so it is built once before the
			// POST.
			var articoloPortingSave = _tabArticoliPortingService?.FromDbToDtoInsertAlternative(dueKeyWrapper);
			// The timeout is in milliseconds: 120000 is two minutes. Every request in this class
			// uses the same value.
			var restRequest = new RestRequest("/api/Articoli/Retail", Method.POST)
			{
				JsonSerializer = NewtonsoftJsonSerializer.Default,
				RequestFormat = DataFormat.Json,
				Timeout = 120000
			};
			restRequest.AddJsonBody(articoloPortingSave.ArticoloDtoSave);
			var articolo = SendRequest<ArticoloDto>(restRequest, dueKeyWrapper);
			// The follow-up uploads run only when the API returns an article with an id. Otherwise
			// nothing is written back, yet the method still returns true.
			if (articolo != null && articolo.Id.HasValue)
			{
				// The new cloud id is stored on the wrapper before the write-back and child steps.
				// PortingUnitaMisuraConversione reads the article id from dueKeyWrapper.IdCloud
				// rather than from a parameter.
				dueKeyWrapper.IdCloud = articolo.Id.Value;
				_tabArticoliPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
				PortingImmagine(dueKeyWrapper, dueKeyWrapper.IdCloud);
				PortingArticoloRetail(dueKeyWrapper, dueKeyWrapper.IdCloud);
				PortingArticoloRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);
				PortingUnitaMisuraConversione(dueKeyWrapper, articoloPortingSave.UnitaMisuraConversioni);
				// A count of zero or less means the article has no variant rows. In that case one
				// default product is posted, with no combination and a link key made of the
				// article id and the default variant id three times.
				if (_tabArticoliVariantiPortingService.ArticoloPresenteInTabArticoliVariantiDue(dueKeyWrapper.IntKeys[0]) <= 0)
				{
					restRequest = new RestRequest("/api/Prodotti", Method.POST)
					{
						JsonSerializer = NewtonsoftJsonSerializer.Default,
						RequestFormat = DataFormat.Json,
						Timeout = 120000
					};
					ProdottoDtoSave body = new ProdottoDtoSave
					{
						ArticoloId = articolo.Id.Value,
						CombinazioneId = null,
						ChiaveRaccordo = string.Format(_tabArticoliVariantiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0], GetDefaultIdVarianteDue(), GetDefaultIdVarianteDue(), GetDefaultIdVarianteDue())
					};
					restRequest.AddJsonBody(body);
					ProdottoDto p = SendRequest<ProdottoDto>(restRequest, dueKeyWrapper);
					if (p != null && p.Id.HasValue)
					{
						// The local variant row uses the same four keys as the product link key.
						// For example, article 57 with default variant id d gives {57, d, d, d},
						// and the product's cloud id goes with them into InserisciRigaDue and
						// AggiornaIdCloudDue.
						DueKeyWrapper dueKeyWrapper2 = new DueKeyWrapper
						{
							IntKeys = new int[4]
							{
								dueKeyWrapper.IntKeys[0],
								GetDefaultIdVarianteDue(),
								GetDefaultIdVarianteDue(),
								GetDefaultIdVarianteDue()
							},
							IdCloud = p.Id.Value
						};
						_tabArticoliVariantiPortingService?.InserisciRigaDue(dueKeyWrapper2);
						_tabArticoliVariantiPortingService?.AggiornaIdCloudDue(dueKeyWrapper2);
					}
				}
			}
			return true;
		}

		public override bool ExecutePut(DueKeyWrapper dueKeyWrapper)
		{
			// The cloud id is resolved in order: first from the local table, then by searching the
			// API with the article link key. If both fail, the update becomes a full ExecutePost.
			long? tabArticoliIdCloud = _tabArticoliPortingService?.GetIdCloudFromChiaveTabellaDue(dueKeyWrapper);
			if (!tabArticoliIdCloud.HasValue)
			{
				tabArticoliIdCloud = RecuperaIdCloudOnline<ArticoloDto>(dueKeyWrapper, "Articoli/Retail", string.Format(_tabArticoliPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]));
				if (!tabArticoliIdCloud.HasValue)
				{
					return ExecutePost(dueKeyWrapper);
				}
				_tabArticoliPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
			}
			var restRequest = new RestRequest(string.Format("/api/Articoli/Retail/{0}", tabArticoliIdCloud), Method.GET)
			{
				JsonSerializer = NewtonsoftJsonSerializer.Default,
				RequestFormat = DataFormat.Json,
				Timeout = 120000
			};
			// The current cloud article is fetched so FromDbToDtoUpdateAlternative can lay the
			// database values over the existing remote record, not build a fresh one.
			var articolo = SendRequest<ArticoloDto>(restRequest, dueKeyWrapper);
			// A null reply is treated as the remote article being gone. The stored cloud id is
			// cleared and the method returns true without sending a PUT. A later update will then
			// find no local id and go through the online lookup.
			if (articolo == null)
			{
				_tabArticoliPortingService.AggiornaIdCloudDueToNull(dueKeyWrapper);
				return true;
			}
			var tabArticoliDto = _tabArticoliPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new ArticoloPorting
			{
				ArticoloDto = articolo
			});
			restRequest = new RestRequest(string.Format("/api/Articoli/Retail/{0}", tabArticoliIdCloud), Method.PUT)
			{
				JsonSerializer = NewtonsoftJsonSerializer.Default,
				RequestFormat = DataFormat.Json,
				Timeout = 120000
			};
			// The PUT targets the same cloud id used for the GET.
			restRequest.AddJsonBody(tabArticoliDto.ArticoloDtoSave);
			var articolo2 = SendRequest<ArticoloDto>(restRequest, dueKeyWrapper);
			// From here on the steps match ExecutePost: write back the id, push the child records,
			// and create the default product when there are no variants.
			if (articolo2 != null && articolo2.Id.HasValue)
			{
				dueKeyWrapper.IdCloud = articolo2.Id.Value;
				_tabArticoliPortingService?.AggiornaIdCloudDue(dueKeyWrapper);
				PortingImmagine(dueKeyWrapper, dueKeyWrapper.IdCloud);
				PortingArticoloRetail(dueKeyWrapper, dueKeyWrapper.IdCloud);
				PortingArticoloRistorazione(dueKeyWrapper, dueKeyWrapper.IdCloud);
				PortingUnitaMisuraConversione(dueKeyWrapper, tabArticoliDto.UnitaMisuraConversioni);
				if (_tabArticoliVariantiPortingService.ArticoloPresenteInTabArticoliVariantiDue(dueKeyWrapper.IntKeys[0]) <= 0)
				{
					restRequest = new RestRequest("/api/Prodotti", Method.POST)
					{
						JsonSerializer = NewtonsoftJsonSerializer.Default,
						RequestFormat = DataFormat.Json,
						Timeout = 120000
					};
					ProdottoDtoSave body = new ProdottoDtoSave
					{
						ArticoloId = articolo2.Id.Value,
						CombinazioneId = null,
						ChiaveRaccordo = string.Format(_tabArticoliVariantiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0], GetDefaultIdVarianteDue(), GetDefaultIdVarianteDue(), GetDefaultIdVarianteDue())
					};
					restRequest.AddJsonBody(body);
					ProdottoDto p = SendRequest<ProdottoDto>(restRequest, dueKeyWrapper);
					if (p != null && p.Id.HasValue)
					{
						DueKeyWrapper dueKeyWrapper2 = new DueKeyWrapper
						{
							IntKeys = new int[4]
							{
								dueKeyWrapper.IntKeys[0],
								GetDefaultIdVarianteDue(),
								GetDefaultIdVarianteDue(),
								GetDefaultIdVarianteDue()
							},
							IdCloud = p.Id.Value
						};
						_tabArticoliVariantiPortingService?.InserisciRigaDue(dueKeyWrapper2);
						_tabArticoliVariantiPortingService?.AggiornaIdCloudDue(dueKeyWrapper2);
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Each of the three child uploads below follows the same pattern. It looks for one
		/// existing remote record tied to the article, sends a PUT merged onto that record if
		/// found, and otherwise sends a POST built only from the database. It returns at once when
		/// no cloud article id is given.
		/// </summary>
		private void PortingImmagine(DueKeyWrapper dueKeyWrapper, long? idCloudArticolo)
		{
			if (!idCloudArticolo.HasValue)
			{
				return;
			}
			// Images are tied to an entity id, taken from the option manager entry whose Codice is
			// "Articolo". If that entry is missing, entitaDto is null and building the filter
			// throws.
			EntitaDto entitaDto = _optionManagerIdentifier.EntitaDto.FirstOrDefault((EntitaDto x) => x.Codice == "Articolo");
			RestRequest restRequest = new RestRequest("/api/Immagini", Method.GET)
			{
				JsonSerializer = NewtonsoftJsonSerializer.Default,
				RequestFormat = DataFormat.Json,
				Timeout = 120000
			};
			// For example, entity id 4 and article 900 produce: EntitaId EqualTo ('4') And
			// RecordId EqualTo ('900') And ImmagineType EqualTo ('1').
			restRequest.AddOrUpdateParameter("$filter", $"EntitaId EqualTo ('{entitaDto.Id}') And " + string.Format("RecordId EqualTo ('{0}') And ", idCloudArticolo) + "ImmagineType EqualTo ('1')", ParameterType.QueryString);
			restRequest.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
			restRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
			// Only the first match is needed, so the page size is 1. A null result or null Items
			// also yields null, which leads to the create branch.
			ImmagineDto immagineDto = SendRequestForQueryResult<ImmagineDto>(restRequest, null)?.Items?.FirstOrDefault();
			if (immagineDto != null)
			{
				var tabArticoliDto2 = _tabArticoliPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new ArticoloPorting
				{
					ImmagineDto = immagineDto
				});
				tabArticoliDto2.ArticoloRetailDtoSave.ArticoloId = idCloudArticolo.Value;
				// When EntitaId and RecordId are both zero and the type is Non_Definita, the
				// database row produced no image, so nothing is sent.
				if (tabArticoliDto2.ImmagineDtoSave.EntitaId == 0 && tabArticoliDto2.ImmagineDtoSave.RecordId == 0L && tabArticoliDto2.ImmagineDtoSave.ImmagineType == ImmagineType.Non_Definita)
				{
					return;
				}
				restRequest = new RestRequest(string.Format("/api/Immagini/{0}", immagineDto.Id), Method.PUT)
				{
					JsonSerializer = NewtonsoftJsonSerializer.Default,
					RequestFormat = DataFormat.Json,
					Timeout = 120000
				};
				restRequest.AddJsonBody(tabArticoliDto2.ImmagineDtoSave);
				SendRequest<ImmagineDto>(restRequest, dueKeyWrapper);
			}
			else
			{
				// No existing image was found, so the DTO is built from the database alone. The
				// same empty-image check guards the POST.
				var tabArticoliDto = _tabArticoliPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
				tabArticoliDto.ArticoloRetailDtoSave.ArticoloId = idCloudArticolo.Value;
				if (tabArticoliDto.ImmagineDtoSave.EntitaId == 0 && tabArticoliDto.ImmagineDtoSave.RecordId == 0L && tabArticoliDto.ImmagineDtoSave.ImmagineType == ImmagineType.Non_Definita)
				{
					return;
				}
				restRequest = new RestRequest("/api/Immagini", Method.POST)
				{
					JsonSerializer = NewtonsoftJsonSerializer.Default,
					RequestFormat = DataFormat.Json,
					Timeout = 120000
				};
				restRequest.AddJsonBody(tabArticoliDto.ImmagineDtoSave);
				SendRequest<ImmagineDto>(restRequest, dueKeyWrapper);
			}
		}

		private void PortingArticoloRistorazione(DueKeyWrapper dueKeyWrapper, long? idCloudArticolo)
		{
			// Restaurant data is uploaded only when the option manager marks the database as a
			// restaurant one.
			if (!_optionManagerIdentifier.IsRistorazioneDb || !idCloudArticolo.HasValue)
			{
				return;
			}
			RestRequest restRequest = new RestRequest("/api/ArticoliRistorazione/Ingredienti", Method.GET)
			{
				JsonSerializer = NewtonsoftJsonSerializer.Default,
				RequestFormat = DataFormat.Json,
				Timeout = 120000
			};
			// The filter matches restaurant records by the article's cloud id, for example
			// ArticoloId EqualTo ('900').
			restRequest.AddOrUpdateParameter("$filter", $"ArticoloId EqualTo ('{idCloudArticolo}')", ParameterType.QueryString);
			restRequest.AddOrUpdateParameter("$pagesize", "1", ParameterType.QueryString);
			restRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
			ArticoloRistorazioneDto articoloRistorazioneDto = SendRequestForQueryResult<ArticoloRistorazioneDto>(restRequest, null)?.Items?.FirstOrDefault();
			if (articoloRistorazioneDto != null)
			{
				var tabArticoliDto2 = _tabArticoliPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new ArticoloPorting
				{
					ArticoloRistorazioneDto = articoloRistorazioneDto
				});
				// The article id is set explicitly to the cloud id so the saved record points at
				// the remote article.
				tabArticoliDto2.ArticoloRistorazioneDtoSave.ArticoloId = idCloudArticolo.Value;
				restRequest = new RestRequest($"/api/ArticoliRistorazione/Ingredienti/{articoloRistorazioneDto.Id}", Method.PUT)
				{
					JsonSerializer = NewtonsoftJsonSerializer.Default,
					RequestFormat = DataFormat.Json,
					Timeout = 120000
				};
				restRequest.AddJsonBody(tabArticoliDto2.ArticoloRistorazioneDtoSave);
				SendRequest<ArticoloRistorazioneDto>(restRequest, dueKeyWrapper);
			}
			else
			{
				var tabArticoliDto = _tabArticoliPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
				tabArticoliDto.ArticoloRistorazioneDtoSave.ArticoloId = idCloudArticolo.Value;
				restRequest = new RestRequest("/api/ArticoliRistorazione/Ingredienti", Method.POST)
				{
					JsonSerializer = NewtonsoftJsonSerializer.Default,
					RequestFormat = DataFormat.Json,
					Timeout = 120000
				};
				restRequest.AddJsonBody(tabArticoliDto.ArticoloRistorazioneDtoSave);
				SendRequest<ArticoloRistorazioneDto>(restRequest, dueKeyWrapper);
			}
		}

		private void PortingArticoloRetail(DueKeyWrapper dueKeyWrapper, long? idCloudArticolo)
		{
			if (!idCloudArticolo.HasValue)
			{
				return;
			}
			RestRequest restRequest = new RestRequest("/api/ArticoliRetail", Method.GET)
			{
				JsonSerializer = NewtonsoftJsonSerializer.Default,
				RequestFormat = DataFormat.Json,
				Timeout = 120000
			};
			restRequest.AddOrUpdateParameter("$filter", $"ArticoloId EqualTo ('{idCloudArticolo}')", ParameterType.QueryString);
			// The page size is 20000, but only the first item returned is used to decide between
			// PUT and POST.
			restRequest.AddOrUpdateParameter("$pagesize", "20000", ParameterType.QueryString);
			restRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
			ArticoloRetailDto articoloRetailDto = SendRequestForQueryResult<ArticoloRetailDto>(restRequest, null)?.Items?.FirstOrDefault();
			if (articoloRetailDto != null)
			{
				var tabArticoliDto2 = _tabArticoliPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper, new ArticoloPorting
				{
					ArticoloRetailDto = articoloRetailDto
				});
				tabArticoliDto2.ArticoloRetailDtoSave.ArticoloId = idCloudArticolo.Value;
				restRequest = new RestRequest($"/api/ArticoliRetail/{articoloRetailDto.Id}", Method.PUT)
				{
					JsonSerializer = NewtonsoftJsonSerializer.Default,
					RequestFormat = DataFormat.Json,
					Timeout = 120000
				};
				// AddBody is used here instead of AddJsonBody. With RequestFormat set to Json,
				// RestSharp serializes the body as JSON through the configured serializer.
				restRequest.AddBody(tabArticoliDto2.ArticoloRetailDtoSave);
				SendRequest<ArticoloRetailDto>(restRequest, dueKeyWrapper);
			}
			else
			{
				var tabArticoliDto = _tabArticoliPortingService?.FromDbToDtoUpdateAlternative(dueKeyWrapper);
				tabArticoliDto.ArticoloRetailDtoSave.ArticoloId = idCloudArticolo.Value;
				restRequest = new RestRequest("/api/ArticoliRetail", Method.POST)
				{
					JsonSerializer = NewtonsoftJsonSerializer.Default,
					RequestFormat = DataFormat.Json,
					Timeout = 120000
				};
				restRequest.AddBody(tabArticoliDto.ArticoloRetailDtoSave);
				SendRequest<ArticoloRetailDto>(restRequest, dueKeyWrapper);
			}
		}

		/// <summary>
		/// For each conversion, the method looks up existing remote conversions for the same
		/// from-unit, to-unit and article. If none exist, or none is valid right now, it posts a
		/// new one. If a valid one exists, it puts back that record with only the coefficient
		/// changed. The collection must not be null, or the foreach throws.
		/// </summary>
		public void PortingUnitaMisuraConversione(DueKeyWrapper dueKeyWrapper, ICollection<UnitaMisuraConversioneDtoSave> unitaMisuraConversioniDtoSave)
		{
			List<ConversioniInseriteObject> conversioniInserite = new List<ConversioniInseriteObject>();
			foreach (UnitaMisuraConversioneDtoSave unitaMisuraConversioneDtoSave in unitaMisuraConversioniDtoSave)
			{
				// Each from/to pair is processed once per call. Entries added at the end of the
				// loop carry ArticoloId equal to dueKeyWrapper.IdCloud, so a second kg→pz entry in
				// the list is skipped.
				if (!conversioniInserite.Any((ConversioniInseriteObject x) => x.ArticoloId == dueKeyWrapper.IdCloud && x.UnitaMisuraDaId == unitaMisuraConversioneDtoSave.UnitaMisuraDaId && x.UnitaMisuraAId == unitaMisuraConversioneDtoSave.UnitaMisuraAId))
				{
					// The conversion is stamped with the article's cloud id and the link key built
					// from the article id before it is used in the filter or the POST body.
					unitaMisuraConversioneDtoSave.ArticoloId = dueKeyWrapper.IdCloud;
					unitaMisuraConversioneDtoSave.ChiaveRaccordo = string.Format(_tabArticoliPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0]);
					RestRequest restRequest = new RestRequest("/api/UnitaMisuraConversioni", Method.GET)
					{
						JsonSerializer = NewtonsoftJsonSerializer.Default,
						RequestFormat = DataFormat.Json,
						Timeout = 120000
					};
					// The filter narrows results to one unit pair on one article. Up to 200
					// matches are read so the validity check can choose among dated versions.
					restRequest.AddOrUpdateParameter("$pagesize", "200", ParameterType.QueryString);
					restRequest.AddOrUpdateParameter("$page", "1", ParameterType.QueryString);
					restRequest.AddOrUpdateParameter("$filter", string.Format("UnitaMisuraDaId EqualTo ('{0}') And UnitaMisuraAId EqualTo ('{1}') And ArticoloId EqualTo ('{2}')", unitaMisuraConversioneDtoSave.UnitaMisuraDaId, unitaMisuraConversioneDtoSave.UnitaMisuraAId, dueKeyWrapper.IdCloud), ParameterType.QueryString);
					List<UnitaMisuraConversioneDto> list = SendRequestForQueryResult<UnitaMisuraConversioneDto>(restRequest, null)?.Items?.ToList();
					if (list == null || !list.Any())
					{
						restRequest = new RestRequest("/api/UnitaMisuraConversioni", Method.POST)
						{
							JsonSerializer = NewtonsoftJsonSerializer.Default,
							RequestFormat = DataFormat.Json,
							Timeout = 120000
						};
						restRequest.AddJsonBody(unitaMisuraConversioneDtoSave);
						SendRequest<UnitaMisuraConversioneDto>(restRequest, dueKeyWrapper);
					}
					else
					{
						// The first conversion whose validity window contains the current time is
						// chosen. If every match is expired or not yet started, a new conversion
						// is posted alongside them.
						UnitaMisuraConversioneDto oldUmConv = list.Where(ValidDatetimeExpression(DateTime.Now)).FirstOrDefault();
						if (oldUmConv == null)
						{
							restRequest = new RestRequest("/api/UnitaMisuraConversioni", Method.POST)
							{
								JsonSerializer = NewtonsoftJsonSerializer.Default,
								RequestFormat = DataFormat.Json,
								Timeout = 120000
							};
							restRequest.AddJsonBody(unitaMisuraConversioneDtoSave);
							SendRequest<UnitaMisuraConversioneDto>(restRequest, dueKeyWrapper);
						}
						else
						{
							restRequest = new RestRequest("/api/UnitaMisuraConversioni", Method.PUT)
							{
								JsonSerializer = NewtonsoftJsonSerializer.Default,
								RequestFormat = DataFormat.Json,
								Timeout = 120000
							};
							// This PUT passes the record id as a query parameter rather than in
							// the path, unlike the other updates in this class.
							restRequest.AddParameter("id", oldUmConv.Id, ParameterType.QueryString);
							// The existing record is copied into a save DTO so its dates and other
							// fields are kept. Only CoefficienteMoltiplicativo is taken from the
							// database value.
							UnitaMisuraConversioneDtoSave unitaMisuraConversioneDtoSave2 = AutoMapper.Mapper.Map<UnitaMisuraConversioneDto, UnitaMisuraConversioneDtoSave>(oldUmConv);
							unitaMisuraConversioneDtoSave2.CoefficienteMoltiplicativo = unitaMisuraConversioneDtoSave.CoefficienteMoltiplicativo;
							restRequest.AddJsonBody(unitaMisuraConversioneDtoSave2);
							SendRequest<UnitaMisuraConversioneDto>(restRequest, dueKeyWrapper);
						}
					}
					// The pair is recorded after either branch, so later duplicates in the same
					// collection are skipped.
					conversioniInserite.Add(new ConversioniInseriteObject
					{
						ArticoloId = unitaMisuraConversioneDtoSave.ArticoloId,
						UnitaMisuraDaId = unitaMisuraConversioneDtoSave.UnitaMisuraDaId,
						UnitaMisuraAId = unitaMisuraConversioneDtoSave.UnitaMisuraAId
					});
				}
			}
		}

		public override void ExecuteDelete(DueKeyWrapper dueKeyWrapper)
		{
			// When IsTagliaColore() is false, the default product created in ExecutePost or
			// ExecutePut is deleted first, using the same four-part link key. The article is
			// deleted after it.
			if (!IsTagliaColore())
			{
				RestRequest restRequest = new RestRequest("/api/Prodotti", Method.DELETE)
				{
					JsonSerializer = NewtonsoftJsonSerializer.Default,
					RequestFormat = DataFormat.Json,
					Timeout = 120000
				};
				restRequest.AddParameter("chiaveRaccordo", string.Format(_tabArticoliVariantiPortingService.ChiaveRaccordo, dueKeyWrapper.IntKeys[0], GetDefaultIdVarianteDue(), GetDefaultIdVarianteDue(), GetDefaultIdVarianteDue()), ParameterType.QueryString);
				SendRequest(restRequest, dueKeyWrapper);
			}
			int iD_TABARTICOLI = dueKeyWrapper.IntKeys[0];
			RestRequest restRequest2 = new RestRequest("/api/Articoli/Retail", Method.DELETE)
			{
				JsonSerializer = NewtonsoftJsonSerializer.Default,
				RequestFormat = DataFormat.Json,
				Timeout = 120000
			};
			// Deletion is addressed by link key, not by cloud id, so it needs no stored id. For
			// example, article 57 uses ChiaveRaccordo formatted with 57.
			restRequest2.AddParameter("chiaveRaccordo", string.Format(_tabArticoliPortingService.ChiaveRaccordo, iD_TABARTICOLI), ParameterType.QueryString);
			SendRequest(restRequest2, dueKeyWrapper);
		}

		public override object ExecutePorting(string tabellaDue, CloudPortingType cloudPortingType)
		{
			// Only the ChangeTracking and AllTables porting types are handled. Any other value
			// falls through and returns null.
			switch (cloudPortingType)
			{
			case CloudPortingType.ChangeTracking:
			{
				// The changed rows are counted into ChangeTrackingTotaleModificheEntita before
				// processing. Each row is then handled with a one-key wrapper holding IdArticolo,
				// and the changed list itself is returned.
				List<TabArticoliChangeTracking> changededTable = ChangeTrackingPortingService.GetChangededTable<TabArticoliChangeTracking>(tabellaDue, CloudPortingType.ChangeTracking);
				ChangeTrackingTotaleModificheEntita = changededTable.Count;
				foreach (TabArticoliChangeTracking tabArticoliChangeTracking in changededTable)
				{
					ExecuteAction(tabellaDue, tabArticoliChangeTracking, new DueKeyWrapper
					{
						IntKeys = new int[1] { tabArticoliChangeTracking.IdArticolo }
					});
				}
				return changededTable;
			}
			case CloudPortingType.AllTables:
			{
				TabArticoliPortingService tabArticoliPortingService = new TabArticoliPortingService(_optionManagerIdentifier);
				// The query comes from the AllTables configuration entry whose TabellaDUE equals
				// tabellaDue. If no entry matches, reading Query from the null result throws.
				string queryInterrogazioneTotale = _optionManagerIdentifier?.TableConfig?.AllTables_PortingTables.FirstOrDefault((PortingTableDue x) => x.TabellaDUE == tabellaDue).Query;
				{
					foreach (DueKeyWrapper allId in tabArticoliPortingService.GetAllId(queryInterrogazioneTotale))
					{
						// A synthetic change record with operation "U" marks every id returned by
						// the query as an update. This branch returns null, not a list.
						ExecuteAction(tabellaDue, new BaseChangeTracking
						{
							SYS_CHANGE_OPERATION = "U"
						}, allId);
					}
					break;
				}
			}
			}
			return null;
		}

		/// <summary>
		/// Builds a predicate that decides whether a conversion is valid at the given time. A
		/// missing start or end date leaves that side of the window open, and both bounds are
		/// inclusive.
		/// </summary>
		private static Func<UnitaMisuraConversioneDto, bool> ValidDatetimeExpression(DateTime datetime)
		{
			return delegate(UnitaMisuraConversioneDto x)
			{
				// With both dates missing, the conversion is valid at any time.
				if (!x.DataOraInizioValidita.HasValue && !x.DataOraFineValidita.HasValue)
				{
					return true;
				}
				if (x.DataOraInizioValidita.HasValue && !x.DataOraFineValidita.HasValue && datetime >= x.DataOraInizioValidita)
				{
					return true;
				}
				if (!x.DataOraInizioValidita.HasValue && x.DataOraFineValidita.HasValue && datetime <= x.DataOraFineValidita)
				{
					return true;
				}
				// With both dates set, the time must fall between them, bounds included. A start
				// date after the end date can never match.
				if (x.DataOraInizioValidita.HasValue && x.DataOraFineValidita.HasValue && datetime >= x.DataOraInizioValidita)
				{
					return datetime <= x.DataOraFineValidita;
				}
				return false;
			};
		}

		/// <summary>
		/// Imports a single article by reading its change-tracking row from "tabArticoli" filtered
		/// on idArticolo. Only the first row is processed, and the caller's CloudPortingType is
		/// carried into the new wrapper.
		/// </summary>
		public override bool ExecuteImportEntity(DueKeyWrapper dueKeyWrapper)
		{
			int idArticolo = dueKeyWrapper.IntKeys[0];
			List<TabArticoliChangeTracking> changededTable = ChangeTrackingPortingService.GetChangededTable<TabArticoliChangeTracking>("tabArticoli", $"idArticolo = {idArticolo}");
			if (changededTable != null && changededTable.Any())
			{
				TabArticoliChangeTracking tabArticoliChangeTracking = changededTable.FirstOrDefault();
				ExecuteAction("tabArticoli", tabArticoliChangeTracking, new DueKeyWrapper
				{
					IntKeys = new int[1] { tabArticoliChangeTracking.IdArticolo },
					CloudPortingType = dueKeyWrapper.CloudPortingType
				});
			}
			// Returns true even when no change-tracking row was found and nothing was processed.
			return true;
		}
	}
}
