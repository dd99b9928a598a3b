/*
 * Detail row owned by a required GruppoAbilitativo and carrying a set of boolean flags. The Entita
 * link is optional because EntitaId is nullable, and so are TipologiaEntitaType and
 * AziendaInserimento. GruppoEntitaType is a non-nullable enum, so it always has a value.
 */
using VelroVel.Cloud.Core.Entities.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class GruppoAbilitativoDettaglio : BaseAziendaCodiceEntity
    {
        public virtual GruppoAbilitativo GruppoAbilitativo { get; set; }
        public long GruppoAbilitativoId { get; set; }
        public virtual Entita Entita { get; set; }
        public long? EntitaId { get; set; }
        public TipologiaEntitaType? TipologiaEntitaType { get; set; }
        public GruppoEntitaType GruppoEntitaType { get; set; }
        public bool IsLettura { get; set; }
        public bool IsInserimento { get; set; }
        public bool IsAggiornamento { get; set; }
        public bool IsEliminazione { get; set; }
        /// <summary>
        /// The three Antenato flags are separate booleans; nothing here links them to the four
        /// flags above.
        /// </summary>
        public bool IsAggiornamentoAntenato { get; set; }
        public bool IsEliminazioneAntenato { get; set; }
        public bool IsAggiornamentoAntenatoConDuplicazione { get; set; }
        public virtual Azienda AziendaInserimento { get; set; }
        public long? AziendaInserimentoId { get; set; }
    }
}
