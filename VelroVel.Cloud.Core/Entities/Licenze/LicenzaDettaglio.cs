/*
 * Holds one detail of a required parent license. User count, expiry and license type are all
 * nullable, so any of them may be absent on a row.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class LicenzaDettaglio: BaseAziendaAnagraficaEntity
    {

        public virtual Licenza Licenza { get; set; }
        public long  LicenzaId { get; set; }

        public Int32? NumeroUtenti { get; set; }
        public DateTime? Scadenza { get; set; }
        public LicenzaType? LicenzaType { get; set; }


    }
}
