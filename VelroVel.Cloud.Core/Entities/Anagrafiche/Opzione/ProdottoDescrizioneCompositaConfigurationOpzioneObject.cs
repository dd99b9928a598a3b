/*
 * Plain object, not an entity, holding a Tokens list that stays null until it is set and a
 * configuration string.
 */
using System.Collections.Generic;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche.Opzione
{
    public class ProdottoDescrizioneCompositaConfigurationOpzioneObject
    {
        public List<string> Tokens { get; set; }
        public string ProdottoDescrizioneCompositaConfiguration { get; set; }
    }
}
