/*
 * DTOs for a fidelity card: an insert/update request with an optional Id, a read DTO that adds
 * type validity details and the card's valid active initiatives, and a save DTO built on a shared
 * codice/descrizione base. All three declare the same core card columns: type, subject, activation
 * and deactivation dates, active flag and parent card. Keep them aligned when adding a column.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Dto.Fidelity.FidelityIniziativa;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity.Fidelity
{
    public class FidelityInsertUpdateDtoSave
    {
        public long? Id { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        /// <summary>
        /// Nullable but [Required], so validation rejects a request that omits the type id instead
        /// of letting it default to 0.
        /// </summary>
        [Required]
        public long? FidelityTipoId { get; set; }

        public long? SoggettoId { get; set; }

        public System.DateTime? DataAttivazione { get; set; }

        public System.DateTime? DataDisattivazione { get; set; }

        /// <summary>
        /// Plain bool, so a request that omits it arrives as false.
        /// </summary>
        public bool IsAttiva { get; set; }

        public long? FidelityPadreId { get; set; }

    }

    public class FidelityDto : BaseAziendaEntityDto
    {
        public string FidelityTipoFidelityTipoValiditaTypeDescrizione { get; set; }

        public int? FidelityTipoGiorniValidita { get; set; }

        public System.DateTime? FidelityTipoDataValiditaDa { get; set; }

        public System.DateTime? FidelityTipoDataValiditaA { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public System.Int64? FidelityTipoId { get; set; }

        public System.Int64? SoggettoId { get; set; }

        public System.DateTime? DataAttivazione { get; set; }

        public System.DateTime? DataDisattivazione { get; set; }

        public bool IsAttiva { get; set; }

        public System.Int64? FidelityPadreId { get; set; }

        /// <summary>
        /// Not initialized, so it stays null unless something assigns it; check it before
        /// iterating.
        /// </summary>
        public List<FidelityIniziativaDto> FidelitiesIniziativeValideAttiveDto { get; set; }
    }




    public class FidelityDtoSave : BaseCodiceEmptyAllowedDescrizioneEmptyAllowedDtoSave
    {
        public System.Int64? FidelityTipoId { get; set; }

        public System.Int64? SoggettoId { get; set; }

        public System.DateTime? DataAttivazione { get; set; }

        public System.DateTime? DataDisattivazione { get; set; }

        public bool IsAttiva { get; set; }

        public System.Int64? FidelityPadreId { get; set; }
    }
}
