/*
 * Flat row that combines quantities with descriptive text for a ProdottoId and MagazzinoId. Both
 * are plain longs with no navigation properties, so this class defines no relationships, and every
 * description is a copy held in its own column. Like the other Giacenza types it extends
 * BaseAziendaAnagraficaEntity, but it has no UnitaMisura reference; unit symbols arrive as four
 * separate strings instead.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche.Giacenza
{
    public class GiacenzaRaggruppata : BaseAziendaAnagraficaEntity
    {
        public long ProdottoId { get; set; }
        public long MagazzinoId { get; set; }

        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }

        public string MagazzinoDescrizione { get; set; }
        public string ArticoloCodice { get; set; }
        public string ArticoloDescrizione { get; set; }
        /// <summary>
        /// Reparto and Categoria each come as two levels, with Id and descrizione side by side. The
        /// Ids are nullable, so either level may be absent.
        /// </summary>
        public long? RepartoLiv1Id { get; set; }
        public long? RepartoLiv2Id { get; set; }
        public string RepartoDescrizioneLiv1 { get; set; }
        public string RepartoDescrizioneLiv2 { get; set; }
        public long? CategoriaLiv1Id { get; set; }
        public long? CategoriaLiv2Id { get; set; }
        public string CategoriaDescrizioneLiv1 { get; set; }
        public string CategoriaDescrizioneLiv2 { get; set; }
        public string ProduttoreCodice { get; set; }
        public string ProduttoreDescrizione { get; set; }
        public string ArticoloCodiceArticoloProduttore { get; set; }

        public string UnitaMisuraVenditaSimbolo { get; set; }
        public string UnitaMisuraAcquistoSimbolo { get; set; }
        public string UnitaMisuraMagazzinoSimbolo { get; set; }
        public string UnitaMisuraGiacenzaSimbolo { get; set; }

        public string BarcodeCodice { get; set; }
        public string ArticoloFornitoreCodice { get; set; }
        public string FornitoreRagioneSocialeNomeCognome { get; set; }
        /// <summary>
        /// Variante1 to Variante10 are ten fixed string slots.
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
    }
}
