/*
 * Places a field on a grid's form: a required GrigliaId, an optional GrigliaColonnaId or
 * DatoUlterioreId, a row, column and tab ordering, a GrigliaTabType value and GroupBox and Tab
 * names. The read class adds descriptions of the column, tab type and DatoUlteriore. The save
 * class derives from BaseCodiceDescrizioneEmptyAllowedDtoSave rather than
 * BaseCodiceDescrizioneDtoSave used by other save classes here.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Licenze.GrigliaForm
{
    public class GrigliaFormDto : BaseAziendaEntityDto
    {
        public string GrigliaColonnaDescrizione { get; set; }
        public string GrigliaTabTypeDescrizione { get; set; }
        public string DatoUlterioreDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public long GrigliaId { get; set; }
        public long? GrigliaColonnaId { get; set; }
        public long? DatoUlterioreId { get; set; }
        /// <summary>
        /// Riga and the two ordering ints are non-nullable, so each is 0 on a new instance unless
        /// set.
        /// </summary>
        public int Riga { get; set; }
        public int OrdinamentoColonna { get; set; }
        public int OrdinamentoTab { get; set; }
        /// <summary>
        /// A non-nullable enum, so an unset value is the enum value 0.
        /// </summary>
        public GrigliaTabType GrigliaTabType { get; set; }
        public string GroupBox { get; set; }
        public string Tab { get; set; }
    }

    public class GrigliaFormDtoSave : BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long GrigliaId { get; set; }
        public long? GrigliaColonnaId { get; set; }
        public long? DatoUlterioreId { get; set; }
        public int Riga { get; set; }
        public int OrdinamentoColonna { get; set; }
        public int OrdinamentoTab { get; set; }
        public GrigliaTabType GrigliaTabType { get; set; }
        public string GroupBox { get; set; }
        public string Tab { get; set; }
    }
}
