/*
 * Returns two codes: one for the montante, one for the transaction.
 */
namespace VelroVel.Cloud.Core.Dto.Fidelity
{
    public class AggiornaMontanteFidelityOutputDto
    {
        public string CodiceFidelityMontante { get; set; }
        public string CodiceFidelityTransazione { get; set; }
    }
}
