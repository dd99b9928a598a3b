/*
 * Result shapes for stock summed per warehouse, product and unit. There are two read classes with
 * identical property lists, each extending BaseAziendaEntityDto, and two empty save shapes. Each
 * row flattens text from the article, its reparto, categoria and producer, plus a barcode, a
 * supplier code and name, and up to ten variant strings, beside the ids and four decimal
 * quantities. QtaDisponibile is a stored property, not computed here from the other quantities, so
 * whatever fills a row must set it. The two read classes share no base beyond
 * BaseAziendaEntityDto, so a property added to one does not appear in the other.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.GiacenzaSommata
{
    /// <summary>
    /// Modello Giacenza Sommata Dto. Utilizzato anche per ottenere giacenza disponibile.
    /// </summary>
    public class GiacenzaSommataNoAziendaDto : BaseAziendaEntityDto
    {
        //Denormalizzazioni
        public string MagazzinoDescrizione { get; set; }
        /// <summary>
        /// Article code, description and producer code, all flattened as strings.
        /// </summary>
        public string ProdottoArticoloCodice { get; set; }
        public string ProdottoArticoloDescrizione { get; set; }
        public string ProdottoArticoloCodiceArticoloProduttore { get; set; }
        /// <summary>
        /// Parent reparto id held as a string, unlike the long ids further down.
        /// </summary>
        public string ProdottoArticoloRepartoRepartoPadreId { get; set; }
        public string ProdottoArticoloRepartoRepartoPadreDescrizione { get; set; }
        public string ProdottoArticoloRepartoDescrizione { get; set; }
        /// <summary>
        /// Parent categoria id, also held as a string.
        /// </summary>
        public string ProdottoArticoloCategoriaCategoriaPadreId { get; set; }
        public string ProdottoArticoloCategoriaCategoriaPadreDescrizione { get; set; }
        public string ProdottoArticoloCategoriaDescrizione { get; set; }
        public string ProdottoArticoloProduttoreDescrizione { get; set; }
        /// <summary>
        /// Symbol of the unit identified by UnitaMisuraId.
        /// </summary>
        public string UnitaMisuraSimbolo { get; set; }

        //Ids
        public long MagazzinoId { get; set; }
        public long ProdottoId { get; set; }
        public long UnitaMisuraId { get; set; }

        //Dati
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        /// <summary>
        /// Set by whoever fills the row; the class summary names this as the available stock.
        /// </summary>
        public decimal QtaDisponibile { get; set; }

        //Barcode
        public string BarcodeCodice { get; set; }

        //Articolo fornitore
        public string ArticoloFornitoreCodice { get; set; }
        /// <summary>
        /// Supplier name shown together with ArticoloFornitoreCodice.
        /// </summary>
        public string FornitoreRagioneSocialeNomeCognome { get; set; }

        //Varianti
        public string Variante1 { get; set; }
        /// <summary>
        /// Variante1 to Variante10 are fixed string slots, and any slot not set stays null.
        /// </summary>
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
    /// <summary>
    /// Empty save shape, so only the fields of BaseCodiceDescrizioneDtoSave can be sent.
    /// </summary>
    public class GiacenzaSommataNoAziendaDtoSave : BaseCodiceDescrizioneDtoSave
    {

    }
    /// <summary>
    /// Modello Giacenza Sommata Dto. Utilizzato anche per ottenere giacenza disponibile.
    /// </summary>
    public class GiacenzaSommataDto : BaseAziendaEntityDto
    {
        //Denormalizzazioni
        public string MagazzinoDescrizione { get; set; }
        public string ProdottoArticoloCodice { get; set; }
        public string ProdottoArticoloDescrizione { get; set; }
        public string ProdottoArticoloCodiceArticoloProduttore { get; set; }
        /// <summary>
        /// As in the twin class, the parent reparto and categoria ids here are strings, not longs.
        /// </summary>
        public string ProdottoArticoloRepartoRepartoPadreId { get; set; }
        public string ProdottoArticoloRepartoRepartoPadreDescrizione { get; set; }
        public string ProdottoArticoloRepartoDescrizione { get; set; }
        public string ProdottoArticoloCategoriaCategoriaPadreId { get; set; }
        public string ProdottoArticoloCategoriaCategoriaPadreDescrizione { get; set; }
        public string ProdottoArticoloCategoriaDescrizione { get; set; }
        public string ProdottoArticoloProduttoreDescrizione { get; set; }
        /// <summary>
        /// Symbol of the unit identified by UnitaMisuraId.
        /// </summary>
        public string UnitaMisuraSimbolo { get; set; }

        //Ids
        public long MagazzinoId { get; set; }
        public long ProdottoId { get; set; }
        public long UnitaMisuraId { get; set; }

        //Dati
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        /// <summary>
        /// A stored value with no computation in this class, so it must be filled explicitly.
        /// </summary>
        public decimal QtaDisponibile { get; set; }

        //Barcode
        public string BarcodeCodice { get; set; }

        //Articolo fornitore
        public string ArticoloFornitoreCodice { get; set; }
        public string FornitoreRagioneSocialeNomeCognome { get; set; }

        //Varianti
        public string Variante1 { get; set; }
        /// <summary>
        /// The variant slots run up to Variante10, and any slot left unset is null.
        /// </summary>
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
    /// <summary>
    /// Empty save shape carrying only the inherited code and description.
    /// </summary>
    public class GiacenzaSommataDtoSave : BaseCodiceDescrizioneDtoSave
    {

    }
}
