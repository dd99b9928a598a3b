/*
 * Per-table sync result: the number of records synced, a cadence in milliseconds, a sync-state
 * enum and the next check time.
 */
using System;

namespace VelroVel.Cloud.Core.Object
{
    public class ChangeTrackingRecordSincronizzati
    {
        public string NomeTabellaDue { get; set; }
        public long RecordSincronizzatiCount { get; set; }
        public double? CadenzaInMillisecondi { get; set; }
        public FwkEnumeratori.StatoSincronizzazioneType StatoSincronizzazioneType { get; set; }
        public DateTime? ProssimoControlloDateTime { get; set; }
    }
}
