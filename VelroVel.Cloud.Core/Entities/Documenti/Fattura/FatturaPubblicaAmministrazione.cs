using System;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using VelroVel.Cloud.Core.Entities.Documenti.Base;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Documenti.Fattura
{
     /// <summary>
     /// Tabella della pubblica amministrazione per completare la generazione del file elettronico della fattura
     /// </summary>
    public class FatturaPubblicaAmministrazione : BaseAziendaEntity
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
    /// Tipologia del riferimento della pubblica amministrazione
    /// </summary>
    public PubblicaAmministrazioneType PubblicaAmministrazioneType { get; set; }

    /// <summary>
    /// Cig della pubblica amministrazione
    /// </summary>
    public string Cig { get; set; }

    /// <summary>
    /// Cup della pubblica amministrazione
    /// </summary>
    public string Cup { get; set; }

    /// <summary>
    /// Numero del documento riferimento della pubblica amministrazione
    /// </summary>
    public string NumeroDocumento { get; set; }

    /// <summary>
    /// Data del documento di riferimento della pubblica amministrazione
    /// </summary>
    public DateTime? DataDocumento { get; set; }

     /// <summary>
    /// Identificativo del cliente della pubblica amministrazione
    /// </summary>
    public string IdentificativoCliente { get; set; }

    #endregion Properties
  }
}
