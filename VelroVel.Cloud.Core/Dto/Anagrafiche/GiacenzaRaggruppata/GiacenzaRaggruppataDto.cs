/*
 * Read model for one stock row, keyed by a ProdottoId and MagazzinoId pair. It holds three
 * quantities and a flat set of article, reparto, categoria, producer, unit, barcode and supplier
 * strings. Hierarchies and variants are spread over fixed numbered members rather than
 * collections.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.GiacenzaRaggruppata
{
    public class GiacenzaRaggruppataDto : Base.BaseAziendaEntityDto
    {
        public long ProdottoId { get; set; }
        public long MagazzinoId { get; set; }

        /// <summary>
        /// Three independent decimals; each defaults to 0 when not filled.
        /// </summary>
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }

        public string MagazzinoDescrizione { get; set; }

        public string ArticoloCodice { get; set; }
        public string ArticoloDescrizione { get; set; }

        /// <summary>
        /// Two reparto levels as nullable ids, so null means no value at that level; the
        /// descriptions follow as separate strings.
        /// </summary>
        public long? RepartoLiv1Id { get; set; }
        public long? RepartoLiv2Id { get; set; }

        public string RepartoDescrizioneLiv1 { get; set; }
        public string RepartoDescrizioneLiv2 { get; set; }

        /// <summary>
        /// Same two-level layout as the reparto members, for categoria.
        /// </summary>
        public long? CategoriaLiv1Id { get; set; }
        public long? CategoriaLiv2Id { get; set; }

        public string CategoriaDescrizioneLiv1 { get; set; }
        public string CategoriaDescrizioneLiv2 { get; set; }

        public string ProduttoreCodice { get; set; }
        public string ProduttoreDescrizione { get; set; }

        public string ArticoloCodiceArticoloProduttore { get; set; }

        /// <summary>
        /// Four separate unit symbols: vendita, acquisto, magazzino and giacenza.
        /// </summary>
        public string UnitaMisuraVenditaSimbolo { get; set; }

        public string UnitaMisuraAcquistoSimbolo { get; set; }

        public string UnitaMisuraMagazzinoSimbolo { get; set; }

        public string UnitaMisuraGiacenzaSimbolo { get; set; }

        public string BarcodeCodice { get; set; }

        public string ArticoloFornitoreCodice { get; set; }
        public string FornitoreRagioneSocialeNomeCognome { get; set; }

        /// <summary>
        /// Ten fixed slots, Variante1 to Variante10; any slot not filled stays null.
        /// </summary>
        public string Variante1 { get; set; }
        public string Variante2 { get; set; }
        public string Variante3 { get; set; }
        public string Variante4 { get; set; }
        public string Variante5 { get; set; }
        public string Variante6 { get; set; }
        public string Variante7 { get; set; }
        public string Variante8 { get; set; }
        public string Variante9 { get; set; }
        public string Variante10 { get; set; }


        public GiacenzaRaggruppataDto()
        {
        }
    }
}
