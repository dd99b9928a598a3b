/*
 * Read shape of one detail row of a GruppoAbilitativo. It repeats every id, enum and flag that
 * GruppoAbilitativoDettaglioDtoSave carries and adds display strings that the save shape does not
 * have: entity code and description, and enum and company descriptions.
 */
using VelroVel.Cloud.Core.Dto.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.GruppoAbilitativoDettaglio
{
    public class GruppoAbilitativoDettaglioDto : BaseAziendaEntityDto
    {
        public string EntitaCodice { get; set; }
        public string EntitaDescrizione { get; set; }
        public string AziendaInserimentoDescrizione { get; set; }
        public string TipologiaEntitaTypeDescrizione { get; set; }
        public string GruppoEntitaTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public long GruppoAbilitativoId { get; set; }
        /// <summary>
        /// Nullable, unlike GruppoEntitaType below, which holds the enum's zero value when never
        /// set.
        /// </summary>
        public long? EntitaId { get; set; }
        public TipologiaEntitaType? TipologiaEntitaType { get; set; }
        public GruppoEntitaType GruppoEntitaType { get; set; }
        /// <summary>
        /// Four independent flags, each false unless set.
        /// </summary>
        public bool IsLettura { get; set; }
        public bool IsInserimento { get; set; }
        public bool IsAggiornamento { get; set; }
        public bool IsEliminazione { get; set; }
        public long? AziendaInserimentoId { get; set; }
        public bool IsAggiornamentoAntenato { get; set; }
        public bool IsEliminazioneAntenato { get; set; }
        public bool IsAggiornamentoAntenatoConDuplicazione { get; set; }
    }
}
