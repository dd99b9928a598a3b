namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoNonFiscaleSpesa
{
    using VelroVel.Cloud.Core.Dto.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// A charge on a non-fiscal receipt, stored without tax with its tax id.
    /// </summary>
    public class ScontrinoNonFiscaleSpesaDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Identificativo ScontrinoNonFiscale
        /// </summary>
        public long ScontrinoNonFiscaleId { get; set; }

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
    /// Save payload matching ScontrinoNonFiscaleSpesaDto.
    /// </summary>
    public class ScontrinoNonFiscaleSpesaDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Identificativo ScontrinoNonFiscale
        /// </summary>
        public long ScontrinoNonFiscaleId { get; set; }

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
