/*
 * Wraps the REST API of one resource for a download porting pass, typed by its read DTO and its
 * save DTO. Reads go over HTTP or, when mass download is on in configuration, come from a list of
 * DTOs handed to the constructor. Key updates either go out at once with a PUT or, in mass
 * download mode, are queued in the shared OptionManagerIdentifier and sent later by
 * InviaChiaviRaccordoAccodate. ExecutePorting hands a changed row to the download service and then
 * stores that row's change version per table in the same shared object.
 */
using AutoMapper;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using RestSharp.Serializers;
using RestSharp;
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.ChangeTracking;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Porting.Init;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Core.Dto;
using System.Data;

namespace VelroVel.Cloud.Porting.RestClient.Base
{
    public partial class PortingDownloadRestService<TEntityDto, TEntityDtoSave> : BasePortingRestService
        where TEntityDto : Core.Dto.Base.BaseAziendaEntityDto
        where TEntityDtoSave : BaseEntityDtoSave
    {
        readonly BaseDownloadPortingService<TEntityDto> _baseDownloadPortingService;
        readonly string _apiName;
        /// <summary>
        /// Preloaded DTOs used as the lookup source in mass download mode. This may be null, and
        /// then every cached lookup in ExecuteGet and ExecuteGetWithQuery returns null.
        /// </summary>
        List<TEntityDto> _entityDtos { get; set; }
        bool _isAbilitaDownloadMassivo { get; set; }
        bool _isAbilitaSimulazioneDownloadMassivo { get; set; }
        string _tEntityDtoName { get; set; }

        /// <summary>
        /// Leaves the download service and the DTO list null, so ExecutePorting passes a null
        /// service and cached lookups find nothing.
        /// </summary>
        public PortingDownloadRestService(OptionManagerIdentifier optionManagerIdentifier, string apiName) : base(optionManagerIdentifier)
        {
            _apiName = apiName;
            _isAbilitaDownloadMassivo = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaDownloadMassivo ?? false;
            // If the configuration chain is missing, simulation defaults to on here, so
            // ExecutePorting returns at once. The other constructor defaults it to off.
            _isAbilitaSimulazioneDownloadMassivo = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaSimulazioneDownloadMassivo ?? true;
            _tEntityDtoName = typeof(TEntityDto).Name;
        }

        public PortingDownloadRestService(OptionManagerIdentifier optionManagerIdentifier, string apiName, BaseDownloadPortingService<TEntityDto> baseDownloadPortingService, List<TEntityDto> entityDtos = null)
            : base(optionManagerIdentifier)
        {
            _baseDownloadPortingService = baseDownloadPortingService;
            _apiName = apiName;
            _entityDtos = entityDtos;
            _isAbilitaDownloadMassivo = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaDownloadMassivo ?? false;
            _isAbilitaSimulazioneDownloadMassivo = _optionManagerIdentifier?.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaSimulazioneDownloadMassivo ?? false;
            _tEntityDtoName = typeof(TEntityDto).Name;
        }

        #region immagini

        public string GetImmagine(long immagineId)
        {
            // Requests an image by id from the Immagini endpoint with a two-minute timeout (120000
            // ms) and returns whatever SendSimpleRequestForImage returns.
            var request = new RestRequest($"/api/Immagini/Downloads?id={immagineId}",
                                          Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            string base64 = null;

            if (request != null)
            {
                base64 = SendSimpleRequestForImage(request);
            }

            return base64;
        }
        #endregion

        #region METODI COMUNI EXECUTEX

        //METODO CHE SI OCCUPA DI INTERROGARE IL CLIENTE...
        public TEntityDto ExecuteGet(ChangeTrackingChangedTableObject changeTrackingChangedTableObject, string apiName = null)
        {
            // Id2, when present, replaces Id as the key. A row with Id 5 and Id2 12 is requested
            // as /api/{_apiName}/12 and looked up in the cache as 12.
            long id = changeTrackingChangedTableObject.Id;

            if (changeTrackingChangedTableObject.Id2 != null)
            {
                id = changeTrackingChangedTableObject.Id2.Value;
            }

            var request = new RestRequest($"/api/{_apiName}/{id}",
                                          Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };
            // A non-empty apiName replaces only the HTTP route. The mass download branch below
            // ignores it and still searches _entityDtos.
            if (!string.IsNullOrEmpty(apiName))
            {
                request = new RestRequest($"/api/{apiName}/{id}",
                                          Method.GET)
                {
                    RequestFormat = DataFormat.Json,
                    Timeout = 120000,
                    JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
                };
            }

            // In mass download mode no request is sent. A miss is logged, added to
            // EntitiesNotFoundObjects when that list exists, and returned as null.
            if (_isAbilitaDownloadMassivo)
            {
                var entityDto = _entityDtos?.FirstOrDefault(x => x.Id == id);

                if (entityDto != null)
                {
                    WriteDoubleLogInfo($"Trovata entità {_tEntityDtoName} con id {id}.");
                }
                else
                {
                    WriteDoubleLogInfo($"Nessuna entità {_tEntityDtoName} trovata con id {id}.");
                    _optionManagerIdentifier?.EntitiesNotFoundObjects?.Add(new EntityNotFoundObject { NomeEntita = _tEntityDtoName, IdEntita = id });
                }

                return entityDto;
            }
            else
            {
                return SendSimpleRequest<TEntityDto>(request);
            }
        }

        /// <summary>
        /// The cache path runs only when mass download is on and queryCache is given. In that case
        /// query is used only in the log line, and page and pagesize are ignored. Otherwise the
        /// server is asked for one page, 20 rows by default, and the items of the paged result are
        /// returned, or null if the result or its items are null.
        /// </summary>
        public List<TEntityDto> ExecuteGetWithQuery(string query = null, Func<TEntityDto, bool> queryCache = null, int page = 1, int pagesize = 20)
        {
            if (_isAbilitaDownloadMassivo && queryCache != null)
            {
                var entityDtos = _entityDtos?.Where(queryCache).ToList();

                WriteDoubleLogInfo($"Trovate {entityDtos?.Count} entità {_tEntityDtoName} con query {query}");

                return entityDtos;
            }

            var request = new RestRequest($"/api/{_apiName}",
                                          Method.GET)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            if (!string.IsNullOrEmpty(query))
            {
                request.AddOrUpdateParameter("$filter", query, ParameterType.QueryString);
            }

            request.AddOrUpdateParameter("$pagesize", pagesize, ParameterType.QueryString);
            request.AddOrUpdateParameter("$page", page, ParameterType.QueryString);
            request.AddOrUpdateParameter("$isNonEseguireFillFields", true, ParameterType.QueryString);

            return SendRequestForQueryResult<TEntityDto>(request, null)?.Items?.ToList();
        }

        //METODO CHE SI OCCUPA DI INTERROGARE IL CLIENTE...
        public TEntityDto ExecutePut(long id, TEntityDtoSave entityDtoSave)
        {
            // Always sends a PUT with the save DTO as the JSON body, even in mass download mode.
            // AggiornaChiaveRaccordoOnline is what decides whether it gets called.
            var request = new RestRequest($"/api/{_apiName}/{id}",
                                          Method.PUT)
            {
                RequestFormat = DataFormat.Json,
                Timeout = 120000,
                JsonSerializer = VelroVel.Cloud.Porting.Services.Base.Rest.NewtonsoftJsonSerializer.Default
            };

            request.AddJsonBody(entityDtoSave);

            return SendSimpleRequest<TEntityDto>(request);
        }
        #endregion

        #region METODI DI UTILIITA

        public void ExecutePorting(ChangeTrackingChangedTableObject changeTrackingChangedTableObject)
        {
            // Simulation skips both the action and the version bookkeeping, so no last processed
            // version moves.
            if (_isAbilitaSimulazioneDownloadMassivo)
            {
                WriteDoubleLogInfo("Simulazione download massivo attivo, non faccio porting");
                return;
            }

            ExecuteAction(changeTrackingChangedTableObject, _baseDownloadPortingService);

            WriteDoubleLogInfo($"ChangeTrackingDownloadEntitaLastProcessedVersions: {changeTrackingChangedTableObject.TabellaZefiro} - {changeTrackingChangedTableObject.SYS_CHANGE_VERSION}. Aggiorno _optionManagerIdentifier.ChangeTrackingDownloadLastProcessedVersion.");

            // The version is stored only after ExecuteAction returns, so an exception leaves the
            // table's previous version in place. Each call overwrites the stored value: versions
            // 40 then 42 for one table leave 42.
            if (_optionManagerIdentifier.ChangeTrackingDownloadEntitaLastProcessedVersions.ContainsKey(changeTrackingChangedTableObject.TabellaZefiro))
            {
                _optionManagerIdentifier.ChangeTrackingDownloadEntitaLastProcessedVersions[changeTrackingChangedTableObject.TabellaZefiro] = changeTrackingChangedTableObject.SYS_CHANGE_VERSION;
            }
            else
            {
                _optionManagerIdentifier.ChangeTrackingDownloadEntitaLastProcessedVersions.Add(changeTrackingChangedTableObject.TabellaZefiro, changeTrackingChangedTableObject.SYS_CHANGE_VERSION);
            }
        }

        public void AggiornaChiaveRaccordoOnline(long id, TEntityDto entityDto, string chiaveRaccordo, bool isAggiornaChiaveRaccordoNotTracking = true)
        {
            // The caller's DTO is changed in place before mapping, in both modes.
            entityDto.ChiaveRaccordo = chiaveRaccordo;

            var entityDtoSave = AutoMapper.Mapper.Map<TEntityDto, TEntityDtoSave>(entityDto);

            entityDtoSave.IsAggiornaChiaveRaccordoNotTracking = isAggiornaChiaveRaccordoNotTracking;

            // The update is queued together with ApiName so that InviaChiaviRaccordoAccodate can
            // pick it out. The isAggiornaChiaveRaccordoNotTracking value is not queued, and the
            // later send always uses true.
            if (_isAbilitaDownloadMassivo)
            {
                _optionManagerIdentifier.AggiornaChiaveRaccordoObjects.Add(new AggiornaChiaveRaccordoObject { Id = id, ChiaveRaccordo = entityDtoSave.ChiaveRaccordo, EntityName = _tEntityDtoName, ApiName = _apiName });
            }
            else
            {
                ExecutePut(id, entityDtoSave);
            }
        }

        /// <summary>
        /// Alla fine del download massivo invia le chiavi di raccordo che AggiornaChiaveRaccordoOnline ha accodato per
        /// le entità di questo servizio, come le invia una a una fuori dal download massivo.
        /// </summary>
        public void InviaChiaviRaccordoAccodate()
        {
            // Queued entries are only read, not removed, so a second call sends them again.
            foreach (var aggiornaChiaveRaccordoObject in _optionManagerIdentifier.AggiornaChiaveRaccordoObjects.Where(x => x.ApiName == _apiName))
            {
                // First throws when a queued id is not in _entityDtos, which ends the loop and
                // leaves the remaining entries unsent.
                var entityDto = _entityDtos.First(x => x.Id == aggiornaChiaveRaccordoObject.Id);
                entityDto.ChiaveRaccordo = aggiornaChiaveRaccordoObject.ChiaveRaccordo;
                var entityDtoSave = AutoMapper.Mapper.Map<TEntityDto, TEntityDtoSave>(entityDto);
                entityDtoSave.IsAggiornaChiaveRaccordoNotTracking = true;
                ExecutePut(aggiornaChiaveRaccordoObject.Id, entityDtoSave);
            }
        }
        #endregion
    }
}
