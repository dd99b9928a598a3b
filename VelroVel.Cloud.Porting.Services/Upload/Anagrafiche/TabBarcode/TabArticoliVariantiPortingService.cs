/*
 * Turns each tabarticoli_varianti row, keyed by article and three variant ids, into a cloud
 * product with an optional combination and one combination detail per non-zero variant. The insert
 * build reads the row through ColonneDto, adds details only for positive variant keys and passes
 * the result to Popola with the row. Helper queries count an article's rows, insert or delete a
 * row by its keys, and read or write the cloud ids of the combination and its details in their own
 * columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Combinazione;
using VelroVel.Cloud.Core.Dto.Anagrafiche.CombinazioneDettaglio;
using VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche.TabBarcode
{
    /// <summary>
    /// Le varianti degli articoli (tabarticoli_varianti): ogni riga è un prodotto dell'articolo. Le varianti con id
    /// maggiore di 0 fanno la combinazione del prodotto, con un dettaglio per variante; la riga tiene gli IdCloud del
    /// prodotto (IdCloud), della combinazione e dei dettagli. Una riga il cui articolo non c'è più si toglie.
    /// </summary>
    public class TabArticoliVariantiPortingService : BaseUploadPortingService<ProdottoPortingSave, ProdottoPortingSave, ProdottoDto>
    {
        public TabArticoliVariantiPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "tabarticoli_varianti";

        /// <summary>
        /// The order matters: IntKeys[0] is the article and IntKeys[1..3] are variants 1 to 3, the
        /// same order the insert statement and the detail loop rely on.
        /// </summary>
        protected override string[] ChiaviTabellaDue => new[] { "idArticolo", "idVariante1", "idVariante2", "idVariante3" };

        /// <summary>
        /// Codice and Descrizione are the three variant ids joined with dots, so variants 5, 0 and
        /// 7 give "5.0.7". IsCancellaRecord is 1 when the article has no tabArticoli row, and 0
        /// otherwise.
        /// </summary>
        protected override string ColonneDto => "(SELECT IdCloud FROM tabArticoli WHERE IdArticolo = t.idArticolo) AS ArticoloId, " +
                                                "CONCAT(t.idVariante1, '.', t.idVariante2, '.', t.idVariante3) AS Codice, CONCAT(t.idVariante1, '.', t.idVariante2, '.', t.idVariante3) AS Descrizione, " +
                                                "(SELECT IdCloud FROM tabAnagraficaVarianti WHERE ID = t.idVariante1) AS VarianteProdotto1Id, " +
                                                "(SELECT IdCloud FROM tabAnagraficaVarianti WHERE ID = t.idVariante2) AS VarianteProdotto2Id, " +
                                                "(SELECT IdCloud FROM tabAnagraficaVarianti WHERE ID = t.idVariante3) AS VarianteProdotto3Id, " +
                                                "CAST(CASE WHEN EXISTS (SELECT 1 FROM tabArticoli WHERE IdArticolo = t.idArticolo) THEN 0 ELSE 1 END AS bit) AS IsCancellaRecord";

        public override ProdottoPortingSave FromDbToDtoInsert(DueKeyWrapper dueKeyWrapper, ProdottoDto entityDto = null)
        {
            // A missing row gives null before any detail or DTO is built.
            var rigaDue = GetRigaDue(dueKeyWrapper);
            if (rigaDue == null)
            {
                return null;
            }

            var dettagli = new List<CombinazioneDettaglioDtoSaveWrapper>();
            // Range(1, 3) yields 1, 2 and 3, and only positions whose key is above 0 are kept.
            // Keys {10, 5, 0, 7} give details for variants 1 and 3 only, with NumeroVariante set
            // to 1 and 3.
            foreach (var numero in Enumerable.Range(1, 3).Where(numero => dueKeyWrapper.IntKeys[numero] > 0))
            {
                // Each detail starts from the same row, so the details differ only in
                // VarianteProdottoId and NumeroVariante.
                var combinazioneDettaglioDtoSave = FromRigaDue<CombinazioneDettaglioDtoSave>(rigaDue);
                // The variant's IdCloud is read from the column that matches its number; a NULL
                // (no tabAnagraficaVarianti row or no cloud id yet) becomes 0.
                combinazioneDettaglioDtoSave.VarianteProdottoId = (long?)rigaDue[$"VarianteProdotto{numero}Id"] ?? 0;
                dettagli.Add(new CombinazioneDettaglioDtoSaveWrapper { CombinazioneDettaglioDtoSave = combinazioneDettaglioDtoSave, NumeroVariante = numero });
            }

            // Only the product DTO receives entityDto as its base.
            // IsCombinazioneDtoSaveValorizzato is false when every variant key is 0, as in {10, 0,
            // 0, 0}, and the detail list is then empty.
            return Popola(new ProdottoPortingSave
            {
                ProdottoDtoSave = FromRigaDue<ProdottoDtoSave>(rigaDue, entityDto),
                CombinazioneDtoSave = FromRigaDue<CombinazioneDtoSave>(rigaDue),
                CombinazioniDettaglioDtoSaveWrapper = dettagli,
                IsCombinazioneDtoSaveValorizzato = dettagli.Any()
            }, rigaDue);
        }

        public override ProdottoPortingSave FromDbToDtoUpdate(DueKeyWrapper dueKeyWrapper, ProdottoDto entityDto = null)
        {
            // Update returns exactly what the insert build gives for the same key.
            return FromDbToDtoInsert(dueKeyWrapper, entityDto);
        }

        #region Righe e IdCloud delle parti del prodotto
        /// <summary>
        /// Quante righe di varianti ha l'articolo.
        /// </summary>
        public int ArticoloPresenteInTabArticoliVariantiDue(int idArticolo)
        {
            // This returns the number of rows for the article rather than a true or false value,
            // so 0 means the article has none.
            return Convert.ToInt32(EseguiDue("SELECT COUNT(*) FROM tabarticoli_varianti WHERE idArticolo = @IdArticolo", new { IdArticolo = idArticolo }));
        }

        /// <summary>
        /// Aggiunge la riga delle chiavi (il prodotto delle varianti predefinite di un articolo che non ne ha).
        /// </summary>
        public void InserisciRigaDue(DueKeyWrapper dueKeyWrapper)
        {
            // The parameters @Chiave0 to @Chiave3 are listed in the same order as the columns
            // idArticolo and idVariante1 to idVariante3.
            EseguiDue($"{ContextChangeTracking}INSERT INTO tabarticoli_varianti (idArticolo, idVariante1, idVariante2, idVariante3) VALUES (@Chiave0, @Chiave1, @Chiave2, @Chiave3)", dueKeyWrapper);
        }

        public void DeleteRecordFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            EseguiDue($"{ContextChangeTracking}DELETE FROM tabarticoli_varianti WHERE {WhereChiavi()}", dueKeyWrapper);
        }

        /// <summary>
        /// Scrive dueKeyWrapper.IdCloud nella colonna della riga: IdCloudCombinazione o IdCloudCombinazioneDettaglioVariante1..3.
        /// </summary>
        public void AggiornaIdCloudDue(DueKeyWrapper dueKeyWrapper, string nomeColonna)
        {
            // nomeColonna becomes part of the SQL text, not a parameter, so it must be one of the
            // row's IdCloud columns. The value is bound as @IdCloud and only the row matching all
            // four keys changes.
            EseguiDue($"{ContextChangeTracking}UPDATE tabarticoli_varianti SET {nomeColonna} = @IdCloud WHERE {WhereChiavi()}", dueKeyWrapper, new { dueKeyWrapper.IdCloud });
        }

        /// <summary>
        /// Each of these getters reads one IdCloud column of the keyed row through LeggiIdCloud.
        /// </summary>
        public long? GetIdCloudCombinazioneFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper) => LeggiIdCloud(dueKeyWrapper, "IdCloudCombinazione");

        public long? GetIdCloudCombinazioneDettaglioVariante1FromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper) => LeggiIdCloud(dueKeyWrapper, "IdCloudCombinazioneDettaglioVariante1");

        public long? GetIdCloudCombinazioneDettaglioVariante2FromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper) => LeggiIdCloud(dueKeyWrapper, "IdCloudCombinazioneDettaglioVariante2");

        public long? GetIdCloudCombinazioneDettaglioVariante3FromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper) => LeggiIdCloud(dueKeyWrapper, "IdCloudCombinazioneDettaglioVariante3");

        private long? LeggiIdCloud(DueKeyWrapper dueKeyWrapper, string nomeColonna)
        {
            // A null query result gives null; any other result is converted to long.
            return EseguiDue($"SELECT {nomeColonna} FROM tabarticoli_varianti WHERE {WhereChiavi()}", dueKeyWrapper) is object idCloud ? Convert.ToInt64(idCloud) : (long?)null;
        }
        #endregion
    }
}
