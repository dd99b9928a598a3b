namespace VelroVel.Cloud.Core.Dto.Documenti.FatturaSpesa
{
    using VelroVel.Cloud.Core.Dto.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// A charge on an invoice, stored without tax with its tax id.
    /// </summary>
    public class FatturaSpesaDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Identificativo fattura
        /// </summary>
        public long FatturaId { get; set; }

        /// <summary>
        /// Tipo di spesa applicata al documento
        /// </summary>
        public DocumentoSpeseType DocumentoSpeseType { get; set; }

        /// <summary>
        /// Importo da associare alla spesa senza Imposta
        /// </summary>
        public decimal ImportoSenzaImposta { get; set; }

        /// <summary>
        /// Identificativo imposta
        /// </summary>
        public long ImpostaId { get; set; }
    }

    /// <summary>
    /// Save payload matching FatturaSpesaDto.
    /// </summary>
    public class FatturaSpesaDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Identificativo fattura
        /// </summary>
        public long FatturaId { get; set; }

        /// <summary>
        /// Tipo di spesa applicata al documento
        /// </summary>
        public DocumentoSpeseType DocumentoSpeseType { get; set; }

        /// <summary>
        /// Importo da associare alla spesa senza Imposta
        /// </summary>
        public decimal ImportoSenzaImposta { get; set; }

        /// <summary>
        /// Identificativo imposta
        /// </summary>
        public long ImpostaId { get; set; }
    }
}
