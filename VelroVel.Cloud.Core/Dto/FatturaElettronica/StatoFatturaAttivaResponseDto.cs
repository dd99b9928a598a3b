/*
 * Holds the status of a sent invoice: an optional IdSdi, outcome message, and outcome and receipt
 * dates. It also has a FatturaElettronicaSdiTipoNotificaARType, which is non-nullable, so it takes
 * the enum's default when unset.
 */
namespace VelroVel.Cloud.Core.Dto.FatturaElettronica
{
    using static VelroVel.Cloud.Core.FwkEnumeratori;
    using System;

    public class StatoFatturaAttivaResponseDto
    {
        public long? IdSdi { get; set; }

        public string? MessaggioEsito { get; set; }

        public DateTime? DataEsito { get; set; }

        public DateTime? DataRicezioneDocumento { get; set; }

        public FatturaElettronicaSdiTipoNotificaARType SdiTipoNotificaAR { get; set; }
    }
}
