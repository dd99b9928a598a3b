namespace VelroVel.Cloud.Core.Dto.Base.DtoSave
{
    /// <summary>
    /// Shared fields of every save payload: the writable columns of BaseEntityDto, without the
    /// audit fields that the server sets.
    /// </summary>
    public class BaseEntityDtoSave
    {
        public int Peso { get; set; }
        public bool IsVisibile { get; set; } = true;
        public bool IsDistribuibile { get; set; }
        public string ChiaveRaccordo { get; set; }
        public string UtenteRaccordo { get; set; }
        public byte[] RowVersion { get; set; }
        public bool IsEsclusivoRistorazione { get; set; }
        public bool IsEsclusivoRetail { get; set; }
        public object DatiUlteriori { get; set; }

        /// <summary>
        /// Set by the porting when only the link key is written back, so the update is not
        /// tracked as a change.
        /// </summary>
        public bool IsAggiornaChiaveRaccordoNotTracking { get; set; }
    }
}
