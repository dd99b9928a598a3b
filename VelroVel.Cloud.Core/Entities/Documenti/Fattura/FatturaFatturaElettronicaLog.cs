using System;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti.Fattura
{
    /// <summary>
    /// Tabella dei log nelle varie fasi della fatturazione elettronica
    /// </summary>
    public class FatturaFatturaElettronicaLog : BaseAziendaEntity
    {     
    #region Associazioni
    /// <summary>
    /// Fattura
    /// </summary>
    public virtual Fattura Fattura { get; set; }

    /// <summary>
    /// PK di Fattura
    /// </summary>
    public long FatturaId { get; set; }
    #endregion Associazioni

    #region Properties
    /// <summary>
    /// Se importa il file elettronico, esporta o invio
    /// </summary>
    public FatturaElettronicaEsitoLogType FatturaElettronicaEsitoLogType { get; set; }

    /// <summary>
    /// Esito dell'operazione
    /// </summary>
    public string Log { get; set; }

    /// <summary>
    /// Identificativo SDI
    /// </summary>
    public long? IdSdi { get; set; }

    /// <summary>
    /// Data e ora trasmissione completata dal SID Per le fatture celeri il dato richiesto corrisponde al recapito
    /// </summary>
    public DateTime? DataEsito { get; set; }

    /// <summary>
    /// Data e ora di ricezione fattura elettronica
    /// </summary>
    public DateTime? DataRicezioneDocumento { get; set; }

    
    /// <summary>
    /// Tipologia di Notifica AR
    /// </summary>
    public FatturaElettronicaSdiTipoNotificaARType FatturaElettronicaSdiTipoNotificaARType { get; set; }
    #endregion Properties
  }
}
