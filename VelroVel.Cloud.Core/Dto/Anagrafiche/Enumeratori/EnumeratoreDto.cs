/*
 * Carries a named enumeration as a list of key and value strings.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Enumeratori
{
    public class EnumeratoreDto
    {
        /// <summary>
        /// Starts Valori as an empty list so a new instance can be added to at once; the setter can
        /// still replace it, even with null.
        /// </summary>
        public EnumeratoreDto()
        {
            this.Valori = new List<EnumeratoreChiaveValoreDto>();
        }
        public string Nome { get; set; }
        public ICollection<EnumeratoreChiaveValoreDto> Valori { get; set; }
    }

    public class EnumeratoreChiaveValoreDto
    {
        public string Chiave { get; set; }
        public string Valore { get; set; }
    }
}
