using System;
using System.Collections.Generic;
using System.Linq;
using VelroVel.Cloud.Core.Dto.Anagrafiche.PrezzoAcquisto;
using VelroVel.Cloud.Porting.Services.Base;

namespace VelroVel.Cloud.Porting.Services.Upload.Anagrafiche
{
    /// <summary>
    /// I prezzi di acquisto (TabPrezziAcquisto) per fornitore, codice dell'articolo presso il fornitore e varianti: il
    /// prodotto è quello delle varianti dell'articolo che ha quel codice presso il fornitore (TabArticoliFornitori).
    /// </summary>
    public class TabPrezziAcquistoPortingService : BaseUploadPortingService<PrezzoAcquistoDtoSave, PrezzoAcquistoDtoSave, PrezzoAcquistoDto>
    {
        private const string ArticoloFornitore = "FROM TabArticoliFornitori af WHERE af.IdFornitore = t.idFornitore AND af.CodiceArticoloFornitore = t.CodiceArticoloFornitore";

        private const string Prodotto = "FROM TabArticoliFornitori af JOIN tabarticoli_varianti v ON v.idArticolo = af.IdArticolo AND v.idVariante1 = t.idVariante1 AND v.idVariante2 = t.idVariante2 " +
                                        "AND v.idVariante3 = t.idVariante3 WHERE af.IdFornitore = t.idFornitore AND af.CodiceArticoloFornitore = t.CodiceArticoloFornitore";

        public TabPrezziAcquistoPortingService(OptionManagerIdentifier optionManagerIdentifier) : base(optionManagerIdentifier)
        {
        }

        protected override string TabellaDue => "TabPrezziAcquisto";

        protected override string[] ChiaviTabellaDue => new[] { "idFornitore", "idVariante1", "idVariante2", "idVariante3" };

        protected override string ChiaveStringTabellaDue => "CodiceArticoloFornitore";

        protected override string ColonneDto => $"ISNULL((SELECT TOP 1 af.IdCloud {ArticoloFornitore}), 0) AS ArticoloFornitoreId, ISNULL((SELECT TOP 1 v.IdCloud {Prodotto}), 0) AS ProdottoId, " +
                                                "ISNULL((SELECT IdCloud FROM tabValute WHERE Valuta = t.valuta), 0) AS ValutaId";

        /// <summary>
        /// Fornitore, codice dell'articolo presso il fornitore, varianti 1, 2 e 3.
        /// </summary>
        public override string ChiaveRaccordo => "TabPrezziAcquisto.idFornitore:{0}.CodiceArticoloFornitore:{1}.idVariante1:{2}.idVariante2:{3}.idVariante3:{4}";

        protected override object[] ValoriChiaveRaccordo(DueKeyWrapper dueKeyWrapper)
        {
            return new object[] { dueKeyWrapper.IntKeys[0], CodiceInChiaveRaccordo(dueKeyWrapper.StringKey), dueKeyWrapper.IntKeys[1], dueKeyWrapper.IntKeys[2], dueKeyWrapper.IntKeys[3] };
        }

        /// <summary>
        /// Il codice del fornitore come lo scrivono le chiavi di raccordo: senza spazi, con l'apostrofo scritto _APICE_.
        /// </summary>
        internal static string CodiceInChiaveRaccordo(string codice)
        {
            return codice?.Replace(" ", "").Replace("'", "_APICE_");
        }

        /// <summary>
        /// Per il prezzo delle chiavi, i prodotti che ha nel cloud: (IdCloud del prezzo, IdCloud del prodotto, fornitore).
        /// Nessuno se il prezzo non c'è più o non ha un prodotto.
        /// </summary>
        public IEnumerable<Tuple<long?, long?, int?>> GetFromChiaveTabellaDue(DueKeyWrapper dueKeyWrapper)
        {
            return LeggiRigheDue($"SELECT t.IdCloud AS IdCloudPrezzo, p.IdCloud AS IdCloudProdotto, p.IdFornitore FROM TabPrezziAcquisto t CROSS APPLY (SELECT v.IdCloud, af.IdFornitore {Prodotto}) p " +
                                 $"WHERE {WhereChiavi("t.")}", ParametriChiavi(dueKeyWrapper))
                .Select(x => Tuple.Create(x.Value<long?>("IdCloudPrezzo"), x.Value<long?>("IdCloudProdotto"), x.Value<int?>("IdFornitore"))).ToList();
        }
    }
}
