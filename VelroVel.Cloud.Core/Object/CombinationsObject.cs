/*
 * Groups a list of Combinazione entities with an int LivelloMax; the constructor sets LivelloMax
 * to zero and Combinazioni to an empty list, so neither starts null.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Object
{
    public class CombinationsObject
    {
        public CombinationsObject()
        {
            LivelloMax = 0;

            Combinazioni = new List<Combinazione>();
        }
        public int LivelloMax { get; set; }


        public List<Combinazione> Combinazioni { get; set; }
    }
}
