/*
 * Adds nothing to BaseCodiceDescrizioneDtoSave, so only its inherited fields are sent.
 */
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.GiacenzaRaggruppata
{
    public class GiacenzaRaggruppataDtoSave : Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {

        public GiacenzaRaggruppataDtoSave()
        {
        }
    }
}
