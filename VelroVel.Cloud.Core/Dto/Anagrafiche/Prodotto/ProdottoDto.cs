/*
 * Describes a product as a save class and a read class. The save class carries the article key and
 * the optional combination, lot, expiry date and serial. The read class repeats these and adds
 * article flags, units of measure, tax, barcodes, stock entries and a cover thumbnail.
 */
using System;
using System.Collections.Generic;
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Object;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Prodotto
{
    /// <summary>
    /// Only the article key is non-nullable; combination, expiry, serial and lot can each be left
    /// empty.
    /// </summary>
    public class ProdottoDtoSave : BaseEntityDtoSave
    {
        public long ArticoloId { get; set; }
        public long? CombinazioneId { get; set; }
        public DateTime? DataScadenza { get; set; }
        public string Seriale { get; set; }
        public long? LottoId { get; set; }
    }

    public class ProdottoDto : BaseAziendaEntityDto
    {
        /// <summary>
        /// Plain bool fields that stay false unless set, including when CombinazioneId is null.
        /// </summary>
        public bool CombinazioneIsRistorazioneDefinizionePrezzo { get; set; }
        public bool CombinazioneIsRistorazioneDefinizionePrezzoMassimo { get; set; }
        public bool CombinazioneIsRistorazioneDefinizioneQuantitaRicetta { get; set; }

        public string ArticoloCodice { get; set; }
        public string ArticoloDescrizione { get; set; }
        public bool ArticoloIsMovimentaGiacenza { get; set; }
        public string ArticoloUnitaMisuraAcquistoSimbolo { get; set; }
        public long? ArticoloUnitaMisuraAcquistoId { get; set; }
        public string ArticoloUnitaMisuraVenditaSimbolo { get; set; }
        public long? ArticoloUnitaMisuraVenditaId { get; set; }
        public string ProdottoDescrizioneComposita { get; set; }
        public bool ArticoloRistorazioneIsMateriaPrima { get; set; }
        public bool ArticoloRistorazioneIsProdottoFinito { get; set; }
        public bool ArticoloRistorazioneIsSemilavorato { get; set; }
        public bool ArticoloRistorazioneIsVariazione { get; set; }
        /// <summary>
        /// No initializer, so it is null until assigned, unlike GiacenzaObjects.
        /// </summary>
        public List<string> ProdottoBarcodes { get; set; }
        public long? ArticoloUnitaMisuraMagazzinoId { get; set; }
        public string ArticoloUnitaMisuraMagazzinoSimbolo { get; set; }
        public long? ArticoloImpostaId { get; set; }
        /// <summary>
        /// Plain decimal next to the nullable ArticoloImpostaId, so an article with no tax key
        /// still reads a rate of 0 by default.
        /// </summary>
        public decimal ArticoloImpostaPercentuale { get; set; }
        public string ArticoloImpostaCodice { get; set; }
        public string ArticoloFornitoreCodice { get; set; }
        /// <summary>
        /// Starts as an empty list, so callers can add to it or iterate it on a fresh instance
        /// without a null check.
        /// </summary>
        public List<GiacenzaObject> GiacenzaObjects { get; set; } = new List<GiacenzaObject>();

        public long ArticoloId { get; set; }
        public long? CombinazioneId { get; set; }
        public DateTime? DataScadenza { get; set; }
        public string Seriale { get; set; }
        /// <summary>
        /// The thumbnail and its alternative text exist only on the read class.
        /// </summary>
        public string ImmagineCopertinaMiniatura { get; set; }
        public string ImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        public long? LottoId { get; set; }
    }
}
