/*
 * Carries a register closing between layers as a read model and a save input, with no logic of its
 * own. The read model adds display strings for the till, the warehouse and the three enums, plus
 * IsOk, while the save type carries only the ids and enum values. Both types repeat one
 * eight-field block of nullable aggregates for five document kinds: Scontrini, Fatture, Preconti,
 * Ricevute and ScontriniNonFiscali. Nothing here checks that counts and sums agree, that amounts
 * are non-negative, or that the operating period start comes before its end.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.RegistrazioneTestata
{
    /// <summary>
    /// Header of a register closing, holding counts and totals for five document kinds.
    /// </summary>
    public class RegistrazioneTestataDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// These five description strings exist only on the read model, so a save through the save
        /// type cannot carry them back; only the matching ids and enum values travel on save.
        /// </summary>
        public string CassaDescrizione { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string RegistrazioneStatoTypeDescrizione { get; set; }
        public string ArrivataChiusuraTypeDescrizione { get; set; }
        public string TipologiaChiusuraTypeDescrizione { get; set; }
        /// <summary>
        /// Present on the read model only and has no counterpart in the save type.
        /// </summary>
        public bool IsOk { get; set; }
        /// <summary>
        /// Codice and Descrizione are declared directly here, while the save type inherits them
        /// from its base, whose name allows them to be empty.
        /// </summary>
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// Both ids are nullable, so a header can be read or saved with no warehouse and no till
        /// set.
        /// </summary>
        public long? MagazzinoId { get; set; }
        public long? CassaId { get; set; }
        /// <summary>
        /// Expected row counts for the VAT-receipt and takings records; nullable, so they may be
        /// unknown.
        /// </summary>
        public int? NumeroRigheAtteseRegistrazioniIvaCorrispettivi { get; set; }
        /// <summary>
        /// The two names differ in plural form, Registrazioni against Registrazione; the save type
        /// repeats the same spellings, so a rename must touch both types.
        /// </summary>
        public int? NumeroRigheAtteseRegistrazioneIncassi { get; set; }
        /// <summary>
        /// RegistrazioneStatoType, ArrivataChiusuraType and TipologiaChiusuraType are non-nullable
        /// enums, so each takes its default member when not sent.
        /// </summary>
        public FwkEnumeratori.RegistrazioneStatoType RegistrazioneStatoType { get; set; }
        public FwkEnumeratori.ArrivataChiusuraType ArrivataChiusuraType { get; set; }
        public FwkEnumeratori.TipologiaChiusuraType TipologiaChiusuraType { get; set; }
        /// <summary>
        /// Creation and update times are both nullable, and nothing here requires the update to
        /// come after the creation.
        /// </summary>
        public DateTime? DataOraChiusuraCreazione { get; set; }
        public DateTime? DataOraChiusuraAggiornamento { get; set; }
        /// <summary>
        /// The operating period bounds are separate from the closing creation and update times.
        /// </summary>
        public DateTime? DataOraDiEsercizioDa { get; set; }
        public DateTime? DataOraDiEsercizioA { get; set; }
        /// <summary>
        /// Each document kind has the same eight fields: header, detail and payment counts, then
        /// total amount, net-of-discount total, two quantity sums and collected amount.
        /// </summary>
        public int? CountTestateScontrini { get; set; }
        /// <summary>
        /// Counts are int? and amounts are decimal?, so null stays distinct from zero: a kind with
        /// no documents can arrive as 0 or as unknown, and readers must handle both.
        /// </summary>
        public int? CountDettaglioScontrini { get; set; }
        public int? CountPagamentiScontrini { get; set; }
        /// <summary>
        /// The header total and the net-of-discount detail total are separate fields; the type does
        /// not derive one from the other or require them to match.
        /// </summary>
        public decimal? SumTotaleImportoTestateScontrini { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioScontrini { get; set; }
        /// <summary>
        /// Two separate quantity sums are kept for each document kind, Quantita1 and Quantita2.
        /// </summary>
        public decimal? SumQuantita1DettaglioScontrini { get; set; }
        public decimal? SumQuantita2DettaglioScontrini { get; set; }
        /// <summary>
        /// The collected amount from payments is kept apart from the header total, so a gap between
        /// them, such as 100 billed and 80 collected, is stored as sent.
        /// </summary>
        public decimal? SumImportoIncassatoPagamentiScontrini { get; set; }
        /// <summary>
        /// Fatture block, with the same eight fields in the same order as the Scontrini block
        /// above.
        /// </summary>
        public int? CountTestateFatture { get; set; }
        public int? CountDettaglioFatture { get; set; }
        public int? CountPagamentiFatture { get; set; }
        public decimal? SumTotaleImportoTestateFatture { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioFatture { get; set; }
        public decimal? SumQuantita1DettaglioFatture { get; set; }
        public decimal? SumQuantita2DettaglioFatture { get; set; }
        public decimal? SumImportoIncassatoPagamentiFatture { get; set; }
        /// <summary>
        /// Preconti block, laid out like the blocks above.
        /// </summary>
        public int? CountTestatePreconti { get; set; }
        public int? CountDettaglioPreconti { get; set; }
        public int? CountPagamentiPreconti { get; set; }
        public decimal? SumTotaleImportoTestatePreconti { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioPreconti { get; set; }
        public decimal? SumQuantita1DettaglioPreconti { get; set; }
        public decimal? SumQuantita2DettaglioPreconti { get; set; }
        public decimal? SumImportoIncassatoPagamentiPreconti { get; set; }
        /// <summary>
        /// Ricevute block, laid out like the blocks above.
        /// </summary>
        public int? CountTestateRicevute { get; set; }
        public int? CountDettaglioRicevute { get; set; }
        public int? CountPagamentiRicevute { get; set; }
        public decimal? SumTotaleImportoTestateRicevute { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioRicevute { get; set; }
        public decimal? SumQuantita1DettaglioRicevute { get; set; }
        public decimal? SumQuantita2DettaglioRicevute { get; set; }
        public decimal? SumImportoIncassatoPagamentiRicevute { get; set; }
        /// <summary>
        /// ScontriniNonFiscali has its own eight fields, separate from Scontrini; the type does not
        /// relate the two blocks or add one into the other.
        /// </summary>
        public int? CountTestateScontriniNonFiscali { get; set; }
        public int? CountDettaglioScontriniNonFiscali { get; set; }
        public int? CountPagamentiScontriniNonFiscali { get; set; }
        public decimal? SumTotaleImportoTestateScontriniNonFiscali { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioScontriniNonFiscali { get; set; }
        public decimal? SumQuantita1DettaglioScontriniNonFiscali { get; set; }
        public decimal? SumQuantita2DettaglioScontriniNonFiscali { get; set; }
        public decimal? SumImportoIncassatoPagamentiScontriniNonFiscali { get; set; }
    }

    /// <summary>
    /// Save input with the same closing fields; a new document kind needs the eight fields added in
    /// both this type and the read model.
    /// </summary>
    public class RegistrazioneTestataDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        /// <summary>
        /// The save fields begin with the ids; there is no IsOk here and no description strings,
        /// unlike the read model.
        /// </summary>
        public long? MagazzinoId { get; set; }
        public long? CassaId { get; set; }
        public int? NumeroRigheAtteseRegistrazioniIvaCorrispettivi { get; set; }
        public int? NumeroRigheAtteseRegistrazioneIncassi { get; set; }
        /// <summary>
        /// The save type repeats the three non-nullable enums, so an input that omits one still
        /// saves that enum's default member rather than leaving it unset.
        /// </summary>
        public FwkEnumeratori.RegistrazioneStatoType RegistrazioneStatoType { get; set; }
        public FwkEnumeratori.ArrivataChiusuraType ArrivataChiusuraType { get; set; }
        public FwkEnumeratori.TipologiaChiusuraType TipologiaChiusuraType { get; set; }
        /// <summary>
        /// The four timestamps mirror the read model field for field and stay nullable on save.
        /// </summary>
        public DateTime? DataOraChiusuraCreazione { get; set; }
        public DateTime? DataOraChiusuraAggiornamento { get; set; }
        public DateTime? DataOraDiEsercizioDa { get; set; }
        public DateTime? DataOraDiEsercizioA { get; set; }
        /// <summary>
        /// Five kinds times eight fields gives forty aggregate fields here, matching the forty on
        /// the read model; an omitted one arrives as null, so a body with CountTestateScontrini 3
        /// and no CountTestateFatture keeps 3 and null.
        /// </summary>
        public int? CountTestateScontrini { get; set; }
        public int? CountDettaglioScontrini { get; set; }
        public int? CountPagamentiScontrini { get; set; }
        public decimal? SumTotaleImportoTestateScontrini { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioScontrini { get; set; }
        public decimal? SumQuantita1DettaglioScontrini { get; set; }
        public decimal? SumQuantita2DettaglioScontrini { get; set; }
        public decimal? SumImportoIncassatoPagamentiScontrini { get; set; }
        public int? CountTestateFatture { get; set; }
        public int? CountDettaglioFatture { get; set; }
        public int? CountPagamentiFatture { get; set; }
        public decimal? SumTotaleImportoTestateFatture { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioFatture { get; set; }
        public decimal? SumQuantita1DettaglioFatture { get; set; }
        public decimal? SumQuantita2DettaglioFatture { get; set; }
        public decimal? SumImportoIncassatoPagamentiFatture { get; set; }
        public int? CountTestatePreconti { get; set; }
        public int? CountDettaglioPreconti { get; set; }
        public int? CountPagamentiPreconti { get; set; }
        public decimal? SumTotaleImportoTestatePreconti { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioPreconti { get; set; }
        public decimal? SumQuantita1DettaglioPreconti { get; set; }
        public decimal? SumQuantita2DettaglioPreconti { get; set; }
        public decimal? SumImportoIncassatoPagamentiPreconti { get; set; }
        public int? CountTestateRicevute { get; set; }
        public int? CountDettaglioRicevute { get; set; }
        public int? CountPagamentiRicevute { get; set; }
        public decimal? SumTotaleImportoTestateRicevute { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioRicevute { get; set; }
        public decimal? SumQuantita1DettaglioRicevute { get; set; }
        public decimal? SumQuantita2DettaglioRicevute { get; set; }
        public decimal? SumImportoIncassatoPagamentiRicevute { get; set; }
        /// <summary>
        /// The last block; adding a sixth kind means another eight fields after this one and the
        /// same eight in the read model.
        /// </summary>
        public int? CountTestateScontriniNonFiscali { get; set; }
        public int? CountDettaglioScontriniNonFiscali { get; set; }
        public int? CountPagamentiScontriniNonFiscali { get; set; }
        public decimal? SumTotaleImportoTestateScontriniNonFiscali { get; set; }
        public decimal? SumTotaleNettoScontoDettaglioScontriniNonFiscali { get; set; }
        public decimal? SumQuantita1DettaglioScontriniNonFiscali { get; set; }
        public decimal? SumQuantita2DettaglioScontriniNonFiscali { get; set; }
        public decimal? SumImportoIncassatoPagamentiScontriniNonFiscali { get; set; }
    }
}
