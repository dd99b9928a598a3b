/*
 * Read shape of a view row for one warehouse, till and day of competence. It sets document counts
 * and VAT-inclusive daily sales from the Gestionale side beside the same figures from the Zefiro
 * side, along with closure type enums and an overall flag. The save shape declares nothing of its
 * own.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VwRegistrazioneTestataConteggioGestionaleVsZefiro
{
  public class VwRegistrazioneTestataConteggioGestionaleVsZefiroDto : BaseAziendaEntityDto
  {
    public string Codice { get; set; }
    public string Descrizione { get; set; }
    public long? MagazzinoId { get; set; }
    public long? CassaId { get; set; }
    public string MagazzinoDescrizione { get; set; }
    public string CassaDescrizione { get; set; }
    public ArrivataChiusuraType ArrivataChiusuraType { get; set; }
    public TipologiaChiusuraType TipologiaChiusuraType { get; set; }
    public DateTime? DataGiornoCompetenza { get; set; }
    /// <summary>
    /// Opening hours are held as strings, not as time values.
    /// </summary>
    public string OrarioEsercizioDa { get; set; }
    public string OrarioEsercizioA { get; set; }
    public DateTime? DataCreazGestionale { get; set; }
    public DateTime? DataModGestionale { get; set; }
    /// <summary>
    /// Each count appears twice, with a Gestionale and a Zefiro suffix, for scontrini, fatture,
    /// preconti, ricevute and non-fiscal scontrini. All counts are nullable, so a missing side
    /// reads as null rather than 0.
    /// </summary>
    public int? NumeroScontriniGestionale { get; set; }
    public int? NumeroFattureGestionale { get; set; }
    public int? NumeroPrecontiGestionale { get; set; }
    public int? NumeroRicevuteGestionale { get; set; }
    public int? NumeroScontriniNonFiscaliGestionale { get; set; }
    public int? NumeroScontriniZefiro { get; set; }
    public int? NumeroFattureZefiro { get; set; }
    public int? NumeroPrecontiZefiro { get; set; }
    public int? NumeroRicevuteZefiro { get; set; }
    public int? NumeroScontriniNonFiscaliZefiro { get; set; }
    public decimal? VendutoGiornoIvatoGestionale { get; set; }
    public decimal? VendutoGiornoIvatoZefiro { get; set; }
    public bool IsTuttoOk { get; set; }
  }

  public class VwRegistrazioneTestataConteggioGestionaleVsZefiroDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
  {
  }
}
