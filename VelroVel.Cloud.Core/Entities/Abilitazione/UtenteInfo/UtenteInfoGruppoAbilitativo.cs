/*
 * A permission group as seen by the user snapshot: a nullable Id, code, description, and type with
 * its text, followed by a row of feature flags. Every flag is a plain bool defaulting to false, so
 * a new instance grants none of them, unlike CRUD, whose flags start true.
 */
using FwkEnumeratori = VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Entities.Abilitazione.UtenteInfo
{
    public class UtenteInfoGruppoAbilitativo
    {
        #region Public Properties
        public long? Id { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public FwkEnumeratori.GruppoAbilitativoType GruppoAbilitativoType { get; set; }
        public string GruppoAbilitativoTypeDescrizione { get; set; }
        public bool IsVisualizzaRibaltatore { get; set; }
        public bool IsAbilitaModificaDashboard { get; set; }
        public bool IsAbilitaDashboardDinamica { get; set; }
        public bool IsAmministratore2Bit { get; set; }
        public bool IsOperatoreModuloChecklist { get; set; }
        public bool IsAbilitaChangeTrackingStatus { get; set; }
        public bool IsReportEnableEdit { get; set; }
        public bool IsReportEnablePermission { get; set; }
        #endregion
    }
}
