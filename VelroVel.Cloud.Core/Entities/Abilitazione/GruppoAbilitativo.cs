/*
 * Entity GruppoAbilitativo: a set of boolean flags plus its GruppoAbilitativoDettaglio rows. The
 * constructor starts the detail collection as an empty HashSet, so a new instance accepts added
 * rows at once.
 */
using VelroVel.Cloud.Core.Entities.Base;
using System.Collections.Generic;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione
{
    public class GruppoAbilitativo : BaseAziendaAnagraficaEntity
    {
        public GruppoAbilitativo()
        {
            GruppoAbilitativoDettagli = new HashSet<GruppoAbilitativoDettaglio>();
        }

        /// <summary>
        /// Defaults to true only on new instances. A row loaded from the database takes the stored
        /// value, and a new instance that is left untouched carries true.
        /// </summary>
        public bool IsAbilitaChangeTrackingStatus { get; set; } = true;
        public GruppoAbilitativoType GruppoAbilitativoType { get; set; }
        public bool IsVisualizzaOpzioniUtente { get; set; }
        public bool IsVisualizzaOpzioniAzienda { get; set; }
        public bool IsVisualizzaRibaltatore { get; set; }
        public bool IsAbilitaModificaDashboard { get; set; }
		public bool IsAbilitaDashboardDinamica { get; set; }

        public bool IsAmministratore2Bit { get; set; }
        public bool IsOperatoreModuloChecklist { get; set; }
        /// <summary>
        /// The two Report flags and IsTemplate are independent booleans; nothing here ties them to
        /// each other.
        /// </summary>
        public bool IsReportEnableEdit { get; set; }
        public bool IsReportEnablePermission { get; set; }
        public bool IsTemplate { get; set; }

        public virtual ICollection<GruppoAbilitativoDettaglio> GruppoAbilitativoDettagli { get; set; }
    }
}
