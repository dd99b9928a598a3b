/*
 * Maps each bill-of-materials row to two save DTOs. One is the header of the parent article's bill
 * and the other is the detail for the component on that row, both built from the same row read
 * with the extra ColonneDto columns. Component and parent are each resolved to the IdCloud of
 * their article's first variant, or 0 when there is none. All four mapping entry points return the
 * same result. The region methods let a caller reuse a bill IdCloud that another row of the same
 * parent already holds, and write a newly obtained one onto every row of that parent, found
 * through IntKeys[1].
 */
using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBase;
using VelroVel.Cloud.Core.Dto.Anagrafiche.DistintaBaseDettaglio;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le distinte base (tabGestioneDistinteBase): ogni riga è un componente (idArticolo) dell'articolo padre
    /// (idArticoloPadre), un dettaglio della distinta del prodotto del padre nel cloud. La riga tiene l'IdCloud del
    /// dettaglio (IdCloud) e quello della distinta (IdCloudDistintaBase), comune alle righe dello stesso padre.
    /// </summary>
    public class TabGestioneDistinteBasePortingService : BaseUploadPortingService<DistintaBaseDtoSaves, DistintaBaseDtoSaves, DistintaBaseDtos>
    {
        /// <summary>
        /// Subquery template in which {0} becomes a column expression. The ORDER BY makes TOP 1
        /// pick the lowest variant triple: with variants (1,0,0) and (0,2,0) it picks (0,2,0). It
        /// yields NULL when the article has no variants, which ColonneDto turns into 0.
        /// </summary>
        private const string Prodotto = "(SELECT TOP 1 IdCloud FROM tabarticoli_varianti WHERE idArticolo = {0} ORDER BY idVariante1, idVariante2, idVariante3)";

        public TabGestioneDistinteBasePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabGestioneDistinteBase";

        protected override string[] ChiaviTabellaDue => new[] { "Id" };

        /// <summary>
        /// The ProdottoId and ProdottoPadreId columns resolve the component and the parent through
        /// the same template. DistintaBaseId is the bill IdCloud already stored on the row, or 0
        /// before one is written. Codice is the parent article id as text and feeds the header's
        /// ChiaveRaccordo.
        /// </summary>
        protected override string ColonneDto => $"ISNULL({string.Format(Prodotto, "t.idArticolo")}, 0) AS ProdottoId, ISNULL({string.Format(Prodotto, "t.idArticoloPadre")}, 0) AS ProdottoPadreId, " +
                                                "ISNULL(t.IdCloudDistintaBase, 0) AS DistintaBaseId, ISNULL((SELECT IdCloud FROM tabUM WHERE UM = t.UM), 0) AS UnitaMisuraId, " +
                                                "CAST(t.idArticoloPadre AS nvarchar(20)) AS Codice";

        public override DistintaBaseDtoSaves FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, DistintaBaseDtos entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // A row that cannot be read gives no DTO pair at all.
            if (rigaDue == null)
            {
                return null;
            }

            // The row's ProdottoId column holds the component, so the header's ProdottoId is then
            // set to the parent's product. ISNULL guarantees a value for the conversion.
            var distintaBaseDtoSave = FromRigaDue<DistintaBaseDtoSave>(rigaDue, entityDto?.DistintaBaseDto);
            distintaBaseDtoSave.ProdottoId = (long)rigaDue["ProdottoPadreId"];
            // For parent 42 this gives "tabGestioneDistinteBase.idArticoloPadre:42". Every row of
            // that parent therefore shares the same header key.
            distintaBaseDtoSave.ChiaveRaccordo = $"{TabellaDue}.idArticoloPadre:{rigaDue["Codice"]}";
            return new DistintaBaseDtoSaves
            {
                DistintaBaseDtoSave = distintaBaseDtoSave,
                DistintaBaseDettaglioDtoSave = FromRigaDue<DistintaBaseDettaglioDtoSave>(rigaDue, entityDto?.DistintaBaseDettaglioDto)
            };
        }

        /// <summary>
        /// Update builds exactly what insert builds.
        /// </summary>
        public override DistintaBaseDtoSaves FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, DistintaBaseDtos entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public DistintaBaseDtoSaves FromDbToDtoInsertData(DueKeyWrapper dueKeyWrapper, DistintaBaseDtos entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public DistintaBaseDtoSaves FromDbToDtoUpdateData(DueKeyWrapper dueKeyWrapper, DistintaBaseDtos entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        #region Distinta del padre
        /// <summary>
        /// Reads the bill IdCloud stored on the single row whose Id is IntKeys[0].
        /// </summary>
        public long? GetIdCloudDistintaBaseFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiLongDue("SELECT IdCloudDistintaBase FROM tabGestioneDistinteBase WHERE Id = @Id", new { Id = dueKeyWrapper.IntKeys[0] });
        }

        public int? GetIdArticoloPadreFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            // A null result fails the pattern and gives null. Otherwise Convert.ToInt32 turns
            // whatever numeric type the query returns into an int.
            return EseguiDue("SELECT idArticoloPadre FROM tabGestioneDistinteBase WHERE Id = @Id", new { Id = dueKeyWrapper.IntKeys[0] }) is object idArticoloPadre ? Convert.ToInt32(idArticoloPadre) : (int?)null;
        }

        /// <summary>
        /// L'IdCloud della distinta del padre (dueKeyWrapper.IntKeys[1]) che un'altra riga dello stesso padre ha già.
        /// </summary>
        public long? GetIdCloudDistintaBaseFromIdArticoloPadre(DueKeyWrapper dueKeyWrapper)
        {
            // The IS NOT NULL filter skips rows of the parent that have not been given the bill
            // yet. The parameter is null when the key holds only one int.
            return LeggiLongDue("SELECT TOP 1 IdCloudDistintaBase FROM tabGestioneDistinteBase WHERE idArticoloPadre = @idArticoloPadre AND IdCloudDistintaBase IS NOT NULL", new { idArticoloPadre = IdArticoloPadre(dueKeyWrapper) });
        }

        /// <summary>
        /// Scrive l'IdCloud della distinta (dueKeyWrapper.IdCloudSecond) nelle righe del padre (dueKeyWrapper.IntKeys[1]).
        /// </summary>
        public void AggiornaIdCloudSecondDue(DueKeyWrapper dueKeyWrapper)
        {
            // Writes the bill IdCloud onto every row of the parent, not only the current one, so
            // that later rows find it through GetIdCloudDistintaBaseFromIdArticoloPadre.
            EseguiDue($"{ContextChangeTracking}UPDATE tabGestioneDistinteBase SET IdCloudDistintaBase = @IdCloudSecond WHERE idArticoloPadre = @idArticoloPadre", new { dueKeyWrapper.IdCloudSecond, idArticoloPadre = IdArticoloPadre(dueKeyWrapper) });
        }

        /// <summary>
        /// The parent comes from the second int key, or is null when the wrapper holds only the row
        /// Id.
        /// </summary>
        private static int? IdArticoloPadre(DueKeyWrapper dueKeyWrapper) => dueKeyWrapper.IntKeys.Length > 1 ? dueKeyWrapper.IntKeys[1] : (int?)null;
        #endregion
    }
}
