/*
 * Editable fields of an article as submitted for save: the same ids, flags, dates and quantities
 * as ArticoloDto, without its descriptive, price and stock fields. Codice and Descrizione are not
 * declared here, unlike in ArticoloDto, and the class derives from BaseCodiceDescrizioneDtoSave.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo
{
    public class ArticoloDtoSave : BaseCodiceDescrizioneDtoSave
    {
        /// <summary>
        /// Every reference id is nullable; leaving one null submits the article with that link
        /// empty.
        /// </summary>
        public long? UnitaMisuraVenditaId { get; set; }
        public long? UnitaMisuraAcquistoId { get; set; }
        public long? UnitaMisuraMagazzinoId { get; set; }
        public long? RepartoId { get; set; }
        public long? CategoriaId { get; set; }
        public string CodiceArticoloProduttore { get; set; }
        public long? ProduttoreId { get; set; }
        /// <summary>
        /// Plain bool flags default to false, so an omitted flag arrives as false and cannot be
        /// told apart from an explicit false.
        /// </summary>
        public bool IsMovimentaGiacenza { get; set; }
        public bool IsAcquisto { get; set; }
        public bool IsVendita { get; set; }
        public long? ImpostaId { get; set; }
        public string SchedaTecnica { get; set; }
        public bool IsAttivo { get; set; }
        public bool IsBloccaConGiacenzaAZero { get; set; }
        public string CodicePluSingleTicket { get; set; }
        public DateTime? DataControllo { get; set; }
        public DateTime? DisponibileDal { get; set; }
        public decimal? QuantitaMinimaVendita { get; set; }
        public bool IsEscludiDaFidelity { get; set; }
        public bool IsObbligoOrdineClienteSuddivisione { get; set; }
        public bool IsObbligoOrdineClienteNota { get; set; }
        public bool IsArrotondamento { get; set; }
        public bool IsCodiceBilancia { get; set; }
        public string CodicePluBilancia { get; set; }
        public int? RepartoBilancia { get; set; }
        public decimal? Tara { get; set; }
        public bool IsAbilitaTracciabilita { get; set; }
        public bool IsAbilitaModificaPrezzoBilancia { get; set; }
        public long? UnitaMisuraColloId { get; set; }

    }
}
