/*
 * Save-side delivery-type shape that declares the colour, the four flags and the order-entry mode.
 * The mode description string is not declared here, and all flags default to false.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.TipologiaConsegna
{
    public class TipologiaConsegnaDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public string ColoreLista { get; set; }
        public bool IsPredefinito { get; set; }
        public bool IsNonApplicarePromozioni { get; set; }
        public FwkEnumeratori.ModalitaInserimentoOrdineType ModalitaInserimentoOrdineType { get; set; }
        public bool IsStampaSubitoComanda { get; set; }
        public bool IsSegnalaNonAperte { get; set; }
        
        public TipologiaConsegnaDtoSave()
        {
        }
    }
}
