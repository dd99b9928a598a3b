using System;

namespace VelroVel.Cloud.Core.Dto.Objects
{
    /// <summary>
    /// Request of a counts run on the DUE side; the client sends both fields null once the run is
    /// done.
    /// </summary>
    public class RunConteggiDueJsonDto
    {
        public DateTime? DataEsercizio { get; set; }
        public bool? IsAbilita { get; set; }
    }
}
