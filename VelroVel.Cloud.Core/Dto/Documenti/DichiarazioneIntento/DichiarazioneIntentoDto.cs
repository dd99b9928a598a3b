/*
 * Defines the read and save shapes of a DichiarazioneIntento. The save type adds nothing to the
 * inherited code and description.
 */
namespace VelroVel.Cloud.Core.Dto.Documenti.DichiarazioneIntento
{
    using VelroVel.Cloud.Core.Dto.Base;

    public class DichiarazioneIntentoDto : BaseAziendaEntityDto
    {
        public string? Codice { get; set; }
        public string? Descrizione { get; set; }
    }

    public class DichiarazioneIntentoDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {

    }
}
