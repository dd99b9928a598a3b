/*
 * Represents a license with a nature type, tied to a required software type and a required
 * Soggetto, and owning its detail rows.
 */
using VelroVel.Cloud.Core.Entities.Abilitazione;
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Licenze
{
    public class Licenza : BaseAziendaAnagraficaEntity
    {
        /// <summary>
        /// The detail set starts empty, so a new license can take details before it is saved
        /// without a null check.
        /// </summary>
        public Licenza()
        {
            LicenzeDettagli = new HashSet<LicenzaDettaglio>();
        }

        public LicenzaNaturaType LicenzaNaturaType { get; set; }
   

        public virtual TipoSoftware TipoSoftware { get; set; }
        public long TipoSoftwareId { get; set; }

        public virtual Soggetto Soggetto { get; set; }
        public long SoggettoId { get; set; }

        public virtual ICollection<LicenzaDettaglio> LicenzeDettagli { get; set; }


    }
}
