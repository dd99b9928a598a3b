/*
 * Turns each ingredient row into a recipe header for the dish's product, holding one detail for
 * the row's article and unit. Every cloud id comes from that one row. Insert, update and the extra
 * insert path all share this single mapping.
 */
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Gli ingredienti delle pietanze (PIZ_tabIngredienti): ogni riga è un dettaglio della ricetta del prodotto della
    /// pietanza, l'articolo nella sua unità di misura. Senza la pietanza o l'unità di misura non c'è IdPietanzaDue, e
    /// il rest service scarta la riga.
    /// </summary>
    public class PIZTabIngredientiPortingService : BaseUploadPortingService<DistintaBaseChangeTrackingObject, DistintaBaseChangeTrackingObject, DistintaBaseChangeTrackingObject>
    {
        public PIZTabIngredientiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabIngredienti";

        protected override string[] ChiaviTabellaDue => new[] { "idRiga" };

        /// <summary>
        /// ProdottoId reads the dish's IdCloudProdotto and stays 0 until that column is filled.
        /// IdPietanzaDue is NULL unless both the dish row and the unit row exist. For example, dish
        /// 7 present but unit 'KG' absent from tabUM gives an IdPietanzaDue of NULL and a
        /// UnitaMisuraId of 0.
        /// </summary>
        protected override string ColonneDto =>
            "ISNULL((SELECT IdCloudProdotto FROM PIZ_tabPietanze WHERE idPietanza = t.idPietanza), 0) AS ProdottoId, " +
            "CASE WHEN EXISTS (SELECT 1 FROM PIZ_tabPietanze WHERE idPietanza = t.idPietanza) AND EXISTS (SELECT 1 FROM tabUM WHERE UM = t.UM) THEN t.idPietanza END AS IdPietanzaDue, " +
            "ISNULL((SELECT IdCloud FROM tabArticoli WHERE IdArticolo = t.IdArticolo), 0) AS ArticoloId, ISNULL((SELECT IdCloud FROM tabUM WHERE UM = t.UM), 0) AS UnitaMisuraId";

        public override DistintaBaseChangeTrackingObject FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, DistintaBaseChangeTrackingObject entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // With no row for the key, the method returns null, so no recipe is built.
            if (rigaDue == null)
            {
                return null;
            }

            // The header and its detail both read this one row, but only the header is given
            // entityDto.
            var distintaBase = FromRigaDue<DistintaBaseChangeTrackingObject>(rigaDue, entityDto);
            distintaBase.DistintaBaseDettaglioChangeTrackingObjects.Add(FromRigaDue<DistintaBaseDettaglioChangeTrackingObject>(rigaDue));
            return distintaBase;
        }

        public override DistintaBaseChangeTrackingObject FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, DistintaBaseChangeTrackingObject entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public DistintaBaseChangeTrackingObject FromDbToDtoInsertData(DueKeyWrapper dueKeyWrapper, DistintaBaseChangeTrackingObject entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }
    }
}
