/*
 * Write payload for a CategoriaRistorazione record. It carries the same settings as the read
 * model's members from CategoriaId onward, plus a nullable AziendaId. It has none of the read
 * model's Categoria-prefixed display fields.
 */
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using System.ComponentModel.DataAnnotations;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaRistorazione
{
    public class CategoriaRistorazioneDtoSave : BaseEntityDtoSave
    {
        /// <summary>
        /// Nullable, so a request that omits it leaves null rather than 0.
        /// </summary>
        public long? AziendaId { get; set; }
        /// <summary>
        /// Non-nullable: an omitted value binds as 0.
        /// </summary>
        public long CategoriaId { get; set; }
        public FwkEnumeratori.TurnoCategoriaType TurnoCategoriaType { get; set; }
        public bool IsAbilitaMaggiorazioneAsporto { get; set; }
        /// <summary>
        /// Defaults to 0 when omitted, whatever IsAbilitaMaggiorazioneAsporto is set to.
        /// </summary>
        public decimal PrezzoMaggiorazioneAsportoUnitarioSenzaScontoConImposta { get; set; }
        public int OrdineInComanda { get; set; }
        public int OrdineInDocumento { get; set; }
        public bool IsTavoloInLiberazione { get; set; }
        public bool IsNascondi { get; set; }
        public bool IsEscludiDaCalcoloSconto { get; set; }
        public bool IsEscludiDaCalcoloMaggiorazione { get; set; }
        public bool IsEscludiDaStampaAvanzamentoTurni { get; set; }
        public bool IsCategoriaPerProduzioneAsporto { get; set; }
        public bool IsAbilitaFormati { get; set; }
        public bool IsAbilitaComposizioni { get; set; }
        public bool IsBloccaEmissioneContoNonRiscosso { get; set; }
        public bool IsRistorazioneVariazioniFiltroIngredientiPietanza { get; set; }
        public bool IsRistorazioneVariazioniMostraComunqueAggiunte { get; set; }
        /// <summary>
        /// Plain string, so no Guid format is enforced on input.
        /// </summary>
        public string TurnoConcorrenteGuid { get; set; }
        public bool IsCategoriaSistema { get; set; }
        public bool IsVisualizzazioneElenco { get; set; }
        public bool IsPermettiServitoTotem { get; set; }
        public long? CategoriaSuccessivaId { get; set; }

        public CategoriaRistorazioneDtoSave()
        {
        }
    }
}
