/*
 * Per-table change-tracking status. Compared with ChangeTrackingRecordSincronizzati, it adds a
 * pending count and a detection time, and it makes the synced count nullable.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ChangeTrackingTableStatusObject
    {
        public string NomeTabellaDue { get; set; }
        public long RecordDaSincronizzareCount { get; set; }
        /// <summary>
        /// This has no default, so if unset it is DateTime.MinValue.
        /// </summary>
        public DateTime DataOraRilevazione { get; set; }
        public long? RecordSincronizzatiCount { get; set; }
        public double? CadenzaInMillisecondi { get; set; }
        public FwkEnumeratori.StatoSincronizzazioneType StatoSincronizzazioneType { get; set; }
        public DateTime? ProssimoControlloDateTime { get; set; }
    }
}
