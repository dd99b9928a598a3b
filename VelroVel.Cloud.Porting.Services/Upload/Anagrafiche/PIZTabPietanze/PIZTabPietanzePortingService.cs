/*
 * Maps each dish row to an article save made of the article, retail and restaurant parts, two
 * images, graphic objects and prices. The last four reuse the category service's helpers. The row
 * is read once per call and feeds every part, each paired with the matching part of the cloud copy
 * when one is given. GetRecordDue gives the typed row. AggiornaIdCloudProdottoDue writes the
 * product's cloud id, which the ingredient tables read back through IdCloudProdotto.
 */
using System;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRetail;
using VelroVel.Cloud.Core.Dto.Anagrafiche.ArticoloRistorazione;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.ORM;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.PIZTabPietanze
{
    /// <summary>
    /// Le pietanze (PIZ_tabPietanze), articoli con i dati della ristorazione, le immagini, un oggetto grafico per tipo
    /// di dispositivo e i prezzi. Il prodotto dell'articolo ha il suo IdCloud nella colonna IdCloudProdotto.
    /// </summary>
    public class PIZTabPietanzePortingService : BaseUploadPortingService<ArticoloPortingSave, ArticoloPortingSave, ArticoloPorting>
    {
        public PIZTabPietanzePortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabPietanze";

        protected override string[] ChiaviTabellaDue => new[] { "idPietanza" };

        /// <summary>
        /// The normal and takeaway VAT codes both go through tabAliquoteIva by Codice. IsVendita
        /// and IsProdottoFinito are fixed to true for every dish.
        /// </summary>
        protected override string ColonneDto =>
            "CAST(t.idPietanza AS nvarchar(20)) AS Codice, (SELECT IdCloud FROM PIZ_tabCategorie WHERE idCategoria = t.IdCategoria) AS CategoriaId, " +
            "(SELECT IdCloud FROM tabAliquoteIva WHERE Codice = t.CodiceIva) AS ImpostaId, (SELECT IdCloud FROM tabAliquoteIva WHERE Codice = t.CodiceIvaAsporto) AS ImpostaAsportoId, " +
            "CAST(1 AS bit) AS IsVendita, CAST(1 AS bit) AS IsProdottoFinito";

        public override ArticoloPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // A missing row gives null, not an empty save.
            return rigaDue == null ? null : new ArticoloPortingSave
            {
                ArticoloDtoSave = FromRigaDue<ArticoloDtoSave>(rigaDue, entityDto?.ArticoloDto),
                ArticoloRetailDtoSave = FromRigaDue<ArticoloRetailDtoSave>(rigaDue, entityDto?.ArticoloRetailDto),
                ArticoloRistorazioneDtoSave = FromRigaDue<ArticoloRistorazioneDtoSave>(rigaDue, entityDto?.ArticoloRistorazioneDto),
                ImmagineDtoSave = PIZTabCategoriePortingService.Immagine(rigaDue, entityDto?.ImmagineDto),
                ImmagineTotemDtoSave = PIZTabCategoriePortingService.Immagine(rigaDue, entityDto?.ImmagineTotemDto),
                OggettiGraficiDtoSave = PIZTabCategoriePortingService.OggettiGrafici(rigaDue, entityDto?.OggettiGraficiDto),
                PrezziDue = PIZTabCategoriePortingService.PrezziDue(rigaDue)
            };
        }

        public override ArticoloPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public ArticoloPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public ArticoloPortingSave FromDbToDtoUpdateAlternative(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// La riga DUE, per le anagrafiche a cui rimanda; null se non c'è più.
        /// </summary>
        public PIZ_tabPietanze GetRecordDue(DueKeyWrapper dueKeyWrapper)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            // Popola copies the row into a new PIZ_tabPietanze; the variations subclass hides this
            // method with its own record type.
            return rigaDue == null ? null : Popola(new PIZ_tabPietanze(), rigaDue);
        }

        #region Prodotto
        /// <summary>
        /// Scrive l'IdCloud del wrapper, che è quello del prodotto, nella colonna IdCloudProdotto.
        /// </summary>
        public void AggiornaIdCloudProdottoDue(DueKeyWrapper dueKeyWrapper)
        {
            // The table name comes from TabellaDue, so a subclass that overrides it, such as the
            // variations service, writes to its own table.
            EseguiDue($"{ContextChangeTracking}UPDATE {TabellaDue} SET IdCloudProdotto = @IdCloud WHERE {WhereChiavi()}", dueKeyWrapper, new { dueKeyWrapper.IdCloud });
        }

        public long? GetIdCloudProdottoFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            // When the query returns no value, the result is null; any other value is converted to
            // long, so 42 gives 42.
            return EseguiDue($"SELECT IdCloudProdotto FROM {TabellaDue} WHERE {WhereChiavi()}", dueKeyWrapper) is object idCloud ? Convert.ToInt64(idCloud) : (long?)null;
        }
        #endregion
    }
}
