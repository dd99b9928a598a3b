namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoIncasso
{
    using VelroVel.Cloud.Core.Dto.Base;
    using System;

    /// <summary>
    /// A collection on a receipt, stored with tax included, unlike the charges which are without
    /// tax.
    /// </summary>
    public class ScontrinoIncassoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Identificativo scontrino
        /// </summary>
        public long ScontrinoId { get; set; }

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
    /// Save payload matching ScontrinoIncassoDto.
    /// </summary>
    public class ScontrinoIncassoDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Identificativo scontrino
        /// </summary>
        public long ScontrinoId { get; set; }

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
