/*
 * Read shape for a view row that joins an article, its ArticoloRistorazione record and a graphic
 * object. It carries nullable ids and descriptions for the category, the department and the parent
 * of each. The graphic object adds ordering, colours, code, description and device details. The
 * save shape declares nothing of its own.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.VwOggettoGraficoArticoloArticoloRistorazione
{
  public class VwOggettoGraficoArticoloArticoloRistorazioneDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
  {
    public string ArticoloCodice { get; set; }
    public string ArticoloDescrizione { get; set; }
    public long? ArticoloCategoriaId { get; set; }
    public string ArticoloCategoriaDescrizione { get; set; }
    public long? ArticoloCategoriaCategoriaPadreId { get; set; }
    public string ArticoloCategoriaCategoriaPadreDescrizione { get; set; }
    public long? ArticoloRepartoId { get; set; }
    public string ArticoloRepartoDescrizione { get; set; }
    public long? ArticoloRepartoRepartoPadreId { get; set; }
    public string ArticoloRepartoRepartoPadreDescrizione { get; set; }
    /// <summary>
    /// Five separate flags; nothing in this class stops more than one from being true at once.
    /// </summary>
    public bool ArticoloRistorazioneIsMateriaPrima { get; set; }
    public bool ArticoloRistorazioneIsProdottoFinito { get; set; }
    public bool ArticoloRistorazioneIsSemilavorato { get; set; }
    public bool ArticoloRistorazioneIsVariazione { get; set; }
    public bool ArticoloRistorazioneIsAttivo { get; set; }
    /// <summary>
    /// Graphic-object fields: the order is a nullable int, and the colours are held as strings
    /// rather than as a colour type.
    /// </summary>
    public long? OggettoGraficoEntitaId { get; set; }
    public long? OggettoGraficoRecordId { get; set; }
    public int? OggettoGraficoOrdine { get; set; }
    public string OggettoGraficoBackgroundColor { get; set; }
    public string OggettoGraficoTextColor { get; set; }
    public string OggettoGraficoDescrizione { get; set; }
    public string OggettoGraficoCodice { get; set; }
    public FwkEnumeratori.DispositivoType OggettoGraficoDispositivoType { get; set; }
    public string OggettoGraficoDispositivoTypeDescrizione { get; set; }
    public bool OggettoGraficoIsVisibileDispositivo { get; set; }
    public long? ArticoloId { get; set; }
    public long? ArticoloRistorazioneId { get; set; }
    /// <summary>
    /// The id and the underscore-named members below are non-nullable, unlike
    /// OggettoGraficoEntitaId and OggettoGraficoRecordId above, so they read 0 where those would be
    /// null. Keep the two spellings distinct when filling or reading either set.
    /// </summary>
    public long OggettoGraficoId { get; set; }
    public long OggettoGrafico_EntitaId { get; set; }
    public long OggettoGrafico_RecordId { get; set; }
    public FwkEnumeratori.DispositivoType OggettoGrafico_DispositivoType { get; set; }

  }

  public class VwOggettoGraficoArticoloArticoloRistorazioneDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
  {
  }
}
