/*
 * Defines the read and save shapes of a mini-comanda line. MiniComandaDettaglioDto builds on
 * BaseAziendaEntityDto and MiniComandaDettaglioDtoSave builds on BaseEntityDtoSave, yet both
 * declare the same line fields with the same types and defaults. MiniComandaId ties each line to
 * its parent record in MiniComandaDto. A field added to one class has to be added to the other to
 * keep the two shapes aligned.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System;

namespace VelroVel.Cloud.Core.Dto.MiniComanda
{
    public class MiniComandaDettaglioDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Non-nullable, so a line built without a parent carries 0 rather than null.
        /// </summary>
        public long MiniComandaId { get; set; }

        public long? ProdottoId { get; set; }

        public string Prodotto_Descrizione { get; set; }

        public int Riga { get; set; }

        public decimal Quantita { get; set; }

        public decimal Prezzo { get; set; }

        /// <summary>
        /// The explicit null and false initialisers on this and the following fields match the
        /// defaults the types would have anyway.
        /// </summary>
        public long? CategoriaId { get; set; } = null;

        public int? Turno { get; set; } = null;

        public bool IsVariazione { get; set; } = false;

        public int? RigaVariazione { get; set; } = null;

        public int? Ordinamento { get; set; } = null;

        public decimal QuantitaMezza { get; set; }

        /// <summary>
        /// Held as its own value; nothing in this class derives it from Prezzo and Quantita.
        /// </summary>
        public decimal PrezzoComplessivo { get; set; }

        public bool IsOmaggio { get; set; }

        public long? ImpostaId { get; set; }

        public DateTime? DataProduzione { get; set; }

        public int? RigaMezza { get; set; }

        public string Promozione_Descrizione { get; set; }

        public long? VarianteProdottoFormatoId { get; set; }

        public string VarianteProdottoFormatoDescrizione { get; set; }

        public int? FormatoDue { get; set; }
    }

    public class MiniComandaDettaglioDtoSave : BaseEntityDtoSave
    {
        public long MiniComandaId { get; set; }

        public long? ProdottoId { get; set; }

        public string Prodotto_Descrizione { get; set; }

        public int Riga { get; set; }

        public decimal Quantita { get; set; }

        public decimal Prezzo { get; set; }

        public long? CategoriaId { get; set; } = null;

        public int? Turno { get; set; } = null;

        public bool IsVariazione { get; set; } = false;

        public int? RigaVariazione { get; set; } = null;

        public int? Ordinamento { get; set; } = null;

        public decimal QuantitaMezza { get; set; }

        public decimal PrezzoComplessivo { get; set; }

        public bool IsOmaggio { get; set; }

        public long? ImpostaId { get; set; }

        public DateTime? DataProduzione { get; set; }

        public int? RigaMezza { get; set; }

        public string Promozione_Descrizione { get; set; }

        public long? VarianteProdottoFormatoId { get; set; }

        public string VarianteProdottoFormatoDescrizione { get; set; }

        public int? FormatoDue { get; set; }
    }
}
