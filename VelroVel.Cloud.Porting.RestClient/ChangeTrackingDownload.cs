/*
 * Downloads the changes recorded in the cloud since the last saved version and applies the retail
 * article ones through the porting services. `Execute` reads the stored and current versions,
 * fetches the changed rows, and runs each one in order; "articoli/retail" rows go to
 * `InsertUpdateDeleteArticoloRetail`. That method fetches the article with its category,
 * department and unit conversion, then hands them to the article porting. In bulk mode, `Execute`
 * first pages whole entity lists into the shared `OptionManagerIdentifier`. The lookups then read
 * these lists, and every cached article is queued as an insert. The shared identifier carries the
 * run's state: thread type, current version, caches, not-found entities and queued join keys.
 */
using AutoMapper;
using VelroVel.Cloud.Core;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Barcode;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglio;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglioPrezzoMassimo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglioVariantePivot;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Magazzino;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Core.Dto.Pagamenti.PagamentoModalitaIncasso;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Base.Rest;
using VelroVel.Cloud.Porting.RestClient.Base;
using System;
using System.Linq;
using System.Collections.Generic;
using VelroVel.Cloud.Porting.Services.ChangeTracking;
using Microsoft.Win32;
using System.Web;
using VelroVel.Cloud.Porting.Services.Download.Anagrafiche;
using VelroVel.Cloud.Core.Dto.ChangeTracking;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisura;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche;
using System.Data.SqlClient;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Combinazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CombinazioneDettaglio;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.OggettoGrafico;
using RestSharp.Extensions;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Immagine;
using System.Security.AccessControl;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglio;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglioVariantePivot;
using VelroVel.Cloud.Core.Dto.Anagrafiche.MenuRistorazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Categoria;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Reparto;
using VelroVel.Cloud.Core.Dto.Anagrafiche.UnitaMisuraConversione;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Porting.RestClient
{
    public class ChangeTrackingDownload : BaseOperationDownload
    {
        #region Properties Private
        /// <summary>
        /// Shared by every porting service built in this class, so the caches and lists placed on
        /// it in `Execute` are visible to all of them.
        /// </summary>
        private readonly OptionManagerIdentifier _optionManagerIdentifier;
        private readonly BootstrapPortingDownloadRestService _bootstrapPortingDownloadRestService;
        private readonly ChangeTrackingPortingService _changeTrackingPortingService;
        /// <summary>
        /// Number of rows to process, including the article rows queued in bulk mode; used only in
        /// the progress log.
        /// </summary>
        protected Int64? ChangeTrackingTotaleModifiche { get; set; }
        /// <summary>
        /// Progress counter, set to 0 only in the constructor and incremented once per processed
        /// row, so numbering continues if `Execute` runs twice on one instance.
        /// </summary>
        private Int64? ChangeTrackingAttualeModifica { get; set; }
        private bool _isAbilitaDownloadMassivo { get; set; }
        private bool _isAbilitaSimulazioneDownloadMassivo { get; set; }
        private string _downloadMassivoMode { get; set; }
        #endregion
        #region Constructors
        /// <summary>
        /// The change-tracking service gets the same identifier instance, so it saves the version
        /// that `Execute` stores on it.
        /// </summary>
        public ChangeTrackingDownload(OptionManagerIdentifier optionManagerIdentifier, BootstrapPortingDownloadRestService bootstrapPortingDownloadRestService) 
        {
            _optionManagerIdentifier = optionManagerIdentifier;
            _bootstrapPortingDownloadRestService = bootstrapPortingDownloadRestService;
            _changeTrackingPortingService = new ChangeTrackingPortingService(_optionManagerIdentifier);
            ChangeTrackingAttualeModifica = 0;
        }
        #endregion

        #region Execute
        /// <summary>
        /// Scarica le modifiche del cloud dopo l'ultima versione scaricata e passa ciascuna, nel loro ordine, al passo che
        /// gestisce la sua tabella; le tabelle senza passo sono solo registrate. Nel download massivo carica prima le
        /// entità in memoria e accoda ogni articolo come inserimento, e alla fine invia le chiavi di raccordo accodate e
        /// registra le entità non trovate. Alla fine salva la versione del cloud scaricata (non nella simulazione).
        /// </summary>
        public void Execute()
        {
            // Marks the shared identifier as a download run before any service is built from it.
            _optionManagerIdentifier.CtThreadType = FwkEnumeratori.CtThreadType.CtDown;
            // A missing configuration at any level counts as false, so bulk download and
            // simulation are off unless set explicitly.
            _isAbilitaDownloadMassivo = _optionManagerIdentifier.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaDownloadMassivo ?? false;
            _isAbilitaSimulazioneDownloadMassivo = _optionManagerIdentifier.Config?.VelroVelCloudPorting?.Configuration?.IsAbilitaSimulazioneDownloadMassivo ?? false;

            // Last cloud version already applied locally; only changes after it are requested
            // below.
            var changeTrackingDownloadLastVersion = new OptionManagerService(_optionManagerIdentifier).CHANGE_TRACKING_DOWNLOAD_LAST_VERSION.OptionValue;
            // The cloud version read here is the one saved at the end, not a value taken from the
            // changed rows.
            _optionManagerIdentifier.ChangeTrackingCurrentVersion = _bootstrapPortingDownloadRestService.GetChangeTrackingCurrentVersion();
            WriteDoubleLogInfo($"CHANGE_TRACKING_DOWNLOAD_LAST_VERSION: {changeTrackingDownloadLastVersion}, versione corrente del cloud: {_optionManagerIdentifier.ChangeTrackingCurrentVersion}.", _isAbilitaDownloadMassivo);

            var changedTables = _bootstrapPortingDownloadRestService.GetChangeTrackingChangedTables(changeTrackingDownloadLastVersion);
            if (_isAbilitaDownloadMassivo)
            {
                // The not-found and join-key lists exist only in bulk mode; outside it they are
                // left as they are, and the null-conditional adds in `ExecuteGet` do nothing when
                // they are null.
                _optionManagerIdentifier.EntitiesNotFoundObjects = new List<EntityNotFoundObject>();
                _optionManagerIdentifier.AggiornaChiaveRaccordoObjects = new List<AggiornaChiaveRaccordoObject>();
                // Related entities are loaded first and are not queued, since they are only looked
                // up while articles are processed.
                _optionManagerIdentifier.CategoriaDtos = CacheEntityCategoria("categorie/retail", changedTables, false);
                _optionManagerIdentifier.RepartoDtos = CacheEntity(new PortingDownloadRestService<RepartoDto, RepartoDtoSave>(_optionManagerIdentifier, "reparti"), "reparti", changedTables, false);
                _optionManagerIdentifier.UnitaMisuraConversioneDtos = CacheEntity(new PortingDownloadRestService<UnitaMisuraConversioneDto, UnitaMisuraConversioneDtoSave>(_optionManagerIdentifier, "unitamisuraconversioni"), "unitamisuraconversioni", changedTables, false);
                _optionManagerIdentifier.VarianteProdottoDtos = CacheEntity(new PortingDownloadRestService<VarianteProdottoDto, VarianteProdottoDtoSave>(_optionManagerIdentifier, "variantiprodotti"), "variantiprodotti", changedTables, false);
                // Articles are loaded last with processing on, so each cached article with an Id
                // is appended to `changedTables` as an insert. An article that also has a tracked
                // change then appears twice; duplicates are not removed.
                _optionManagerIdentifier.ArticoloDtos = CacheEntity(new PortingDownloadRestService<ArticoloDto, ArticoloDtoSave>(_optionManagerIdentifier, "articoli/retail"), "articoli/retail", changedTables, true);
            }

            // Counted after the bulk caching, so it includes the queued article rows. Example: 3
            // tracked changes and 500 cached articles give 503.
            ChangeTrackingTotaleModifiche = changedTables.Count;
            // Rows are applied by `Ordine`, then by cloud version. Queued rows have a null
            // `SYS_CHANGE_VERSION`, which LINQ orders before any value among rows with the same
            // `Ordine`.
            foreach (var changededTableResult in changedTables.OrderBy(x => x.Ordine).ThenBy(x => x.SYS_CHANGE_VERSION))
            {
                ChangeTrackingAttualeModifica++;
                WriteDoubleLogInfo($"PROCESSO MODIFICA {ChangeTrackingAttualeModifica} di {ChangeTrackingTotaleModifiche}: {changededTableResult.TabellaZefiro}, {changededTableResult.SYS_CHANGE_OPERATION}, Id {changededTableResult.Id}.", _isAbilitaDownloadMassivo);
                // Only "articoli/retail" has a handler; every other table name is logged and
                // skipped without error.
                switch (changededTableResult.TabellaZefiro)
                {
                    case "articoli/retail":
                        InsertUpdateDeleteArticoloRetail(_optionManagerIdentifier, changededTableResult);
                        break;
                    default:
                        WriteDoubleLogInfo($"Nessun download per la tabella {changededTableResult.TabellaZefiro}.", _isAbilitaDownloadMassivo);
                        break;
                }
            }

            if (_isAbilitaDownloadMassivo)
            {
                // Lists every entity that a cached lookup failed to find during processing.
                _optionManagerIdentifier.EntitiesNotFoundObjects.ForEach(x => WriteDoubleLogInfo($"Entità {x.NomeEntita} con id {x.IdEntita} non trovata.", _isAbilitaDownloadMassivo));
                // A service built on the cached articles sends the join keys queued in
                // `AggiornaChiaveRaccordoObjects` during processing.
                new PortingDownloadRestService<ArticoloDto, ArticoloDtoSave>(_optionManagerIdentifier, "articoli/retail", null, _optionManagerIdentifier.ArticoloDtos).InviaChiaviRaccordoAccodate();
            }

            // La simulazione non scrive nulla nel database DUE, quindi non salva neanche la versione scaricata.
            if (!_isAbilitaSimulazioneDownloadMassivo)
            {
                // Saves the version read at the start, so the next run asks only for changes after
                // it.
                _changeTrackingPortingService.SaveChangeTrackingDownloadCurrentVersion(_optionManagerIdentifier.ChangeTrackingCurrentVersion);
            }
        }
        #endregion

        /// <summary>
        /// Returns the unit pair used to look up the article's conversion: purchase, sale and stock
        /// units, in that order, with duplicates removed. Two distinct units are returned as they
        /// are, in the order they first appear. One unit is returned twice, so the ratio is 1.
        /// Three distinct units, or no units at all, give null. Example: purchase 5, sale 5, stock
        /// 7 gives [5, 7].
        /// </summary>
        private long[] GetUnitaMisuraArticolo(ArticoloDto articoloDto)
        {
            var lista = new List<long>();

            if (articoloDto.UnitaMisuraAcquistoId.HasValue)
            {
                lista.Add(articoloDto.UnitaMisuraAcquistoId.Value);
            }

            if (articoloDto.UnitaMisuraVenditaId.HasValue)
            {
                lista.Add(articoloDto.UnitaMisuraVenditaId.Value);
            }

            if (articoloDto.UnitaMisuraMagazzinoId.HasValue)
            {
                lista.Add(articoloDto.UnitaMisuraMagazzinoId.Value);
            }

            // Se non c'è nulla, esco
            if (!lista.Any())
            {
                return null;
            }

            // Rimuovo eventuali duplicati
            var arrayUnita = lista.Distinct().ToArray();

            // Three different units cannot be reduced to a single from/to pair, so no conversion
            // is looked up.
            if (arrayUnita.Length > 2)
            {
                return null;
            }

            if (arrayUnita.Length == 2)
            {
                // vuol dire che ne ho due differenti quindi mi faccio ritornare questi
                return arrayUnita;
            }

            if (arrayUnita.Length == 1)
            {
                // vuol dire che ne ho solo una quindi gliene creo due uguali cosi la distinco e il coeff per fare rapporto sarà uno
                var unitaMisuraCoeff = arrayUnita[0];
                return new List<long> { unitaMisuraCoeff, unitaMisuraCoeff }.ToArray();
            }

            return null;
        }

        /// <summary>
        /// Fetches the product variant of each combination detail in array order. It sets `Id2` on
        /// the shared change row before each lookup and leaves it on the last variant's id
        /// afterwards.
        /// </summary>
        private List<VarianteProdottoDto> GetVariantiProdotti(ChangeTrackingChangedTableObject changededTableResult, CombinazioneDettaglioDto[] arrayCombinazioneDettaglioDtos)
        {
            var listVarianti = new List<VarianteProdottoDto>();

            // Se sono 4 o più combinazioni, non le scarico neanche
            if (arrayCombinazioneDettaglioDtos.Length >= 4)
            {
                return listVarianti;
            }

            // Carico le varianti
            for (int i = 0; i < arrayCombinazioneDettaglioDtos.Length; i++)
            {
                changededTableResult.Id2 = arrayCombinazioneDettaglioDtos[i].VarianteProdottoId;
                var varianteDto = new PortingDownloadRestService<VarianteProdottoDto, VarianteProdottoDtoSave>(_optionManagerIdentifier, "variantiprodotti", null, _optionManagerIdentifier.VarianteProdottoDtos).ExecuteGet(changededTableResult);

                // Aggiungo le varianti
                listVarianti.Add(varianteDto);
            }

            return listVarianti;
        }


        /// <summary>
        /// Applies one article change. It fetches the article and, when referenced, its category
        /// and department. It looks up the conversion between the article's units, then hands all
        /// of them to the article porting service. The parameter hides the field of the same name;
        /// callers pass the field.
        /// </summary>
        private void InsertUpdateDeleteArticoloRetail(OptionManagerIdentifier _optionManagerIdentifier, ChangeTrackingChangedTableObject changededTableResult)
        {
            // `Id2` is not set here, so the article is fetched with whatever `Id2` the row arrived
            // with.
            var articoloDto = new PortingDownloadRestService<ArticoloDto, ArticoloDtoSave>(_optionManagerIdentifier, "articoli/retail", new ArticoloPortingService(_optionManagerIdentifier, "tabArticoli"), _optionManagerIdentifier?.ArticoloDtos).ExecuteGet(changededTableResult);

            // Execute get Categoria
            CategoriaDto categoriaDto = null;
            if (articoloDto.CategoriaId != null)
            {
                // The related id travels to the lookup in `Id2` of the same change row. Each
                // lookup overwrites it before its own call.
                changededTableResult.Id2 = articoloDto.CategoriaId;
                categoriaDto = new PortingDownloadRestService<CategoriaDto, CategoriaDtoSave>(_optionManagerIdentifier, "categorie/retail", new CategoriaPortingService(_optionManagerIdentifier, "tabCategorie"), _optionManagerIdentifier?.CategoriaDtos).ExecuteGet(changededTableResult);
            }

            // Execute get Reparto
            RepartoDto repartoDto = null;
            if (articoloDto.RepartoId != null)
            {
                changededTableResult.Id2 = articoloDto.RepartoId;
                repartoDto = new PortingDownloadRestService<RepartoDto, RepartoDtoSave>(_optionManagerIdentifier, "reparti", new RepartoPortingService(_optionManagerIdentifier, "TabFamiglie"), _optionManagerIdentifier?.RepartoDtos).ExecuteGet(changededTableResult);
            }

            // Cerco unità articolo
            var unitaArticolo = GetUnitaMisuraArticolo(articoloDto);

            List<UnitaMisuraConversioneDto> arrayUnitaDto = new List<UnitaMisuraConversioneDto>();
            // Null means no usable unit pair (three different units), so the list stays empty and
            // the porting receives no conversion.
            if (unitaArticolo != null)
            {
                // The same filter is given as query text and as a predicate; the predicate pairs
                // with the cached conversion list passed as the last constructor argument.
                // Example: units [5, 7] ask for the conversion from 5 to 7, first page, up to 20
                // rows.
                var query = $"UnitaMisuraDaId EqualTo ('{unitaArticolo[0]}') And UnitaMisuraAId EqualTo ('{unitaArticolo[1]}')";
                Func<UnitaMisuraConversioneDto, bool> whereUnitaMisura = x => x.UnitaMisuraDaId == unitaArticolo[0] && x.UnitaMisuraAId == unitaArticolo[1];

                arrayUnitaDto = new PortingDownloadRestService<UnitaMisuraConversioneDto, UnitaMisuraConversioneDtoSave>(_optionManagerIdentifier, "unitamisuraconversioni", null, _optionManagerIdentifier?.UnitaMisuraConversioneDtos).ExecuteGetWithQuery(query, whereUnitaMisura, 1, 20);
            }

            // Cleared so the porting call receives the article row without the related id left by
            // the lookups above.
            changededTableResult.Id2 = null;
            // Only the first matching conversion is used. When none was found, `FirstOrDefault`
            // passes null.
            new PortingDownloadRestService<ArticoloDto, ArticoloDtoSave>(_optionManagerIdentifier, "articoli/retail", new ArticoloPortingService(_optionManagerIdentifier, "tabArticoli", arrayUnitaDto?.FirstOrDefault(), categoriaDto, repartoDto), _optionManagerIdentifier?.ArticoloDtos).ExecutePorting(changededTableResult);
        }

        /// <summary>
        /// Maps an index to a format code following the scale above: 1→3, 2→4, 3→5. Any other
        /// value, including 0 or negatives, gives 6.
        /// </summary>
        private int? GetFormato(int index)
        {
            // 3 mm 4 cm 5 dm 6 m
            int? formato = null;
            switch (index)
            {
                case 1:
                    formato = 3;
                    break;
                case 2:
                    formato = 4;
                    break;
                case 3:
                    formato = 5;
                    break;

                default:
                    formato = 6;
                    break;
            }

            return formato;
        }

        /// <summary>
        /// Maps an index to a portion size: 1→0.25, 2→0.33, and any other value gives 0.5.
        /// </summary>
        private decimal? GetPorzione(int index)
        {
            decimal? formato = null;
            switch (index)
            {
                case 1:
                    formato = 0.25M;
                    break;
                case 2:
                    formato = 0.33M;
                    break;

                default:
                    formato = 0.5M;
                    break;
            }

            return formato;
        }

        /// <summary>
        /// Coefficient that converts the ingredient's first unit (purchase if set, else sale, else
        /// stock) into the given unit. It returns 0 when the ingredient has no usable unit pair.
        /// </summary>
        private decimal GetCoefficienteConversioneRicetta(long? unitaMisuraId, ArticoloDto articoloIngredienteDto)
        {
            long[] arrayUnita = GetUnitaMisuraArticolo(articoloIngredienteDto);

            if (arrayUnita == null || arrayUnita.Length == 0)
            {
                return 0;
            }

            return GetCoeffConv(arrayUnita[0], unitaMisuraId);
        }

        /// <summary>
        /// Returns 0 when either unit is missing or no conversion row exists, and 1 when both units
        /// are equal, so 0 means "no conversion" rather than an identity. Otherwise it reads
        /// `CoefficienteMoltiplicativo` of the first matching row. Example: from 5 to 7 with a row
        /// coefficient of 1000 gives 1000.
        /// </summary>
        private decimal GetCoeffConv(long? unitaMisuraDaId, long? unitaMisuraAId)
        {
            if (unitaMisuraDaId == null || unitaMisuraAId == null)
            {
                return decimal.Zero;
            }

            if (unitaMisuraDaId == unitaMisuraAId)
            {
                return decimal.One;
            }

            // Compilo la query
            var query = $"UnitaMisuraDaId EqualTo ('{unitaMisuraDaId}') And UnitaMisuraAId EqualTo ('{unitaMisuraAId}')";


            // No cached list is passed, so this lookup is built only from the query text.
            var unitaMisureDto = new PortingDownloadRestService<UnitaMisuraConversioneDto, UnitaMisuraConversioneDtoSave>(_optionManagerIdentifier, "unitamisuraconversioni").ExecuteGetWithQuery(query, null, 1, 20);


            if (unitaMisureDto.Count() <= 0)
            {
                return decimal.Zero;
            }

            return unitaMisureDto.FirstOrDefault().CoefficienteMoltiplicativo;
        }

        /// <summary>
        /// Filters an in-memory list with the given predicate and logs the query text. A null list
        /// gives a null result instead of an empty one.
        /// </summary>
        private List<TEntityDto> ExecuteGetWithQuery<TEntityDto>(List<TEntityDto> list, Func<TEntityDto, bool> where, string nomeEntita, string query) where TEntityDto : BaseAziendaEntityDto
        {
            var listDaReturn = list?.Where(where).ToList();

            WriteDoubleLogInfo($"Trovate {list?.Count} entità {nomeEntita}  con query {query}", _isAbilitaDownloadMassivo);

            return listDaReturn;
        }

        /// <summary>
        /// Finds an entity by Id in an in-memory list. When nothing matches, it logs the miss,
        /// records it for the summary logged at the end of `Execute`, and returns null (the
        /// default).
        /// </summary>
        private TEntityDto ExecuteGet<TEntityDto>(List<TEntityDto> list, long id, string nomeEntita) where TEntityDto : BaseAziendaEntityDto
        {
            TEntityDto entityDto = list?.FirstOrDefault(x => x.Id == id);

            if (entityDto != null)
            {
                WriteDoubleLogInfo($"Trovata entità {nomeEntita} con id {id}.", _isAbilitaDownloadMassivo);

                return entityDto;
            }

            WriteDoubleLogInfo($"Nessuna entità {nomeEntita} trovata con id {id}.", _isAbilitaDownloadMassivo);
            _optionManagerIdentifier?.EntitiesNotFoundObjects?.Add(new EntityNotFoundObject() { NomeEntita = nomeEntita, IdEntita = id });

            return entityDto;
        }

        /// <summary>
        /// Loads every record of an entity in pages of 10000 and optionally queues each one with an
        /// Id as an insert change for processing. Loading continues while a page comes back full.
        /// Example: 25000 records read pages 1, 2 and 3 (10000, 10000, 5000). Exactly 20000 records
        /// also read page 3, which returns 0 and stops the loop.
        /// </summary>
        private List<TEntityDto> CacheEntity<TEntityDto, TEntityDtoSave>(
            PortingDownloadRestService<TEntityDto, TEntityDtoSave> portingDownloadRestService,
            string nomeEntity,
            List<ChangeTrackingChangedTableObject> changedTables,
            bool isProcessaEntita) where TEntityDto : BaseAziendaEntityDto where TEntityDtoSave : BaseEntityDtoSave
        {
            var listEntityDto = new List<TEntityDto>();

            var page = 1;
            var size = 10000;
            while (size >= 10000)
            {
                WriteDoubleLogInfo($"----------------------- LOADING DATI ... ---------------------------------", _isAbilitaDownloadMassivo);
                WriteDoubleLogInfo("Sto scaricando le modifiche dal server... " + nomeEntity, _isAbilitaDownloadMassivo);
                var proprietà = portingDownloadRestService?.ExecuteGetWithQuery(null, null, page, 10000);

                listEntityDto.AddRange(proprietà);
                size = proprietà.Count;
                WriteDoubleLogInfo($"Caricati {size} record ...", _isAbilitaDownloadMassivo);
                page++;
            }

            // Queued rows are sorted by Id and carry no change versions. They copy the join key
            // and the deleted flag so processing can use them without refetching.
            if (isProcessaEntita)
            {
                var changedTableTabellas = listEntityDto
                                            .Where(x => x.Id.HasValue)
                                            .OrderBy(x => x.Id)
                                            .Select(x => new ChangeTrackingChangedTableObject
                                            {
                                                TabellaZefiro = nomeEntity,
                                                Id = x.Id.Value,
                                                SYS_CHANGE_OPERATION = "I",
                                                SYS_CHANGE_CREATION_VERSION = null,
                                                SYS_CHANGE_VERSION = null,
                                                ChiaveRaccordo = x.ChiaveRaccordo,
                                                IsEliminato = x.IsEliminato,
                                            })
                                            .ToList();

                // Appends to the caller's list in place; this is how the queued rows reach the
                // processing loop in `Execute`.
                changedTables?.AddRange(changedTableTabellas);
            }

            return listEntityDto;
        }

        /// <summary>
        /// Same paging and queuing as `CacheEntity`, but fixed to the retail category endpoint.
        /// Each queued row also carries the category nature as an int.
        /// </summary>
        private List<CategoriaDto> CacheEntityCategoria(
            string nomeEntity,
            List<ChangeTrackingChangedTableObject> changedTables,
            bool isProcessaEntita)
        {
            var listEntityDto = new List<CategoriaDto>();

            var page = 1;
            var size = 10000;
            while (size >= 10000)
            {
                WriteDoubleLogInfo($"----------------------- LOADING DATI ... ---------------------------------", _isAbilitaDownloadMassivo);
                WriteDoubleLogInfo("Sto scaricando le modifiche dal server... " + nomeEntity, _isAbilitaDownloadMassivo);
                var proprietà = new PortingDownloadRestService<CategoriaDto, CategoriaDtoSave>(_optionManagerIdentifier, "categorie/retail").ExecuteGetWithQuery(null, null, page, 10000);

                listEntityDto.AddRange(proprietà);
                size = proprietà.Count;
                WriteDoubleLogInfo($"Caricati {size} record ...", _isAbilitaDownloadMassivo);
                page++;
            }

            if (isProcessaEntita)
            {
                var changedTableTabellas = listEntityDto
                                            .Where(x => x.Id.HasValue)
                                            .OrderBy(x => x.Id)
                                            .Select(x => new ChangeTrackingChangedTableObject
                                            {
                                                TabellaZefiro = nomeEntity,
                                                Id = x.Id.Value,
                                                SYS_CHANGE_OPERATION = "I",
                                                SYS_CHANGE_CREATION_VERSION = null,
                                                SYS_CHANGE_VERSION = null,
                                                ChiaveRaccordo = x.ChiaveRaccordo,
                                                IsEliminato = x.IsEliminato,
                                                NaturaCategoriaType = (int)x.NaturaCategoriaType,
                                            })
                                            .ToList();

                changedTables?.AddRange(changedTableTabellas);
            }

            return listEntityDto;
        }

        /// <summary>
        /// Same paging and queuing as `CacheEntity`, but fixed to the fixed-price menu endpoint.
        /// Each queued row also carries the menu price type as an int.
        /// </summary>
        private List<MenuRistorazioneDto> CacheEntityMenuRistorazione(
            string nomeEntity,
            List<ChangeTrackingChangedTableObject> changedTables,
            bool isProcessaEntita)
        {
            var listEntityDto = new List<MenuRistorazioneDto>();

            var page = 1;
            var size = 10000;
            while (size >= 10000)
            {
                WriteDoubleLogInfo($"----------------------- LOADING DATI ... ---------------------------------", _isAbilitaDownloadMassivo);
                WriteDoubleLogInfo("Sto scaricando le modifiche dal server... " + nomeEntity, _isAbilitaDownloadMassivo);
                var proprietà = new PortingDownloadRestService<MenuRistorazioneDto, MenuRistorazioneDtoSave>(_optionManagerIdentifier, "menusristorazione/menusaprezzofisso").ExecuteGetWithQuery(null, null, page, 10000);

                listEntityDto.AddRange(proprietà);
                size = proprietà.Count;
                WriteDoubleLogInfo($"Caricati {size} record ...", _isAbilitaDownloadMassivo);
                page++;
            }

            if (isProcessaEntita)
            {
                var changedTableTabellas = listEntityDto
                                            .Where(x => x.Id.HasValue)
                                            .OrderBy(x => x.Id)
                                            .Select(x => new ChangeTrackingChangedTableObject
                                            {
                                                TabellaZefiro = nomeEntity,
                                                Id = x.Id.Value,
                                                SYS_CHANGE_OPERATION = "I",
                                                SYS_CHANGE_CREATION_VERSION = null,
                                                SYS_CHANGE_VERSION = null,
                                                ChiaveRaccordo = x.ChiaveRaccordo,
                                                IsEliminato = x.IsEliminato,
                                                MenuRistorazionePrezzoType = (int)x.MenuRistorazionePrezzoType,
                                            })
                                            .ToList();

                changedTables?.AddRange(changedTableTabellas);
            }

            return listEntityDto;
        }
    }
}
