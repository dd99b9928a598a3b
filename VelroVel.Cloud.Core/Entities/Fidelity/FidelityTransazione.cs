/*
 * Records one fidelity transazione: its FidelityTipoTransazione, the required Fidelity and an
 * optional FidelityFiglia, the required FidelityIniziativa and an optional FidelityRegola. It also
 * holds an optional Entita with a document id and a GUID string. It stores the montante value and
 * an optional importo, each with its own optional Valuta, a text log of the montante calculation,
 * and an optional premio given as an Articolo or a CouponRegola. None of its navigation properties
 * is virtual.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Coupon;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Entities.Fidelity
{
    public class FidelityTransazione : BaseAziendaAnagraficaEntity
    {
        public FidelityTipoTransazione FidelityTipoTransazione { get; set; }
        public long FidelityTipoTransazioneId { get; set; }

        public Core.Entities.Fidelity.Fidelity Fidelity { get; set; }
        public long FidelityId { get; set; }

        public Core.Entities.Fidelity.Fidelity FidelityFiglia { get; set; }
        public Nullable<long> FidelityFigliaId { get; set; }

        public FidelityIniziativa FidelityIniziativa { get; set; }
        public long FidelityIniziativaId { get; set; }

        public FidelityRegola FidelityRegola { get; set; }
        public Nullable<long> FidelityRegolaId { get; set; }

        public Entita Entita { get; set; }
        public Nullable<long> EntitaId { get; set; }

        /// <summary>
        /// DocumentoId has no navigation property, so nothing loads the document with this entity,
        /// and GuidDocumento is a separate string that nothing here checks against it.
        /// </summary>
        public Nullable<long> DocumentoId { get; set; }
        public string GuidDocumento { get; set; }
        /// <summary>
        /// ValoreMontanteTransazione is a plain decimal and always has a value, while
        /// ImportoTransazione below may be null.
        /// </summary>
        public decimal ValoreMontanteTransazione { get; set; }

        public Valuta ValutaValoreMontanteTransazione { get; set; }
        public Nullable<long> ValutaValoreMontanteTransazioneId { get; set; }

        public Nullable<decimal> ImportoTransazione { get; set; }

        public Valuta ValutaImportoTransazione { get; set; }
        public Nullable<long> ValutaImportoTransazioneId { get; set; }

        public string LogCalcoloValoreMontanteTransazione { get; set; }

        // premio
        public Articolo ArticoloPremio { get; set; }
        public Nullable<long> ArticoloPremioId { get; set; }

        public CouponRegola CouponRegolaPremio { get; set; }
        public Nullable<long> CouponRegolaPremioId { get; set; }
    }
}
