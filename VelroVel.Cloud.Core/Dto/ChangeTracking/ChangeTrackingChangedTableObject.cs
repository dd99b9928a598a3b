/*
 * One row describing a change to a tracked table. The SYS_CHANGE_* fields are named after the
 * columns that SQL Server change tracking returns, and the rest carry the row's own key, audit and
 * type values. Fields that may be absent are nullable, so a missing value stays null instead of
 * becoming zero or false.
 */
using System;

namespace VelroVel.Cloud.Core.Dto.ChangeTracking
{
    public class ChangeTrackingChangedTableObject
    {
        /// <summary>
        /// Ordine is a plain int, and nothing here sets a rule on its range or uniqueness.
        /// </summary>
        public int Ordine { get; set; }
        public string TabellaZefiro { get; set; }
        public string TipoTabellaZefiro { get; set; }
        public long? SYS_CHANGE_VERSION { get; set; }
        public long? SYS_CHANGE_CREATION_VERSION { get; set; }
        /// <summary>
        /// Holds the operation code as text, such as I, U or D in SQL Server change tracking.
        /// </summary>
        public string SYS_CHANGE_OPERATION { get; set; }
        public long Id { get; set; }
        public long? AziendaId { get; set; }
        public string UsernameCreaz { get; set; }
        public string UsernameMod { get; set; }
        public DateTime? DataCreaz { get; set; }
        public DateTime? DataMod { get; set; }
        /// <summary>
        /// Unlike the non-nullable Is* role flags below, these state flags are bool?, so null stays
        /// distinct from false.
        /// </summary>
        public bool? IsEliminato { get; set; }
        public DateTime? DataEliminazione { get; set; }
        public bool? IsVisibile { get; set; }
        public bool? IsDistribuibile { get; set; }
        public bool? IsBloccato { get; set; }
        public string ChiaveRaccordo { get; set; }
        public long? Id2 { get; set; }
        public int? NaturaCategoriaType { get; set; }
        /// <summary>
        /// Non-nullable, so a missing value reads as false.
        /// </summary>
        public bool IsCliente { get; set; }
        public bool IsFornitore { get; set; }
        public bool IsContatto { get; set; }
        public bool IsUtente { get; set; }
        public bool IsAgente { get; set; }
        public bool IsVettore { get; set; }
        public bool IsFattorino { get; set; }
        public bool IsPersonale { get; set; }
        public bool IsMateriaPrima { get; set; }
        public bool IsProdottoFinito { get; set; }
        public bool IsSemilavorato { get; set; }
        public bool IsVariazione { get; set; }
        public long? ProdottoId { get; set; }
        public long? ListinoId { get; set; }
        public long? DistintaBaseId { get; set; }
        public int? MenuRistorazionePrezzoType { get; set; }
        public long? CategoriaCombinazioneId { get; set; }
        public long? ArticoloId { get; set; }
        public long? CategoriaId { get; set; }
        public long? OggettoGraficoRecordId { get; set; }
        public long? OggettoGraficoEntitaId { get; set; }
        public int? OggettoGraficoDispositivoType { get; set; }
        public long? ImmagineEntitaId { get; set; }
        public long? ImmagineRecordId { get; set; }
        public long? UnitaMisuraId { get; set; }
        public long? ImmagineOggettoGraficoRecordId { get; set; }
        public long? ImmagineOggettoGraficoEntitaId { get; set; }
        public int? PosizioneType { get; set; }
        public long? PagamentoId { get; set; }

        /// <summary>
        /// Two plain switches with no initializer, so both start false.
        /// </summary>
        public bool IsAggiornaUsandoIdCloud { get; set; }
        public bool IsAggiornaChiaveDue { get; set; }
    }
}
