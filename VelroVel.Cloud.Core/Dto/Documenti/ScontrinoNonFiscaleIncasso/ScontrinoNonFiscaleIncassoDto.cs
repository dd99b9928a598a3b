namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleIncasso
{
    using VelroVel.Cloud.Core.Dto.Base;
    using System;

    /// <summary>
    /// A collection on a non-fiscal receipt, stored with tax included.
    /// </summary>
    public class ScontrinoNonFiscaleIncassoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Identificativo ScontrinoNonFiscale
        /// </summary>
        public long ScontrinoNonFiscaleId { get; set; }

        /// <summary>
        /// Data incasso
        /// </summary>
        public DateTime DataIncasso { get; set; }

        /// <summary>
        /// Importo da incassare da associare al documento ed al metodo di incasso
        /// </summary>
        public decimal ImportoConImposta { get; set; }
    }

    /// <summary>
    /// Save payload matching ScontrinoNonFiscaleIncassoDto.
    /// </summary>
    public class ScontrinoNonFiscaleIncassoDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Identificativo ScontrinoNonFiscale
        /// </summary>
        public long ScontrinoNonFiscaleId { get; set; }

        /// <summary>
        /// Data incasso
        /// </summary>
        public DateTime DataIncasso { get; set; }

        /// <summary>
        /// Importo da incassare da associare al documento ed al metodo di incasso
        /// </summary>
        public decimal ImportoConImposta { get; set; }
    }
}
