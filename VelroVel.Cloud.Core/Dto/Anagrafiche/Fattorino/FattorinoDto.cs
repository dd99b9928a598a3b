/*
 * Read and save shapes for a delivery rider linked to a subject, meaning a person or party record.
 * The read model adds the subject's names and text labels for its three enum states. The save
 * model keeps only the subject id, the numeric limits, the default flag and the enum values.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Fattorino
{
    /// <summary>
    /// Each of the three enums has a string label beside it. The labels are plain properties and
    /// are not derived from the enum values inside this class.
    /// </summary>
    public class FattorinoDto : BaseAziendaEntityDto
    {
        public string SoggettoNome { get; set; }
        public string SoggettoCognome { get; set; }
        public string SoggettoDescrizione { get; set; }
        public string StatoFattorinoTypeDescrizione { get; set; }
        public string StatusOperativoFattorinoTypeDescrizione { get; set; }
        public string DocumentoDaStampareDopoConsegnaFattorinoTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public long SoggettoId { get; set; }
        /// <summary>
        /// Both decimals are nullable, so an unset duration or capacity stays null, not 0.
        /// </summary>
        public decimal? DurataConsegna { get; set; }
        public decimal? PortataMassima { get; set; }
        public bool IsPredefinito { get; set; }
        public FwkEnumeratori.StatoFattorinoType StatoFattorinoType { get; set; }
        public FwkEnumeratori.StatusOperativoFattorinoType StatusOperativoFattorinoType { get; set; }
        public FwkEnumeratori.DocumentoDaStampareDopoConsegnaFattorinoType DocumentoDaStampareDopoConsegnaFattorinoType { get; set; }
    }

    /// <summary>
    /// It carries no description strings, so only the enum values and ids can be written through
    /// it.
    /// </summary>
    public class FattorinoDtoSave : Core.Dto.Base.DtoSave.BaseCodiceDescrizioneEmptyAllowedDtoSave
    {
        public long SoggettoId { get; set; }
        public decimal? DurataConsegna { get; set; }
        public decimal? PortataMassima { get; set; }
        public bool IsPredefinito { get; set; }
        public FwkEnumeratori.StatoFattorinoType StatoFattorinoType { get; set; }
        public FwkEnumeratori.StatusOperativoFattorinoType StatusOperativoFattorinoType { get; set; }
        public FwkEnumeratori.DocumentoDaStampareDopoConsegnaFattorinoType DocumentoDaStampareDopoConsegnaFattorinoType { get; set; }
    }
}
