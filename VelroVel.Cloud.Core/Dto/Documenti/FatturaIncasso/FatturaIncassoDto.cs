namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaIncasso
{
    using VelroVel.Cloud.Core.Dto.Base;
    using System;

    /// <summary>
    /// A collection on an invoice, stored with tax included.
    /// </summary>
    public class FatturaIncassoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Identificativo fattura
        /// </summary>
        public long FatturaId { get; set; }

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
    /// Save payload matching FatturaIncassoDto.
    /// </summary>
    public class FatturaIncassoDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Identificativo fattura
        /// </summary>
        public long FatturaId { get; set; }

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
