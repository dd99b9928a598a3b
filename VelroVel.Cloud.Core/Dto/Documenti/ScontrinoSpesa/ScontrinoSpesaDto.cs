namespace VelroVel.Cloud.Core.Dto.Documenti.ScontrinoSpesa
{
    using VelroVel.Cloud.Core.Dto.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    /// <summary>
    /// A charge on a receipt, stored without tax with its tax id.
    /// </summary>
    public class ScontrinoSpesaDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Identificativo scontrino
        /// </summary>
        public long ScontrinoId { get; set; }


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
    /// Save payload matching ScontrinoSpesaDto.
    /// </summary>
    public class ScontrinoSpesaDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Identificativo scontrino
        /// </summary>
        public long ScontrinoId { get; set; }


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
