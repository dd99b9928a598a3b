namespace VelroVel.Cloud.Porting.Services.Upload.Documenti
{
    /// <summary>
    /// Quello che testate, righe e pagamenti dei documenti DUE hanno in comune: le espressioni di ColonneDto dei
    /// riferimenti alle altre entità cloud (l'IdCloud della riga DUE a cui la colonna punta).
    /// </summary>
    internal static class DocumentiDue
    {
        /// <summary>
        /// "(SELECT IdCloud FROM tabella WHERE chiave = t.colonna) AS alias": l'IdCloud della riga a cui la colonna punta.
        /// </summary>
        internal static string Rif(string alias, string tabella, string chiave, string colonna, string colonnaIdCloud = "IdCloud") => $"(SELECT {colonnaIdCloud} FROM {tabella} WHERE {chiave} = t.{colonna}) AS {alias}";

        /// <summary>
        /// Come Rif, con 0 dove la riga o il suo IdCloud mancano, per le proprietà long che il cloud vuole sempre.
        /// </summary>
        internal static string RifNonNullo(string alias, string tabella, string chiave, string colonna, string colonnaIdCloud = "IdCloud") => $"ISNULL((SELECT {colonnaIdCloud} FROM {tabella} WHERE {chiave} = t.{colonna}), 0) AS {alias}";

        #region Colonne delle testate
        internal static readonly string Causale = RifNonNullo("TipoDocumentoCausaleDocumentoId", "tabCausali", "IdCausale", "IdCausale");
        internal const string Data = "t.DataCreaz AS DataOraDocumento";
        internal static readonly string Sezionale = RifNonNullo("SezionaleId", "tabBollettari", "Bollettario", "Bollettario");
        internal static readonly string Soggetto = Rif("SoggettoId", "tabClienti", "IdCliente", "IdCliente");
        internal static readonly string UtenteCreazione = Rif("UtenteCreazioneId", "tabUtenti", "IDUtente", "IdUtenteCreazione");
        internal static readonly string Fattorino = Rif("FattorinoId", "PIZ_tabPony", "idPony", "IdPony");
        internal static readonly string Posizione = Rif("PosizioneId", "PIZ_tabTavoli", "idTavolo", "IdTavolo");

        /// <summary>
        /// Causale, data, bollettario, cliente e utente, che ogni testata ha.
        /// </summary>
        internal static readonly string Testata = string.Join(", ", Causale, Data, Sezionale, Soggetto, UtenteCreazione);

        /// <summary>
        /// Le testate di vendita (scontrini, preconti, ricevute, fatture), con il totale come lo contano i conteggi di
        /// Init: magazzino, cassa, tessera e guid hanno colonne con nomi diversi da tabella a tabella.
        /// </summary>
        internal static string TestataVendita(string colonnaMagazzino, string colonnaCassa, string colonnaTessera, string colonnaGuid) => string.Join(", ",
            Testata, Fattorino, Posizione,
            RifNonNullo("ValutaId", "tabValute", "Valuta", "Valuta"),
            Rif("MiniComandaId", "PIZ_tabMiniComande", "idComanda", "IdComanda"),
            Rif("MagazzinoId", "tabMagazzini", "IdMagazzino", colonnaMagazzino),
            Rif("CassaId", "tabCasse", "IdCassa", colonnaCassa),
            Rif("FidelityId", "tabFidelity_Tessere", "ID", colonnaTessera),
            "t.CodiceTessera AS FidelityCodice", $"CAST(t.{colonnaGuid} AS nvarchar(36)) AS Guid", "t.TotaleImporto AS TotaleDocumento");
        #endregion

        #region Colonne delle righe e dei pagamenti
        /// <summary>
        /// Il prodotto della riga: la combinazione dell'articolo con le sue varianti.
        /// </summary>
        internal const string ProdottoArticolo = "(SELECT IdCloud FROM tabarticoli_varianti WHERE idArticolo = t.IdArticolo AND idVariante1 = t.idVariante1 AND idVariante2 = t.idVariante2 AND idVariante3 = t.idVariante3)";

        internal static readonly string Imposta = Rif("ImpostaId", "tabAliquoteIva", "Codice", "CodiceIva");

        /// <summary>
        /// Le righe degli ordini, dei preventivi e dei movimenti: articolo, aliquota, unità di misura e barcode.
        /// </summary>
        internal static readonly string RigaArticolo = string.Join(", ", $"{ProdottoArticolo} AS ProdottoId", Imposta, Rif("UnitaMisuraId", "tabUM", "UM", "UM"), "t.Barcode AS StoricoProdotto_BarcodeCodice");

        /// <summary>
        /// Le righe di vendita: l'articolo o la pietanza, l'utente della comanda, la quantità e il totale netto dello
        /// sconto come li contano i conteggi di Init.
        /// </summary>
        internal static string RigaVendita(string colonnaBarcode) => string.Join(", ",
            $"ISNULL({ProdottoArticolo}, (SELECT IdCloudProdotto FROM PIZ_tabPietanze WHERE idPietanza = t.IdPietanza)) AS ProdottoId",
            Imposta, Rif("UnitaMisuraId", "tabUM", "UM", "UM"), Rif("UtenteVenditaId", "tabUtenti", "IDUtente", "IdUtenteComanda"),
            $"t.{colonnaBarcode} AS StoricoProdotto_BarcodeCodice", "t.Quantita1 AS Quantita", "t.TotaleNettoSconto AS TotalePrezzoRigaConScontoConImposta");

        /// <summary>
        /// La testata della riga o del pagamento (colonna IdTestata): l'IdCloud della testata nel canale della colonna.
        /// </summary>
        internal static string DiTestata(string alias, string tabellaTestata, string colonnaIdCloud = "IdCloud") => Rif(alias, tabellaTestata, "idTestata", "IdTestata", colonnaIdCloud);

        /// <summary>
        /// Come DiTestata, per i pagamenti e le righe la cui testata è una proprietà long.
        /// </summary>
        internal static string DiTestataNonNullo(string alias, string tabellaTestata, string colonnaIdCloud = "IdCloud") => RifNonNullo(alias, tabellaTestata, "idTestata", "IdTestata", colonnaIdCloud);

        internal static readonly string Pagamento = string.Join(", ", RifNonNullo("ModalitaIncassoId", "ModalitaIncasso", "Id", "IdPagamento"), "t.DataPagamento AS DataIncasso");
        #endregion
    }
}
