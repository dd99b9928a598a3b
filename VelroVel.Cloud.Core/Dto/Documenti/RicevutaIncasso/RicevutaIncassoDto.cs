namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaIncasso
{
    using VelroVel.Cloud.Core.Dto.Base;
    using System;

    /// <summary>
    /// A collection on a receipt document, stored with tax included.
    /// </summary>
    public class RicevutaIncassoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Identificativo ricevuta
        /// </summary>
        public long RicevutaId { get; set; }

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
    /// Save payload matching RicevutaIncassoDto.
    /// </summary>
    public class RicevutaIncassoDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Identificativo ricevuta
        /// </summary>
        public long RicevutaId { get; set; }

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
