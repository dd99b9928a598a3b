/*
 * Entity Prodotto: only the Articolo, Combinazione, DataScadenza, Seriale and Lotto members are
 * stored. Everything marked NotMapped above them is filled in memory only, so Entity Framework
 * never saves or loads any of it.
 */
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Object;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class Prodotto : BaseAziendaEntity, IBaseProdottoDescrizioneCompositaEntity
    {
        [NotMapped]
        public string ProdottoDescrizioneComposita { get; set; }

        [NotMapped]
        public bool ArticoloRistorazioneIsMateriaPrima { get; set; }
        [NotMapped]
        public bool ArticoloRistorazioneIsProdottoFinito { get; set; }
        [NotMapped]
        public bool ArticoloRistorazioneIsSemilavorato { get; set; }
        [NotMapped]
        public bool ArticoloRistorazioneIsVariazione { get; set; }
        /// <summary>
        /// ProdottoBarcodes has no initialiser and stays null until set, unlike GiacenzaObjects
        /// below, which starts as an empty list.
        /// </summary>
        [NotMapped]
        public List<string> ProdottoBarcodes { get; set; }
        [NotMapped]
        public List<GiacenzaObject> GiacenzaObjects { get; set; } = new List<GiacenzaObject>();
        [NotMapped]
        public long? ArticoloUnitaMisuraMagazzinoId { get; set; }
        [NotMapped]
        public string ArticoloUnitaMisuraMagazzinoSimbolo { get; set; }
        [NotMapped]
        public long? ArticoloImpostaId { get; set; }
        /// <summary>
        /// Nullable decimal, so a missing imposta percentage stays null instead of reading as zero.
        /// </summary>
        [NotMapped]
        public decimal? ArticoloImpostaPercentuale { get; set; }
        [NotMapped]
        public string ArticoloImpostaCodice { get; set; }
        [NotMapped]
        public string ArticoloFornitoreCodice { get; set; }



        public virtual Articolo Articolo { get; set; }
        /// <summary>
        /// Non-nullable, so every Prodotto needs an Articolo; CombinazioneId and LottoId below are
        /// nullable and therefore optional.
        /// </summary>
        public long ArticoloId { get; set; }

        public virtual Combinazione Combinazione { get; set; }
        public long? CombinazioneId { get; set; }

        public DateTime? DataScadenza { get; set; }

        public string Seriale { get; set; }

        public virtual Lotto Lotto { get; set; }
        public long? LottoId { get; set; }
    }
}
