/*
 * Pairs a Username with an IsIdleMode flag that is false unless set.
 */
namespace VelroVel.Cloud.Core.Dto.Licenze
{
    public class IdleModeDto
    {
        public string Username { get; set; }
        public bool IsIdleMode { get; set; }
    }
}
