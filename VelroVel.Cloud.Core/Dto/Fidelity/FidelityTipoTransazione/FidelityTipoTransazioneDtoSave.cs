/*
 * Read and save DTOs for a fidelity transaction type, each declaring CoefficienteMoltiplicativo,
 * three IsFidelityTipoMontanteModalitaType flags and an optional FidelityTipoTransazioneStornoId.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Fidelity.FidelityTipoTransazione
{
    public class FidelityTipoTransazioneDto : BaseAziendaEntityDto
    {
        public string Codice { get; set; }

        public string Descrizione { get; set; }

        /// <summary>
        /// Non-nullable decimal, so an omitted coefficient arrives as 0.
        /// </summary>
        public decimal CoefficienteMoltiplicativo { get; set; }

        /// <summary>
        /// Three independent flags; nothing here stops more than one of them, or none, from being
        /// true.
        /// </summary>
        public bool IsFidelityTipoMontanteModalitaTypePunti { get; set; }

        public bool IsFidelityTipoMontanteModalitaTypeImporto { get; set; }

        public bool IsFidelityTipoMontanteModalitaTypePrepagata { get; set; }

        public System.Int64? FidelityTipoTransazioneStornoId { get; set; }
    }




    public class FidelityTipoTransazioneDtoSave : BaseCodiceDescrizioneDtoSave
    {
        public decimal CoefficienteMoltiplicativo { get; set; }

        public bool IsFidelityTipoMontanteModalitaTypePunti { get; set; }

        public bool IsFidelityTipoMontanteModalitaTypeImporto { get; set; }

        public bool IsFidelityTipoMontanteModalitaTypePrepagata { get; set; }

        public System.Int64? FidelityTipoTransazioneStornoId { get; set; }
    }
}
