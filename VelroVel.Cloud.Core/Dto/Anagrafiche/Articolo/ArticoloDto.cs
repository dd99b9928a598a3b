/*
 * Read-side shape of an article record. It carries the article's own ids, flags, dates and
 * quantities together with text, price and stock values for the records it links to, so the linked
 * records' text arrives alongside their ids. The editable subset is ArticoloDtoSave, which has the
 * same properties from UnitaMisuraVenditaId to UnitaMisuraColloId. ArticoloDtoSave has none of the
 * descriptive, price or stock fields declared above them.
 */
using VelroVel.Cloud.Core.Dto.Base;
using System;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Articolo
{
    public class ArticoloDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// The properties from here down to ListinoDettaglioPrezzoUnitarioSenzaScontoSenzaImposta
        /// hold text and values of related records: producer, units, tax, department, category,
        /// supplier and prices. ArticoloDtoSave has no matching property for any of them.
        /// </summary>
        public string ProduttoreDescrizione { get; set; }
        public string UnitaMisuraVenditaDescrizione { get; set; }
        public string UnitaMisuraAcquistoDescrizione { get; set; }
        public string UnitaMisuraMagazzinoDescrizione { get; set; }
        public string ImpostaDescrizione { get; set; }
        /// <summary>
        /// Unlike ImpostaId this is not nullable, so it cannot express an absent tax. A 0 may mean
        /// a zero rate or no linked tax, and ImpostaId tells the two apart.
        /// </summary>
        public decimal ImpostaPercentuale { get; set; }
        public string ImpostaCodice { get; set; }
        public string RepartoDescrizione { get; set; }
        public string CategoriaDescrizione { get; set; }
        public string UnitaMisuraColloCodice { get; set; }
        public string UnitaMisuraColloDescrizione { get; set; }
        public string CategoriaPath { get; set; }
        public string RepartoPath { get; set; }
        public string ArticoloFornitoreCodice { get; set; }
        public string ArticoloFornitoreSoggettoDescrizione { get; set; }
        /// <summary>
        /// Non-nullable like ImpostaPercentuale, so a 0 here cannot be told apart from a missing
        /// purchase price or list price.
        /// </summary>
        public decimal PrezzoAcquistoPrezzoAcquistoUnitarioConScontoSenzaImposta { get; set; }
        /// <summary>
        /// Stock level held as text, not a number, so it has to be parsed before it can be summed
        /// or compared.
        /// </summary>
        public string GiacenzaString { get; set; }
        public decimal ListinoDettaglioPrezzoUnitarioSenzaScontoSenzaImposta { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        /// <summary>
        /// The reference ids are nullable, so each link to a unit of measure, department, category,
        /// producer or tax is optional and null means no link.
        /// </summary>
        public long? UnitaMisuraVenditaId { get; set; }
        public long? UnitaMisuraAcquistoId { get; set; }
        public long? UnitaMisuraMagazzinoId { get; set; }
        public long? RepartoId { get; set; }
        public long? CategoriaId { get; set; }
        public string CodiceArticoloProduttore { get; set; }
        public long? ProduttoreId { get; set; }
        public bool IsMovimentaGiacenza { get; set; }
        public bool IsAcquisto { get; set; }
        public bool IsVendita { get; set; }
        public string ImmagineCopertinaMiniatura { get; set; }
        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        public long? ImpostaId { get; set; }
        public string SchedaTecnica { get; set; }
        public bool IsAttivo { get; set; }
        public bool IsBloccaConGiacenzaAZero { get; set; }
        public string CodicePluSingleTicket { get; set; }
        public DateTime? DataControllo { get; set; }
        public DateTime? DisponibileDal { get; set; }
        /// <summary>
        /// Nullable, so null (no minimum set) stays distinct from an explicit 0.
        /// </summary>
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
