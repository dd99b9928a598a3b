/*
 * Maps a numeric company id to a string location identifier, with no logic of its own.
 */
namespace VelroVel.Cloud.Core.Object.ConteggioPersone
{
    public class MappingAziendaNegozioObject
    {
        #region >> [REGION PROPRIETA']

        public long AziendaIdZefiro { get; set; }
        public string LocationIdentifier { get; set; }

        #endregion
    }
}
