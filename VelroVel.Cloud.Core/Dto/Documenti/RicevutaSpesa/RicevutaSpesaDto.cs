namespace VelroVel.Cloud.Core.Dto.Documenti.RicevutaSpesa
{
    using VelroVel.Cloud.Core.Dto.Base;
    using static VelroVel.Cloud.Core.FwkEnumeratori;

    /// <summary>
    /// A charge on a receipt document, stored without tax with its tax id.
    /// </summary>
    public class RicevutaSpesaDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Identificativo ricevuta
        /// </summary>
        public long RicevutaId { get; set; }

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
    /// Save payload matching RicevutaSpesaDto.
    /// </summary>
    public class RicevutaSpesaDtoSave : Base.DtoSave.BaseEntityDtoSave
    {
        /// <summary>
        /// Identificativo ricevuta
        /// </summary>
        public long RicevutaId { get; set; }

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
