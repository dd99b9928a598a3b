/*
 * Read-side delivery-type record holding a code, a description, a list colour, four behaviour
 * flags and an order-entry mode enum. The enum's value is also shown as a description string.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.TipologiaConsegna
{
    public class TipologiaConsegnaDto : VelroVel.Cloud.Core.Dto.Base.BaseAziendaEntityDto
    {
        public string ModalitaInserimentoOrdineTypeDescrizione { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public string ColoreLista { get; set; }
        public bool IsPredefinito { get; set; }
        public bool IsNonApplicarePromozioni { get; set; }
        /// <summary>
        /// The enum is non-nullable, so an unassigned instance holds its zero member rather than
        /// null.
        /// </summary>
        public FwkEnumeratori.ModalitaInserimentoOrdineType ModalitaInserimentoOrdineType { get; set; }
        public bool IsStampaSubitoComanda { get; set; }
        public bool IsSegnalaNonAperte { get; set; }
		
        public TipologiaConsegnaDto()
        {
        }
    }
}
