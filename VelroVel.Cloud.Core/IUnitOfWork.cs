/*
 * Declares the contract for a unit of work that hands out typed repositories for Entity Framework
 * 6 entities and gives them one commit operation and one rollback operation. Callers read a
 * repository property, query or stage changes through it, and then call CommitAsync or RollBack on
 * the same instance. Many entities are reachable through two or three properties, each declared
 * with a different generic repository interface: IBaseRepository, IBaseEntityRepository or
 * IBaseEntityAziendaRepository. The declared type and the name suffix of a property are the only
 * things in this contract that tell a caller which variant it gets. The instance is disposable and
 * also exposes the underlying Database, a logger and two user-related repositories.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza;
using VelroVel.Cloud.Core.Entities.Anagrafiche.Opzione;
using VelroVel.Cloud.Core.Entities.Chiusura;
using VelroVel.Cloud.Core.Entities.CloudPorting;
using VelroVel.Cloud.Core.Entities.Coupon;
using VelroVel.Cloud.Core.Entities.DatoUlteriore;
using VelroVel.Cloud.Core.Entities.Documenti;
using VelroVel.Cloud.Core.Entities.Documenti.Fattura;
using VelroVel.Cloud.Core.Entities.Documenti.MovimentoMagazzino;
using VelroVel.Cloud.Core.Entities.Documenti.OrdineCliente;
using VelroVel.Cloud.Core.Entities.Documenti.OrdineFornitore;
using VelroVel.Cloud.Core.Entities.Documenti.Scontrino;
using VelroVel.Cloud.Core.Entities.Documenti.ScontrinoNonFiscale;
using VelroVel.Cloud.Core.Entities.Documenti.Sospeso;
using VelroVel.Cloud.Core.Entities.Due;
using VelroVel.Cloud.Core.Entities.Fidelity;
using VelroVel.Cloud.Core.Entities.Licenze;
using VelroVel.Cloud.Core.Entities.Licenze.AttivazioneSoftware;
using VelroVel.Cloud.Core.Entities.Login;
using VelroVel.Cloud.Core.Entities.MiniComanda;
using VelroVel.Cloud.Core.Entities.Notifiche;
using VelroVel.Cloud.Core.Entities.Pagamenti;
using VelroVel.Cloud.Core.Entities.Presenze;
using VelroVel.Cloud.Core.Entities.Rendiresto;
using VelroVel.Cloud.Core.Entities.Scheduler;
using VelroVel.Cloud.Core.Entities.Sherlock;
using VelroVel.Cloud.Core.Entities.Statistiche;
using VelroVel.Cloud.Core.Entities.Statistiche.DataMart.Fatto;
using VelroVel.Cloud.Core.Entities.Statistiche.Query;
using VelroVel.Cloud.Core.Logger;
using VelroVel.Cloud.Core.Repositories;
using VelroVel.Cloud.Core.Repositories.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Preconto;
using VelroVel.Cloud.Core.Entities.Documenti.Preventivo;
using VelroVel.Cloud.Core.Entities.Documenti.Ricevuta;
using System;
using System.Data.Entity;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core
{
    /// <summary>
    /// Because the interface extends IDisposable, the code that obtains an instance owns it and is
    /// expected to dispose it, for example with a using block, once its last CommitAsync or
    /// RollBack is done. Every repository property is read through that same instance.
    /// </summary>
    public interface IUnitOfWork : IDisposable
    {
        /// <summary>
        /// Sits next to the data members so that code which receives only an IUnitOfWork can still
        /// log without taking a second dependency.
        /// </summary>
        ILoggerVelroVel LoggerVelroVel { get; }
        /// <summary>
        /// Returns the Entity Framework 6 Database object, which offers raw SQL (SqlQuery,
        /// ExecuteSqlCommand) and connection and transaction members (BeginTransaction,
        /// UseTransaction). Statements issued through it do not go through any repository property
        /// of this interface, so whatever a repository adds to its own queries is not part of them.
        /// </summary>
        Database EfDatabase { get; }

        /// <summary>
        /// This is the only commit member, and it has no synchronous form. Since it returns a
        /// Task&lt;int&gt;, an exception raised while committing appears only when the task is
        /// awaited or observed. A caller that does not await it has no guarantee that the commit
        /// finished before the next call on this instance.
        /// </summary>
        Task<int> CommitAsync();
        /// <summary>
        /// Takes no arguments, so the returned string can depend only on the state of the instance
        /// itself.
        /// </summary>
        string GetDbName();
        /// <summary>
        /// The class constraint allows any reference type and rejects value types at compile time.
        /// The row version is passed as a raw byte array together with the entity. The method
        /// returns nothing, so its effect can appear only in later calls on this same instance,
        /// such as CommitAsync.
        /// </summary>
        void SetRowVersion<TEntity>(TEntity entityToUpdate, byte[] rowVersion) where TEntity : class;
        /// <summary>
        /// Synchronous and parameterless, unlike CommitAsync. Together with CommitAsync it is one
        /// of the two operations that end the work done through this instance's repositories.
        /// </summary>
        void RollBack();

        /// <summary>
        /// These two are the only repositories in the interface declared with their own non-generic
        /// interfaces. Every other repository property uses one of the three generic IBase
        /// interfaces.
        /// </summary>
        IUserCacheRepository UserCacheRepository { get; }
        ICurrentUserRepository CurrentUserRepository { get; }

        #region Entity - MultiAzienda e Non MultiAzienda

        /// <summary>
        /// The NoFiltroIsEliminato properties use IBaseRepository for four entities, and each of
        /// those entities also has other forms. For example, CausaleDocumento is exposed as
        /// CausaleDocumentoRepositoryNoFiltroIsEliminato (IBaseRepository),
        /// CausaleDocumentoRepositoryNoFiltroAzienda (IBaseEntityRepository) and
        /// CausaleDocumentoRepository (IBaseEntityAziendaRepository). The caller chooses the
        /// behaviour by choosing the property, because the interface has no switch between them.
        /// </summary>
        IBaseRepository<Azienda> AziendaRepositoryNoFiltroIsEliminato { get; }
        IBaseRepository<AziendaLegame> AziendaLegameRepositoryNoFiltroIsEliminato { get; }
        IBaseRepository<CausaleDocumentoDettaglio> CausaleDocumentoDettaglioRepositoryNoFiltroIsEliminato { get; }
        IBaseRepository<CausaleDocumento> CausaleDocumentoRepositoryNoFiltroIsEliminato { get; }

        /// <summary>
        /// From here on, the NoFiltroAzienda properties are typed IBaseEntityRepository. Most of
        /// them have an unsuffixed IBaseEntityAziendaRepository twin further down, for example
        /// ValutaRepositoryNoFiltroAzienda and ValutaRepository. Code that moves from one form to
        /// the other also changes the repository interface it compiles against.
        /// </summary>
        IBaseEntityRepository<Valuta> ValutaRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<BudgetNegozio> BudgetNegozioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<Categoria> CategoriaRepositoryNoFiltroAzienda { get; }
        /// <summary>
        /// The movement entities, including the Collegato and DettaglioCollegato rows, have
        /// IBaseEntityRepository forms here. MovimentoMagazzinoTrasporto is declared only in the
        /// IBaseEntityAziendaRepository form, further down.
        /// </summary>
        IBaseEntityRepository<MovimentoMagazzino> MovimentoMagazzinoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<MovimentoMagazzinoDettaglio> MovimentoMagazzinoDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<MovimentoMagazzinoCollegato> MovimentoMagazzinoCollegatoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<MovimentoMagazzinoDettaglioCollegato> MovimentoMagazzinoDettaglioCollegatoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<CausaleDocumento> CausaleDocumentoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<ProprietaCausaleDocumento> ProprietaCausaleDocumentoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<CausaleDocumentoProprietaValore> CausaleDocumentoProprietaValoreRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<UnitaMisuraConversioneNormalizzata> UnitaMisuraConversioneNormalizzataRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<FidelityTransazione> FidelityTransazioneRepositoryNoFiltroAzienda { get; }
        /// <summary>
        /// This name has no NoFiltroAzienda suffix, but its declared type is IBaseEntityRepository,
        /// the same as the suffixed properties around it. It has no other form in this interface.
        /// Go by the declared type, not the name.
        /// </summary>
        IBaseEntityRepository<VwFidelitySaldoNoAzienda> VwFidelitySaldoNoAziendaRepository { get; }
        IBaseEntityRepository<Utente> UtenteRepositoryNoFiltroAzienda { get; }
        /// <summary>
        /// Progressivo is available here and as ProgressivoRepository. ProgressivoGenerico and
        /// ProgressivoFatturaElettronica are declared only in the IBaseEntityAziendaRepository
        /// form.
        /// </summary>
        IBaseEntityRepository<Progressivo> ProgressivoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<UtenteAzienda> UtenteAziendaRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<UtenteGruppoAbilitativo> UtenteGruppoAbilitativoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<Lingua> LinguaRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<VelroVelCloudPortingLog> VelroVelCloudPortingLogRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<AttivazioneSoftware> AttivazioneSoftwareRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<Spooler> SpoolerRepositoryNoFiltroAzienda { get; }
        /// <summary>
        /// Spooler is one of the entities whose two forms sit next to each other. SchedulerJobLog,
        /// just below, follows the same pattern. Both properties are read from the same instance,
        /// so staging through either one leaves CommitAsync and RollBack as the operations that end
        /// the work.
        /// </summary>
        IBaseEntityAziendaRepository<Spooler> SpoolerRepository { get; }
        /// <summary>
        /// The suffix comes before "Repository" here, while its neighbours put it after. The
        /// declared type IBaseEntityRepository matches theirs, and the counterpart is
        /// OpzioneRepository.
        /// </summary>
        IBaseEntityRepository<Opzione> OpzioneNoFiltroAziendaRepository { get; }
        IBaseEntityRepository<SchedulerJobLog> SchedulerJobLogRepositoryNoFiltroAzienda { get; }
        IBaseEntityAziendaRepository<SchedulerJobLog> SchedulerJobLogRepository { get; }
        /// <summary>
        /// These two use IBaseRepository with a bare NoFiltro suffix. Their
        /// IBaseEntityAziendaRepository counterparts are GrigliaComponenteRepository and
        /// GrigliaColonnaComponenteRepository.
        /// </summary>
        IBaseRepository<GrigliaComponente> GrigliaComponenteRepositoryNoFiltro { get; }
        IBaseRepository<GrigliaColonnaComponente> GrigliaColonnaComponenteRepositoryNoFiltro { get; }
        IBaseEntityRepository<ServerDettaglio> ServerDettaglioRepositoryNoFiltroAzienda { get; }
        /// <summary>
        /// Each of these automation and history entities also has an unsuffixed
        /// IBaseEntityAziendaRepository form in the Automation block. StoricoSms and
        /// StoricoNotificaApp have only that form.
        /// </summary>
        IBaseEntityRepository<StoricoEmailAutomazione> StoricoEmailAutomazioneRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<Link> LinkRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<LinkDettaglio> LinkDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<SoggettoTag> SoggettoTagRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<StoricoEmailAutomazioneEvento> StoricoEmailAutomazioneEventoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<StoricoInvio> StoricoInvioRepositoryNoFiltroAzienda { get; }
        /// <summary>
        /// DatoUlterioreValorePredefinito and DatoUlterioreValore have both forms. DatoUlteriore
        /// and DatoUlterioreGruppo are declared only as IBaseEntityAziendaRepository.
        /// </summary>
        IBaseEntityRepository<DatoUlterioreValorePredefinito> DatoUlterioreValorePredefinitoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<DatoUlterioreValore> DatoUlterioreValoreRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<SendInBlueRegistroImportazione> SendInBlueRegistroImportazioneRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<ArticoloRistorazione> ArticoloRistorazioneRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<CategoriaRistorazione> CategoriaRistorazioneRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<ArticoloRetail> ArticoloRetailRepositoryNoFiltroAzienda { get; }
        /// <summary>
        /// Each Listino detail entity here, with its VariantePivot and PrezzoMassimo companions,
        /// has a matching IBaseEntityAziendaRepository property. Listino itself exists only in that
        /// form.
        /// </summary>
        IBaseEntityRepository<ListinoDettaglio> ListinoDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<ListinoDettaglioVariantePivot> ListinoDettaglioVariantePivotRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<ListinoDettaglioPrezzoMassimo> ListinoDettaglioPrezzoMassimoRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<OggettoGrafico> OggettoGraficoRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<ListinoDettaglioPrezzoMassimoVariantePivot> ListinoDettaglioPrezzoMassimoVariantePivotRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<CausaleDocumentoDettaglio> CausaleDocumentoDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<CausaleDocumentoValidatore> CausaleDocumentoValidatoreRepositoryNoFiltroAzienda { get; }

        /// <summary>
        /// For Scontrino, Preconto, Ricevuta and Fattura, only the head, Dettaglio and Pagamento
        /// entities have an IBaseEntityRepository form. Their Spesa, Incasso and Pagamento-Incasso
        /// link entities are declared only as IBaseEntityAziendaRepository, so code that needs
        /// those rows must use that form.
        /// </summary>
        IBaseEntityRepository<Scontrino> ScontrinoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<ScontrinoDettaglio> ScontrinoDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<ScontrinoPagamento> ScontrinoPagamentoRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<Preconto> PrecontoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<PrecontoDettaglio> PrecontoDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<PrecontoPagamento> PrecontoPagamentoRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<Ricevuta> RicevutaRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<RicevutaDettaglio> RicevutaDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<RicevutaPagamento> RicevutaPagamentoRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<Fattura> FatturaRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<FatturaDettaglio> FatturaDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<FatturaPagamento> FatturaPagamentoRepositoryNoFiltroAzienda { get; }

        /// <summary>
        /// Only Coupon, CouponRegola and CouponTransazioneEmissione have this form. The filter,
        /// riscossione and riga-promozionata entities in the Coupon block below exist only as
        /// IBaseEntityAziendaRepository.
        /// </summary>
        IBaseEntityRepository<Coupon> CouponRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<CouponRegola> CouponRegolaRepositoryNoFiltroAzienda { get; }

        IBaseEntityRepository<CouponTransazioneEmissione> CouponTransazioneEmissioneRepositoryNoFiltroAzienda { get; }

        /// <summary>
        /// The two FattoWidget repositories have no other form anywhere in the interface.
        /// </summary>
        IBaseRepository<FattoWidget> FattoWidgetRepositoryNoFiltro { get; }
        IBaseRepository<FattoWidgetComandeAperte> FattoWidgetComandeAperteRepositoryNoFiltro { get; }

        /// <summary>
        /// The TabOpzioni trio uses IBaseRepository with the NoFiltro suffix. Its
        /// IBaseEntityAziendaRepository twins share the same names without the suffix.
        /// </summary>
        IBaseRepository<TabOpzioni> TabOpzioniRepositoryNoFiltro { get; }
        IBaseRepository<TabOpzioniDescrizione> TabOpzioniDescrizioneRepositoryNoFiltro { get; }
        IBaseRepository<TabOpzioniNonClonabili> TabOpzioniNonClonabiliRepositoryNoFiltro { get; }
        IBaseRepository<Magazzino> MagazzinoRepositoryNoFiltro { get; }
        IBaseRepository<Postazione> PostazioneRepositoryNoFiltro { get; }
        /// <summary>
        /// Utente has three forms: UtenteRepositoryNoFiltroAzienda (IBaseEntityRepository), this
        /// one (IBaseRepository) and UtenteRepository (IBaseEntityAziendaRepository). Magazzino,
        /// Postazione and FileImport nearby each have an IBaseRepository form plus an unsuffixed
        /// IBaseEntityAziendaRepository one.
        /// </summary>
        IBaseRepository<Utente> UtenteRepositoryNoFiltro { get; }
        IBaseRepository<FileImport> FileImportRepositoryNoFiltro { get; }
        IBaseEntityRepository<Soggetto> SoggettoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<Immagine> ImmagineRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<VwOggettoGraficoArticoloArticoloRistorazione> VwOggettoGraficoArticoloArticoloRistorazioneRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<ConteggioPersone> ConteggioPersoneRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<ConteggioPersoneKpi> ConteggioPersoneKpiRepositoryNoFiltroAzienda { get; }
        #endregion 

        #region Entity - MultiAzienda per Anonimo

        /// <summary>
        /// These three are typed IBaseRepository and have no other form in the interface. Code
        /// working with them has only this one property to choose.
        /// </summary>
        IBaseRepository<WebApiConnectedClient> WebApiConnectedClientRepository { get; }
        IBaseRepository<AspNetUsers> AspNetUsersRepository { get; }
        IBaseRepository<AspNetUsersSessionStorage> AspNetUsersSessionStorageRepository { get; }

        #endregion

        #region Entity - Multi Azienda T0 ( come sopra ma con Include prestabiliti in overriding del costruttore )
        /// <summary>
        /// The other Entita property is EntitaRepository, typed IBaseEntityAziendaRepository. The
        /// two names differ by "Base" rather than by a NoFiltro suffix.
        /// </summary>
        IBaseRepository<Entita> EntitaBaseRepository { get; }
        #endregion 

        #region Entity - General

        /// <summary>
        /// This region does not hold only IBaseEntityAziendaRepository properties. Azienda,
        /// AziendaLegame, AziendaLegameEntitaGruppo and ScontrinoRt are declared without a suffix
        /// but typed IBaseEntityRepository. Azienda has no IBaseEntityAziendaRepository form at
        /// all.
        /// </summary>
        IBaseEntityRepository<Azienda> AziendaRepository { get; }
        IBaseEntityRepository<AziendaLegame> AziendaLegameRepository { get; }
        IBaseEntityRepository<AziendaLegameEntitaGruppo> AziendaLegameEntitaGruppoRepository { get; }

        IBaseEntityRepository<ScontrinoRt> ScontrinoRtRepository { get; }
        /// <summary>
        /// Mixes the Fattura payment-schedule data with ScadenzaLiberaPagamento in one entity,
        /// which is declared only in this form.
        /// </summary>
        IBaseEntityAziendaRepository<VwScadenzaFatturaPagamentoeScadenzaLiberaPagamento> VwScadenzaFatturaPagamentoeScadenzaLiberaPagamentoRepository { get; }
        IBaseEntityAziendaRepository<Entita> EntitaRepository { get; }
        IBaseEntityAziendaRepository<Cassa> CassaRepository { get; }
        IBaseEntityAziendaRepository<Lotto> LottoRepository { get; }
        IBaseEntityAziendaRepository<Borraccia> BorracciaRepository { get; }
        IBaseEntityAziendaRepository<Utente> UtenteRepository { get; }
        IBaseEntityAziendaRepository<UtenteAzienda> UtenteAziendaRepository { get; }
        IBaseEntityAziendaRepository<UtenteGruppoAbilitativo> UtenteGruppoAbilitativoRepository { get; }
        IBaseEntityAziendaRepository<GruppoAbilitativo> GruppoAbilitativoRepository { get; }
        IBaseEntityAziendaRepository<GruppoAbilitativoDettaglio> GruppoAbilitativoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<Lingua> LinguaRepository { get; }
        IBaseEntityAziendaRepository<Soggetto> SoggettoRepository { get; }
        IBaseEntityAziendaRepository<EntitaAcquisita> EntitaAcquisitaRepository { get; }
        IBaseEntityAziendaRepository<EntitaGruppo> EntitaGruppoRepository { get; }
        IBaseEntityAziendaRepository<EntitaGruppoEntita> EntitaGruppoEntitaRepository { get; }
        IBaseEntityAziendaRepository<Articolo> ArticoloRepository { get; }
        IBaseEntityAziendaRepository<ArticoloUbicazione> ArticoloUbicazioneRepository { get; }
        IBaseEntityAziendaRepository<BancaAbi> BancaAbiRepository { get; }
        IBaseEntityAziendaRepository<BancaCab> BancaCabRepository { get; }
        IBaseEntityAziendaRepository<Barcode> BarcodeRepository { get; }
        IBaseEntityAziendaRepository<Categoria> CategoriaRepository { get; }
        IBaseEntityAziendaRepository<Combinazione> CombinazioneRepository { get; }
        IBaseEntityAziendaRepository<CombinazioneDettaglio> CombinazioneDettaglioRepository { get; }
        IBaseEntityAziendaRepository<Comune> ComuneRepository { get; }
        IBaseEntityAziendaRepository<Destinazione> DestinazioneRepository { get; }
        IBaseEntityAziendaRepository<Immagine> ImmagineRepository { get; }
        IBaseEntityAziendaRepository<Imposta> ImpostaRepository { get; }
        IBaseEntityAziendaRepository<Listino> ListinoRepository { get; }
        IBaseEntityAziendaRepository<Opzione> OpzioneRepository { get; }
        IBaseEntityAziendaRepository<Prodotto> ProdottoRepository { get; }
        IBaseEntityAziendaRepository<ProdottoBarcode> ProdottoBarcodeRepository { get; }
        IBaseEntityAziendaRepository<Produttore> ProduttoreRepository { get; }
        IBaseEntityAziendaRepository<Provincia> ProvinciaRepository { get; }
        IBaseEntityAziendaRepository<Regione> RegioneRepository { get; }
        IBaseEntityAziendaRepository<Reparto> RepartoRepository { get; }
        IBaseEntityAziendaRepository<SoggettoBanca> SoggettoBancaRepository { get; }
        /// <summary>
        /// This pair sits inside the general list, and UnitaMisuraConversione, just below, does the
        /// same. Check the type of each property rather than relying on its position.
        /// </summary>
        IBaseEntityRepository<SoggettoIndirizzo> SoggettoIndirizzoRepositoryNoFiltroAzienda { get; }
        IBaseEntityAziendaRepository<SoggettoIndirizzo> SoggettoIndirizzoRepository { get; }
        IBaseEntityAziendaRepository<SoggettoLegame> SoggettoLegameRepository { get; }
        IBaseEntityAziendaRepository<Stato> StatoRepository { get; }
        IBaseEntityAziendaRepository<Ubicazione> UbicazioneRepository { get; }
        IBaseEntityAziendaRepository<UnitaMisura> UnitaMisuraRepository { get; }
        IBaseEntityAziendaRepository<UnitaMisuraConversione> UnitaMisuraConversioneRepository { get; }
        IBaseEntityRepository<UnitaMisuraConversione> UnitaMisuraConversioneRepositoryNoFiltroAzienda { get; }
        IBaseEntityAziendaRepository<UnitaMisuraTipo> UnitaMisuraTipoRepository { get; }
        IBaseEntityAziendaRepository<Valuta> ValutaRepository { get; }
        IBaseEntityAziendaRepository<ValutaGiornale> ValutaGiornaleRepository { get; }
        IBaseEntityAziendaRepository<ValutaGiornaleConversione> ValutaGiornaleConversioneRepository { get; }
        IBaseEntityAziendaRepository<VarianteProdotto> VarianteProdottoRepository { get; }
        IBaseEntityAziendaRepository<VarianteProdottoLivello> VarianteProdottoLivelloRepository { get; }
        IBaseEntityAziendaRepository<VarianteProdottoGruppo> VarianteProdottoGruppoRepository { get; }
        /// <summary>
        /// For CausaleDocumento, CausaleDocumentoDettaglio, CausaleDocumentoValidatore,
        /// CausaleDocumentoProprietaValore and ProprietaCausaleDocumento there are matching
        /// IBaseEntityRepository properties. The CausaleRigaDocumento and template entities that
        /// follow have only this form.
        /// </summary>
        IBaseEntityAziendaRepository<CausaleDocumento> CausaleDocumentoRepository { get; }
        IBaseEntityAziendaRepository<CausaleDocumentoProprietaValore> CausaleDocumentoProprietaValoreRepository { get; }
        IBaseEntityAziendaRepository<UnitaMisuraConversioneNormalizzata> UnitaMisuraConversioneNormalizzataRepository { get; }
        IBaseEntityAziendaRepository<CausaleDocumentoDettaglio> CausaleDocumentoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<CausaleDocumentoValidatore> CausaleDocumentoValidatoreRepository { get; }
        IBaseEntityAziendaRepository<CausaleRigaDocumento> CausaleRigaDocumentoRepository { get; }
        IBaseEntityAziendaRepository<CausaleRigaDocumentoDettaglio> CausaleRigaDocumentoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<ProprietaCausaleDocumento> ProprietaCausaleDocumentoRepository { get; }
        IBaseEntityAziendaRepository<ProprietaCausaleDocumentoDettaglio> ProprietaCausaleDocumentoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<ProprietaCausaleDocumentoTemplateDocumento> ProprietaCausaleDocumentoTemplateDocumentoRepository { get; }
        IBaseEntityAziendaRepository<ProprietaCausaleRigaDocumento> ProprietaCausaleRigaDocumentoRepository { get; }
        IBaseEntityAziendaRepository<ProprietaCausaleRigaDocumentoDettaglio> ProprietaCausaleRigaDocumentoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<ProprietaCausaleRigaDocumentoTemplateDocumento> ProprietaCausaleRigaDocumentoTemplateDocumentoRepository { get; }
        IBaseEntityAziendaRepository<TipoDocumento> TipoDocumentoRepository { get; }
        IBaseEntityAziendaRepository<TipoDocumentoCausaleDocumento> TipoDocumentoCausaleDocumentoRepository { get; }
        IBaseEntityAziendaRepository<ModalitaIncasso> ModalitaIncassoRepository { get; }
        IBaseEntityAziendaRepository<Pagamento> PagamentoRepository { get; }
        IBaseEntityAziendaRepository<PagamentoModalitaIncasso> PagamentoModalitaIncassoRepository { get; }
        IBaseEntityAziendaRepository<UtenteGruppoNotifica> UtenteGruppoNotificaRepository { get; }
        IBaseEntityAziendaRepository<GruppoNotifica> GruppoNotificaRepository { get; }
        IBaseEntityAziendaRepository<GruppoNotificaDettaglio> GruppoNotificaDettaglioRepository { get; }
        /// <summary>
        /// The Query entities and the Statistica entities that follow are declared only as
        /// IBaseEntityAziendaRepository.
        /// </summary>
        IBaseEntityAziendaRepository<Query> QueryRepository { get; }
        IBaseEntityAziendaRepository<QueryParametro> QueryParametroRepository { get; }
        IBaseEntityAziendaRepository<QueryColonna> QueryColonnaRepository { get; }
        IBaseEntityAziendaRepository<QueryParametroFiltro> QueryParametroFiltroRepository { get; }
        IBaseEntityAziendaRepository<QueryParametroFiltroValidatore> QueryParametroFiltroValidatoreRepository { get; }
        IBaseEntityAziendaRepository<Statistica> StatisticaRepository { get; }
        IBaseEntityAziendaRepository<StatisticaPermesso> StatisticaPermessoRepository { get; }
        IBaseEntityAziendaRepository<StatisticaAssociazione> StatisticaAssociazioneRepository { get; }
        IBaseEntityAziendaRepository<StatisticaQuery> StatisticaQueryRepository { get; }
        IBaseEntityAziendaRepository<Posizione> PosizioneRepository { get; }
        IBaseEntityAziendaRepository<Magazzino> MagazzinoRepository { get; }
        IBaseEntityAziendaRepository<Sezionale> SezionaleRepository { get; }
        IBaseEntityAziendaRepository<AziendaMagazzino> AziendaMagazzinoRepository { get; }
        IBaseEntityAziendaRepository<Progressivo> ProgressivoRepository { get; }
        IBaseEntityAziendaRepository<ProgressivoGenerico> ProgressivoGenericoRepository { get; }
        IBaseEntityAziendaRepository<ProgressivoFatturaElettronica> ProgressivoFatturaElettronicaRepository { get; }
        IBaseEntityAziendaRepository<Menu> MenuRepository { get; }
        IBaseEntityAziendaRepository<ArticoloFornitore> ArticoloFornitoreRepository { get; }
        IBaseEntityAziendaRepository<PrezzoAcquisto> PrezzoAcquistoRepository { get; }
        /// <summary>
        /// The Scontrino, ScontrinoNonFiscale, Preconto, Fattura and Ricevuta groups repeat one
        /// layout: head, Dettaglio, Pagamento, Spesa, Incasso, and a link between Pagamento and
        /// Incasso. Fattura also adds a tax summary here, and a trasporto, public-administration
        /// and electronic-invoice log entity elsewhere.
        /// </summary>
        IBaseEntityAziendaRepository<Scontrino> ScontrinoRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoDettaglio> ScontrinoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoPagamento> ScontrinoPagamentoRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoSpesa> ScontrinoSpesaRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoIncasso> ScontrinoIncassoRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoPagamentoScontrinoIncasso> ScontrinoPagamentoScontrinoIncassoRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoNonFiscale> ScontrinoNonFiscaleRepository { get; }
        /// <summary>
        /// ScontrinoNonFiscale and its Dettaglio have their IBaseEntityRepository forms inside this
        /// block, each placed next to its twin. Its Pagamento, Spesa and Incasso entities do not
        /// have that form.
        /// </summary>
        IBaseEntityRepository<ScontrinoNonFiscale> ScontrinoNonFiscaleRepositoryNoFiltroAzienda { get; }
        IBaseEntityAziendaRepository<ScontrinoNonFiscaleDettaglio> ScontrinoNonFiscaleDettaglioRepository { get; }
        IBaseEntityRepository<ScontrinoNonFiscaleDettaglio> ScontrinoNonFiscaleDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityAziendaRepository<ScontrinoNonFiscalePagamento> ScontrinoNonFiscalePagamentoRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoNonFiscaleSpesa> ScontrinoNonFiscaleSpesaRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoNonFiscaleIncasso> ScontrinoNonFiscaleIncassoRepository { get; }
        IBaseEntityAziendaRepository<ScontrinoNonFiscalePagamentoScontrinoNonFiscaleIncasso> ScontrinoNonFiscalePagamentoScontrinoNonFiscaleIncassoRepository { get; }
        IBaseEntityAziendaRepository<Preconto> PrecontoRepository { get; }
        IBaseEntityAziendaRepository<PrecontoDettaglio> PrecontoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<PrecontoPagamento> PrecontoPagamentoRepository { get; }
        IBaseEntityAziendaRepository<PrecontoSpesa> PrecontoSpesaRepository { get; }
        IBaseEntityAziendaRepository<PrecontoIncasso> PrecontoIncassoRepository { get; }
        IBaseEntityAziendaRepository<PrecontoPagamentoPrecontoIncasso> PrecontoPagamentoPrecontoIncassoRepository { get; }
        IBaseEntityAziendaRepository<Fattura> FatturaRepository { get; }
        IBaseEntityAziendaRepository<FatturaDettaglio> FatturaDettaglioRepository { get; }
        IBaseEntityAziendaRepository<FatturaPagamento> FatturaPagamentoRepository { get; }
        IBaseEntityAziendaRepository<FatturaSpesa> FatturaSpesaRepository { get; }
        IBaseEntityAziendaRepository<FatturaIncasso> FatturaIncassoRepository { get; }
        IBaseEntityAziendaRepository<FatturaPagamentoFatturaIncasso> FatturaPagamentoFatturaIncassoRepository { get; }
        IBaseEntityAziendaRepository<FatturaCastellettoImposta> FatturaCastellettoImpostaRepository { get; }
        IBaseEntityAziendaRepository<Ricevuta> RicevutaRepository { get; }
        IBaseEntityAziendaRepository<RicevutaDettaglio> RicevutaDettaglioRepository { get; }
        IBaseEntityAziendaRepository<RicevutaPagamento> RicevutaPagamentoRepository { get; }
        IBaseEntityAziendaRepository<RicevutaSpesa> RicevutaSpesaRepository { get; }
        IBaseEntityAziendaRepository<RicevutaIncasso> RicevutaIncassoRepository { get; }
        IBaseEntityAziendaRepository<RicevutaPagamentoRicevutaIncasso> RicevutaPagamentoRicevutaIncassoRepository { get; }
        /// <summary>
        /// The IBaseEntityRepository forms of Preventivo, its Dettaglio and Trasporto, and of the
        /// OrdineCliente and OrdineFornitore heads and Dettaglio, are declared together near the
        /// end of the interface. The Ordine Trasporto entities are declared only in the
        /// IBaseEntityAziendaRepository form.
        /// </summary>
        IBaseEntityAziendaRepository<Preventivo> PreventivoRepository { get; }
        IBaseEntityAziendaRepository<PreventivoDettaglio> PreventivoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<PreventivoTrasporto> PreventivoTrasportoRepository { get; }
        IBaseEntityAziendaRepository<MovimentoMagazzino> MovimentoMagazzinoRepository { get; }
        IBaseEntityAziendaRepository<MovimentoMagazzinoDettaglio> MovimentoMagazzinoDettaglioRepository { get; }
        /// <summary>
        /// Within the Fidelity group, only FidelityTransazione has an IBaseEntityRepository form.
        /// VwFidelitySaldoNoAziendaRepository is a separate entity with no form here.
        /// </summary>
        IBaseEntityAziendaRepository<Fidelity> FidelityRepository { get; }
        IBaseEntityAziendaRepository<FidelityCampagna> FidelityCampagnaRepository { get; }
        IBaseEntityAziendaRepository<FidelityIniziativa> FidelityIniziativaRepository { get; }
        IBaseEntityAziendaRepository<FidelityMontante> FidelityMontanteRepository { get; }
        IBaseEntityAziendaRepository<FidelityRegola> FidelityRegolaRepository { get; }
        IBaseEntityAziendaRepository<FidelityRegolaDettaglio> FidelityRegolaDettaglioRepository { get; }
        IBaseEntityAziendaRepository<FidelityRicarica> FidelityRicaricaRepository { get; }
        IBaseEntityAziendaRepository<FidelityTipo> FidelityTipoRepository { get; }
        IBaseEntityAziendaRepository<FidelityTipoMontante> FidelityTipoMontanteRepository { get; }
        IBaseEntityAziendaRepository<FidelityTipoTransazione> FidelityTipoTransazioneRepository { get; }
        IBaseEntityAziendaRepository<FidelityTransazione> FidelityTransazioneRepository { get; }
        IBaseEntityAziendaRepository<FidelityRegolaEscludiModalitaIncasso> FidelityRegolaEscludiModalitaIncassoRepository { get; }
        IBaseEntityAziendaRepository<DichiarazioneIntento> DichiarazioneIntentoRepository { get; }
        IBaseEntityAziendaRepository<VelroVelCloudPortingLog> VelroVelCloudPortingLogRepository { get; }
        IBaseEntityAziendaRepository<Componente> ComponenteRepository { get; }
        IBaseEntityAziendaRepository<Griglia> GrigliaRepository { get; }
        IBaseEntityAziendaRepository<GrigliaColonna> GrigliaColonnaRepository { get; }
        IBaseEntityAziendaRepository<GrigliaColonnaComponente> GrigliaColonnaComponenteRepository { get; }
        IBaseEntityAziendaRepository<GrigliaComponente> GrigliaComponenteRepository { get; }
        IBaseEntityAziendaRepository<ModuloCommerciale> ModuloCommercialeRepository { get; }
        IBaseEntityAziendaRepository<ModuloTecnico> ModuloTecnicoRepository { get; }
        IBaseEntityAziendaRepository<ModuloTecnicoComponente> ModuloTecnicoComponenteRepository { get; }
        IBaseEntityAziendaRepository<SottomoduloCommerciale> SottomoduloCommercialeRepository { get; }
        IBaseEntityAziendaRepository<TipoSoftware> TipoSoftwareRepository { get; }
        /// <summary>
        /// AttivazioneSoftware is the only entity in the licensing group that also has an
        /// IBaseEntityRepository form.
        /// </summary>
        IBaseEntityAziendaRepository<Licenza> LicenzaRepository { get; }
        IBaseEntityAziendaRepository<LicenzaDettaglio> LicenzaDettaglioRepository { get; }
        IBaseEntityAziendaRepository<AttivazioneSoftware> AttivazioneSoftwareRepository { get; }
        IBaseEntityAziendaRepository<VwAttivazioneLicenzaFlat> VwAttivazioneLicenzaFlatRepository { get; }
        IBaseEntityAziendaRepository<CategoriaStatistica> CategoriaStatisticaRepository { get; }
        IBaseEntityAziendaRepository<Giacenza> GiacenzaRepository { get; }
        IBaseEntityAziendaRepository<GiacenzaRaggruppata> GiacenzaRaggruppataRepository { get; }
        IBaseEntityAziendaRepository<GiacenzaSommata> GiacenzaSommataRepository { get; }
        /// <summary>
        /// The NoAzienda in this name is part of the entity's name. The property is still typed
        /// IBaseEntityAziendaRepository, like its Giacenza neighbours, unlike
        /// VwFidelitySaldoNoAziendaRepository.
        /// </summary>
        IBaseEntityAziendaRepository<GiacenzaSommataNoAzienda> GiacenzaSommataNoAziendaRepository { get; }
        IBaseEntityAziendaRepository<OrdineCliente> OrdineClienteRepository { get; }
        IBaseEntityAziendaRepository<OrdineClienteDettaglio> OrdineClienteDettaglioRepository { get; }
        IBaseEntityAziendaRepository<OrdineFornitore> OrdineFornitoreRepository { get; }
        IBaseEntityAziendaRepository<OrdineFornitoreDettaglio> OrdineFornitoreDettaglioRepository { get; }
        IBaseEntityAziendaRepository<Traduzione> TraduzioneRepository { get; }
        IBaseEntityAziendaRepository<SherlockDettaglio> SherlockDettaglioRepository { get; }
        IBaseEntityAziendaRepository<DatoUlteriore> DatoUlterioreRepository { get; }
        IBaseEntityAziendaRepository<DatoUlterioreGruppo> DatoUlterioreGruppoRepository { get; }
        IBaseEntityAziendaRepository<DatoUlterioreValore> DatoUlterioreValoreRepository { get; }
        IBaseEntityAziendaRepository<DatoUlterioreValorePredefinito> DatoUlterioreValorePredefinitoRepository { get; }
        IBaseEntityAziendaRepository<Allegato> AllegatoRepository { get; }
        IBaseEntityAziendaRepository<OggettoGrafico> OggettoGraficoRepository { get; }
        IBaseEntityAziendaRepository<ArticoloRistorazione> ArticoloRistorazioneRepository { get; }
        IBaseEntityAziendaRepository<MenuRistorazioneRegola> MenuRistorazioneRegolaRepository { get; }
        IBaseEntityAziendaRepository<MenuRistorazioneDettaglio> MenuRistorazioneDettaglioRepository { get; }
        IBaseEntityAziendaRepository<MenuRistorazione> MenuRistorazioneRepository { get; }
        IBaseEntityAziendaRepository<DistintaBaseDettaglio> DistintaBaseDettaglioRepository { get; }
        IBaseEntityAziendaRepository<DistintaBaseDettaglioVariantePivot> DistintaBaseDettaglioVariantePivotRepository { get; }
        IBaseEntityAziendaRepository<DistintaBase> DistintaBaseRepository { get; }
        IBaseEntityAziendaRepository<CategoriaPietanzaCategoriaVariazione> CategoriaPietanzaCategoriaVariazioneRepository { get; }
        IBaseEntityAziendaRepository<CategoriaCombinazione> CategoriaCombinazioneRepository { get; }
        IBaseEntityAziendaRepository<ListinoDettaglio> ListinoDettaglioRepository { get; }
        IBaseEntityAziendaRepository<ListinoDettaglioPrezzoMassimo> ListinoDettaglioPrezzoMassimoRepository { get; }
        IBaseEntityAziendaRepository<ListinoDettaglioVariantePivot> ListinoDettaglioVariantePivotRepository { get; }
        IBaseEntityAziendaRepository<ListinoDettaglioPrezzoMassimoVariantePivot> ListinoDettaglioPrezzoMassimoVariantePivotRepository { get; }
        IBaseEntityAziendaRepository<CategoriaRistorazione> CategoriaRistorazioneRepository { get; }
        IBaseEntityAziendaRepository<AspettoBene> AspettoBeneRepository { get; }
        IBaseEntityAziendaRepository<ArticoloRetail> ArticoloRetailRepository { get; }
        IBaseEntityAziendaRepository<CaratteristicaMagazzino> CaratteristicaMagazzinoRepository { get; }
        IBaseEntityAziendaRepository<StagioneAnno> StagioneAnnoRepository { get; }
        IBaseEntityAziendaRepository<StagionePeriodo> StagionePeriodoRepository { get; }
        IBaseEntityAziendaRepository<CuraTrasporto> CuraTrasportoRepository { get; }
        IBaseEntityAziendaRepository<PortoSpedizione> PortoSpedizioneRepository { get; }
        IBaseEntityAziendaRepository<Zona> ZonaRepository { get; }
        IBaseEntityAziendaRepository<FonteProvenienza> FonteProvenienzaRepository { get; }
        IBaseEntityAziendaRepository<CategoriaAttivita> CategoriaAttivitaRepository { get; }
        IBaseEntityAziendaRepository<CategoriaAzienda> CategoriaAziendaRepository { get; }
        IBaseEntityAziendaRepository<SettoreAttivita> SettoreAttivitaRepository { get; }
        IBaseEntityAziendaRepository<Buono> BuonoRepository { get; }
        IBaseEntityAziendaRepository<CategoriaGruppo> CategoriaGruppoRepository { get; }
        IBaseEntityAziendaRepository<CategoriaGruppoArticolo> CategoriaGruppoArticoloRepository { get; }
        IBaseEntityAziendaRepository<StatoTavolo> StatoTavoloRepository { get; }
        IBaseEntityAziendaRepository<Indirizzario> IndirizzarioRepository { get; }
        IBaseEntityAziendaRepository<AreaCompetenza> AreaCompetenzaRepository { get; }
        IBaseEntityAziendaRepository<ArticoloCorrelato> ArticoloCorrelatoRepository { get; }
        IBaseEntityAziendaRepository<ArticoloFornitoreMagazzino> ArticoloFornitoreMagazzinoRepository { get; }
        IBaseEntityAziendaRepository<TipoDocumentoCausaleDocumentoMagazzinoSezionale> TipoDocumentoCausaleDocumentoMagazzinoSezionaleRepository { get; }

        /// <summary>
        /// The Chiusura entities are declared only as IBaseEntityAziendaRepository.
        /// </summary>
        IBaseEntityAziendaRepository<Chiusura> ChiusuraRepository { get; }
        IBaseEntityAziendaRepository<ChiusuraConteggioCassetto> ChiusuraConteggioCassettoRepository { get; }
        IBaseEntityAziendaRepository<ChiusuraFondoCassaIniziale> ChiusuraFondoCassaInizialeRepository { get; }
        IBaseEntityAziendaRepository<ChiusuraIncasso> ChiusuraIncassoRepository { get; }
        IBaseEntityAziendaRepository<ChiusuraTotale> ChiusuraTotaleRepository { get; }
        IBaseEntityAziendaRepository<Origine> OrigineRepository { get; }
        IBaseEntityAziendaRepository<TipologiaConsegna> TipologiaConsegnaRepository { get; }
        IBaseEntityAziendaRepository<MiniComanda> MiniComandaRepository { get; }
        IBaseEntityAziendaRepository<MiniComandaDettaglio> MiniComandaDettaglioRepository { get; }
        IBaseEntityAziendaRepository<FatturaElettronicaModalitaPagamento> FatturaElettronicaModalitaPagamentoRepository { get; }
        IBaseEntityAziendaRepository<GrigliaForm> GrigliaFormRepository { get; }

        IBaseEntityAziendaRepository<GrigliaFormComponente> GrigliaFormComponenteRepository { get; }

        IBaseEntityAziendaRepository<MovimentoMagazzinoTrasporto> MovimentoMagazzinoTrasportoRepository { get; }

        IBaseEntityAziendaRepository<FatturaTrasporto> FatturaTrasportoRepository { get; }

        IBaseEntityAziendaRepository<AreaCompetenzaAssociazione> AreaCompetenzaAssociazioneRepository { get; }
        IBaseEntityAziendaRepository<Sospeso> SospesoRepository { get; }
        /// <summary>
        /// Sospeso and SospesoDettaglio each have their two forms declared next to each other.
        /// </summary>
        IBaseEntityRepository<Sospeso> SospesoRepositoryNoFiltroAzienda { get; }

        IBaseEntityAziendaRepository<SospesoDettaglio> SospesoDettaglioRepository { get; }
        IBaseEntityRepository<SospesoDettaglio> SospesoDettaglioRepositoryNoFiltroAzienda { get; }

        IBaseEntityAziendaRepository<ProdottoVariantePivot> ProdottoVariantePivotRepository { get; }

        IBaseEntityAziendaRepository<Fattorino> FattorinoRepository { get; }


        IBaseEntityAziendaRepository<Server> ServerRepository { get; }
        /// <summary>
        /// ServerDettaglio also has an IBaseEntityRepository form. Server does not.
        /// </summary>
        IBaseEntityAziendaRepository<ServerDettaglio> ServerDettaglioRepository { get; }

        IBaseEntityAziendaRepository<Notifica> NotificaRepository { get; }
        IBaseEntityAziendaRepository<NotificaAspNetUsers> NotificaAspNetUsersRepository { get; }

        IBaseEntityAziendaRepository<TabOpzioni> TabOpzioniRepository { get; }
        IBaseEntityAziendaRepository<TabOpzioniDescrizione> TabOpzioniDescrizioneRepository { get; }
        IBaseEntityAziendaRepository<TabOpzioniNonClonabili> TabOpzioniNonClonabiliRepository { get; }

        IBaseEntityAziendaRepository<Postazione> PostazioneRepository { get; }

        IBaseEntityAziendaRepository<FidelityFidelityMontante> FidelityFidelityMontanteRepository { get; }

        // Automation - Inizio
        IBaseEntityAziendaRepository<Automazione> AutomazioneRepository { get; }
        /// <summary>
        /// In the Automation block, Link, LinkDettaglio, SoggettoTag, StoricoInvio,
        /// StoricoEmailAutomazione, its Evento entity and SendInBlueRegistroImportazione also have
        /// IBaseEntityRepository forms. Everything else in the block has only this form.
        /// </summary>
        IBaseEntityAziendaRepository<MessaggioAutomatico> MessaggioAutomaticoRepository { get; }
        IBaseEntityAziendaRepository<ListaDestinatario> ListaDestinatarioRepository { get; }
        IBaseEntityAziendaRepository<ListaDestinatarioDettaglio> ListaDestinatarioDettaglioRepository { get; }
        IBaseEntityAziendaRepository<ListaDestinatarioFiltro> ListaDestinatarioFiltroRepository { get; }
        IBaseEntityAziendaRepository<AutomazioneDestinatario> AutomazioneDestinatarioRepository { get; }
        IBaseEntityAziendaRepository<AutomazioneMessaggio> AutomazioneMessaggioRepository { get; }
        IBaseEntityAziendaRepository<AutomazioneHangfireJob> AutomazioneHangfireJobRepository { get; }

        IBaseEntityAziendaRepository<StoricoSms> StoricoSmsRepository { get; }
        IBaseEntityAziendaRepository<StoricoInvio> StoricoInvioRepository { get; }
        IBaseEntityAziendaRepository<StoricoEmailAutomazione> StoricoEmailAutomazioneRepository { get; }
        IBaseEntityAziendaRepository<StoricoNotificaApp> StoricoNotificaAppRepository { get; }

        IBaseEntityAziendaRepository<Placeholder> PlaceholderRepository { get; }
        IBaseEntityAziendaRepository<Link> LinkRepository { get; }
        IBaseEntityAziendaRepository<Tag> TagRepository { get; }
        IBaseEntityAziendaRepository<LinkDettaglio> LinkDettaglioRepository { get; }
        IBaseEntityAziendaRepository<FileImport> FileImportRepository { get; }
        IBaseEntityAziendaRepository<SoggettoTag> SoggettoTagRepository { get; }
        IBaseEntityAziendaRepository<StoricoEmailAutomazioneEvento> StoricoEmailAutomazioneEventoRepository { get; }
        IBaseEntityAziendaRepository<SendInBlueRegistroImportazione> SendInBlueRegistroImportazioneRepository { get; }
        IBaseEntityAziendaRepository<VwEmailAutomazioneLinkCliccati> VwEmailAutomazioneLinkCliccatiRepository { get; }
        /// <summary>
        /// This property's IBaseEntityRepository twin is
        /// VwOggettoGraficoArticoloArticoloRistorazioneRepositoryNoFiltroAzienda.
        /// </summary>
        IBaseEntityAziendaRepository<VwOggettoGraficoArticoloArticoloRistorazione> VwOggettoGraficoArticoloArticoloRistorazioneRepository { get; }

        // Automation - Fine

        // Coupon - Inizio
        IBaseEntityAziendaRepository<CouponRegola> CouponRegolaRepository { get; }
        /// <summary>
        /// The filter and riscossione entities of the Coupon block have no IBaseEntityRepository
        /// form. CouponRegola, Coupon and CouponTransazioneEmissione do.
        /// </summary>
        IBaseEntityAziendaRepository<CouponRegolaFiltroEmissione> CouponRegolaFiltroEmissioneRepository { get; }
        IBaseEntityAziendaRepository<CouponRegolaFiltroRiscossione> CouponRegolaFiltroRiscossioneRepository { get; }
        IBaseEntityAziendaRepository<CouponTransazioneEmissione> CouponTransazioneEmissioneRepository { get; }
        IBaseEntityAziendaRepository<Coupon> CouponRepository { get; }
        IBaseEntityAziendaRepository<CouponTransazioneRiscossione> CouponTransazioneRiscossioneRepository { get; }

        // Coupon - Fine

        //Presenze - Inizio
        IBaseEntityAziendaRepository<Presenza> PresenzaRepository { get; }

        //Presenze - Fine

        IBaseEntityAziendaRepository<FasciaOraria> FasciaOrariaRepository { get; }

        // CRM - Inizio
        IBaseEntityAziendaRepository<Attivita> AttivitaRepository { get; }
        /// <summary>
        /// The CRM entities are declared only in this form.
        /// </summary>
        IBaseEntityAziendaRepository<AttivitaAssegnazione> AttivitaAssegnazioneRepository { get; }
        IBaseEntityAziendaRepository<AttivitaAssegnazioneTempo> AttivitaAssegnazioneTempoRepository { get; }
        IBaseEntityAziendaRepository<GruppoSoggetto> GruppoSoggettoRepository { get; }
        IBaseEntityAziendaRepository<SoggettoCosto> SoggettoCostoRepository { get; }
        IBaseEntityAziendaRepository<GruppoSoggettoReparto> GruppoSoggettoRepartoRepository { get; }
        IBaseEntityAziendaRepository<GruppoSoggettoCategoria> GruppoSoggettoCategoriaRepository { get; }
        IBaseEntityAziendaRepository<AttivitaGruppoSoggetto> AttivitaGruppoSoggettoRepository { get; }

        // CRM - Fine

        // RegolaPrezzo - Inizio
        IBaseEntityAziendaRepository<RegolaPrezzo> RegolaPrezzoRepository { get; }
        /// <summary>
        /// RegolaPrezzo is the only entity in its block and has both forms, declared next to each
        /// other.
        /// </summary>
        IBaseEntityRepository<RegolaPrezzo> RegolaPrezzoRepositoryNoFiltroAzienda { get; }

        // RegolaPrezzo - Fine

        // Registrazione - Inizio
        IBaseEntityAziendaRepository<RegistrazioneTestata> RegistrazioneTestataRepository { get; }
        /// <summary>
        /// The Registrazione entities are declared only as IBaseEntityAziendaRepository.
        /// </summary>
        IBaseEntityAziendaRepository<RegistrazioneIncasso> RegistrazioneIncassoRepository { get; }
        IBaseEntityAziendaRepository<RegistrazioneIvaCorrispettivo> RegistrazioneIvaCorrispettivoRepository { get; }
        IBaseEntityAziendaRepository<VwRegistrazioneTestataConteggioGestionaleVsZefiro> VwRegistrazioneTestataConteggioGestionaleVsZefiroRepository { get; }

        // Registrazione - Fine

        IBaseEntityAziendaRepository<MovimentoMagazzinoCollegato> MovimentoMagazzinoCollegatoRepository { get; }
        /// <summary>
        /// The IBaseEntityRepository forms of the two Collegato entities are declared with the
        /// other MovimentoMagazzino repositories at the top of the interface.
        /// </summary>
        IBaseEntityAziendaRepository<MovimentoMagazzinoDettaglioCollegato> MovimentoMagazzinoDettaglioCollegatoRepository { get; }

        // Login diretta - Inizio

        IBaseEntityAziendaRepository<LoginUtenteDue> LoginUtenteDueRepository { get; }

        // Login diretta - Fine

        IBaseEntityAziendaRepository<FidelityIniziativaFidelityTipo> FidelityIniziativaFidelityTipoRepository { get; }

        IBaseEntityRepository<Preventivo> PreventivoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<PreventivoDettaglio> PreventivoDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<PreventivoTrasporto> PreventivoTrasportoRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<OrdineCliente> OrdineClienteRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<OrdineClienteDettaglio> OrdineClienteDettaglioRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<OrdineFornitore> OrdineFornitoreRepositoryNoFiltroAzienda { get; }
        IBaseEntityRepository<OrdineFornitoreDettaglio> OrdineFornitoreDettaglioRepositoryNoFiltroAzienda { get; }

        IBaseEntityAziendaRepository<FaseDocumento> FaseDocumentoRepository { get; }
        IBaseEntityAziendaRepository<FaseDocumentoTipoDocumento> FaseDocumentoTipoDocumentoRepository { get; }
        /// <summary>
        /// FaseDocumentoTipoDocumento has both forms, but FaseDocumento has only the
        /// IBaseEntityAziendaRepository one.
        /// </summary>
        IBaseEntityRepository<FaseDocumentoTipoDocumento> FaseDocumentoTipoDocumentoRepositoryNoFiltroAzienda { get; }
        IBaseEntityAziendaRepository<OrdineClienteTrasporto> OrdineClienteTrasportoRepository { get; }
        IBaseEntityAziendaRepository<OrdineFornitoreTrasporto> OrdineFornitoreTrasportoRepository { get; }
        IBaseEntityAziendaRepository<MagazzinoMagazzinoLimitrofo> MagazzinoMagazzinoLimitrofoRepository { get; }

        // Rendiresto - Inizio

        IBaseEntityAziendaRepository<BudgetNegozio> BudgetNegozioRepository { get; }

        /// <summary>
        /// BudgetNegozio, just above, also has an IBaseEntityRepository form near the top.
        /// RendirestoLivello does not.
        /// </summary>
        IBaseEntityAziendaRepository<RendirestoLivello> RendirestoLivelloRepository { get; }

        // Rendiresto - Fine

        IBaseEntityAziendaRepository<ConteggioPersone> ConteggioPersoneRepository { get; }
        /// <summary>
        /// Both ConteggioPersone entities also have IBaseEntityRepository forms, declared near the
        /// top of the interface.
        /// </summary>
        IBaseEntityAziendaRepository<ConteggioPersoneKpi> ConteggioPersoneKpiRepository { get; }

        IBaseEntityAziendaRepository<GiacenzaGiornaliera> GiacenzaGiornalieraRepository { get; }

        IBaseEntityAziendaRepository<MenuRistorazioneFasciaOraria> MenuRistorazioneFasciaOrariaRepository { get; }

        IBaseEntityAziendaRepository<ScadenzaLiberaPagamento> ScadenzaLiberaPagamentoRepository { get; }

        IBaseEntityAziendaRepository<FatturaPubblicaAmministrazione> FatturaPubblicaAmministrazioneRepository { get; }

        IBaseEntityAziendaRepository<FatturaFatturaElettronicaLog> FatturaFatturaElettronicaLogRepository { get; }

        /// <summary>
        /// Adds one more Coupon entity outside the Coupon block. Like the other Coupon filter
        /// entities, it has only this form.
        /// </summary>
        IBaseEntityAziendaRepository<CouponRegolaRigaPromozionata> CouponRegolaRigaPromozionataRepository { get; }

        #endregion
    }
}
