using System;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.VarianteProdotto;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Porting.Services.Base;
using VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabArticoli;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// Le variazioni ingrediente delle pietanze (PIZ_tabIngredientiVariazioni): ogni riga dà alla ricetta del prodotto
    /// della pietanza un dettaglio per formato (FORMATO01-05) con l'articolo della variazione, quando la pietanza e la
    /// variazione sono nel cloud. Gli IdCloud dei dettagli e dei prodotti di ogni formato tornano nelle colonne che il
    /// rest service nomina.
    /// </summary>
    public class PIZTabIngredientiVariazioniPortingService : BaseUploadPortingService<ArticoloPortingSave, ArticoloPortingSave, ArticoloPorting>
    {
        public PIZTabIngredientiVariazioniPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "PIZ_tabIngredientiVariazioni";

        protected override string[] ChiaviTabellaDue => new[] { "idRiga" };

        protected override string ColonneDto =>
            "ISNULL((SELECT IdCloudProdotto FROM PIZ_tabPietanze WHERE idPietanza = t.idPietanza), 0) AS ProdottoId, t.idPietanza AS IdPietanzaDue, " +
            "ISNULL((SELECT IdCloud FROM PIZ_tabVariazioni WHERE idVariazione = t.idVariazione), 0) AS ArticoloId, " +
            "ISNULL((SELECT u.IdCloud FROM PIZ_tabVariazioni v INNER JOIN tabUM u ON u.UM = v.UM WHERE v.idVariazione = t.idVariazione), 0) AS UnitaMisuraId";

        /// <summary>
        /// La ricetta della riga; senza dettagli (nulla da caricare) se la riga non c'è più.
        /// </summary>
        public override ArticoloPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                return new ArticoloPortingSave();
            }

            var distintaBase = FromRigaDue<DistintaBaseChangeTrackingObject>(rigaDue);
            if (distintaBase.ProdottoId != 0)
            {
                var formati = _optionManagerIdentifier?.VariantiProdottoDtoRistorazione?.Where(x => x.Codice?.StartsWith("FORMATO") == true).OrderBy(x => x.Codice);
                foreach (var formato in formati ?? Enumerable.Empty<VarianteProdottoDto>())
                {
                    var dettaglio = FromRigaDue<DistintaBaseDettaglioChangeTrackingObject>(rigaDue);
                    dettaglio.VarianteProdottoFormatoId = formato.Id;
                    if (dettaglio.ArticoloId != 0)
                    {
                        distintaBase.DistintaBaseDettaglioChangeTrackingObjects.Add(dettaglio);
                    }
                }
            }

            return new ArticoloPortingSave { DistintaBaseChangeTrackingObject = distintaBase };
        }

        public override ArticoloPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        public ArticoloPortingSave FromDbToDtoInsertAlternative(DueKeyWrapper dueKeyWrapper, ArticoloPorting entityDto = null)
        {
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        /// <summary>
        /// Scrive un IdCloud nella colonna data della riga (IdCloud, IdCloudFormato1-4, IdCloudProdotto,
        /// IdCloudProdottoFormato1-4).
        /// </summary>
        public void AggiornaIdCloudDuePersonalizzata(DueKeyWrapper dueKeyWrapper, long? idCloud, string colonna)
        {
            EseguiDue($"{ContextChangeTracking}UPDATE PIZ_tabIngredientiVariazioni SET [{colonna}] = @IdCloud WHERE {WhereChiavi()}", dueKeyWrapper, new { IdCloud = idCloud });
        }
    }
}
