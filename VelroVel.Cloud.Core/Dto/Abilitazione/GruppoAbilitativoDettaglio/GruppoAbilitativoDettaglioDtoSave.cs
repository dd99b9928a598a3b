/*
 * Write shape of a GruppoAbilitativo detail row, holding the same ids, enums and flags as
 * GruppoAbilitativoDettaglioDto without its description strings.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using static VelroVel.Cloud.Core.FwkEnumeratori;
using System;

namespace VelroVel.Cloud.Core.Dto.Abilitazione.GruppoAbilitativoDettaglio
{
    public class GruppoAbilitativoDettaglioDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// Each new instance gets a fresh random GUID string in the default 36-character hyphenated
        /// form. A row built without an explicit code therefore still carries a distinct one unless
        /// the caller overwrites it.
        /// </summary>
        public string Codice { get; set; } = System.Guid.NewGuid().ToString();
        public long GruppoAbilitativoId { get; set; }
        public long? EntitaId { get; set; }
        public TipologiaEntitaType? TipologiaEntitaType { get; set; }
        public GruppoEntitaType GruppoEntitaType { get; set; }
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
