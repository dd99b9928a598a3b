/*
 * Defines the read and save shapes of a link detail row, which points at a link, a tag and a
 * predefined extra-data value through three nullable ids. The save shape sends only those ids and
 * takes its code from its base class. The read shape repeats the ids and adds descriptive fields,
 * each named after the related record and its member.
 */
using System;
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.LinkDettaglio
{
  public class LinkDettaglioDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
  {
    public string LinkCodice { get; set; }
    public string LinkDescrizione { get; set; }
    public string LinkUrl { get; set; }
    public string TagCodice { get; set; }
    public string TagDescrizione { get; set; }
    /// <summary>
    /// This group holds several typed value slots (long, decimal, bit, date-time) next to a type
    /// enum and an order number; nothing in this class decides which slot applies.
    /// </summary>
    public bool DatoUlterioreValorePredefinitoIsPredefinito { get; set; }
    public long? DatoUlterioreValorePredefinitoValoreLong { get; set; }
    public decimal? DatoUlterioreValorePredefinitoValoreDecimal { get; set; }
    public bool DatoUlterioreValorePredefinitoValoreBit { get; set; }
    public DateTime? DatoUlterioreValorePredefinitoValoreDatetime { get; set; }
    public FwkEnumeratori.DatoUlterioreType DatoUlterioreValorePredefinitoDatoUlterioreDatoUlterioreType { get; set; }
    public string DatoUlterioreValorePredefinitoDatoUlterioreDatoUlterioreTypeDescrizione { get; set; }
    public int DatoUlterioreValorePredefinitoDatoUlterioreOrdine { get; set; }
    public string DatoUlterioreValorePredefinitoDatoUlterioreCodice { get; set; }
    public string DatoUlterioreValorePredefinitoDatoUlterioreDescrizione { get; set; }
    public string DatoUlterioreValorePredefinitoDescrizione { get; set; }
    public string DatoUlterioreValorePredefinitoCodice { get; set; }
    public string Codice { get; set; }
    public long? LinkId { get; set; }
    public long? TagId { get; set; }
    public long? DatoUlterioreValorePredefinitoId { get; set; }
  }

  public class LinkDettaglioDtoSave : Base.DtoSave.BaseCodiceDtoSave
  {
    public long? LinkId { get; set; }
    public long? TagId { get; set; }
    public long? DatoUlterioreValorePredefinitoId { get; set; }
  }
}
