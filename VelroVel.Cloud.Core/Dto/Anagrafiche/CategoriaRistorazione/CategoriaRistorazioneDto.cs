/*
 * Read model for a CategoriaRistorazione record. The members prefixed with Categoria hold values
 * of the linked category, including its parent, group, image and nature, together with their
 * descriptions. From CategoriaId on, the remaining members match CategoriaRistorazioneDtoSave one
 * for one, except that the save DTO's AziendaId is exposed here as CategoriaAziendaId. Every
 * member is a plain auto-property with the type's default value until set.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaRistorazione
{
    public class CategoriaRistorazioneDto : Base.BaseAziendaEntityDto
    {
        public string CategoriaCodice { get; set; }
        public string CategoriaDescrizione { get; set; }
        /// <summary>
        /// Nullable ids, so null stands for no parent or group; the matching description strings
        /// are separate members.
        /// </summary>
        public long? CategoriaCategoriaPadreId { get; set; }
        public long? CategoriaCategoriaGruppoId { get; set; }
        public string CategoriaImmagineCopertinaMiniatura { get; set; }
        public string CategoriaImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        /// <summary>
        /// Non-nullable enum, so an unset value is the enum's zero member.
        /// </summary>
        public FwkEnumeratori.NaturaCategoriaType CategoriaNaturaCategoriaType { get; set; }
        public bool CategoriaIsAttiva { get; set; }
        public string CategoriaCategoriaPadreDescrizione { get; set; }
        public string CategoriaCategoriaGruppoDescrizione { get; set; }
        public string TurnoCategoriaTypeDescrizione { get; set; }
        public long? CategoriaAziendaId { get; set; }
        public string OggettoGraficoImmagineCopertinaMiniatura { get; set; }
        public string OggettoGraficoImmagineCopertinaMiniaturaTestoAlternativo { get; set; }
        public long CategoriaId { get; set; }
        public FwkEnumeratori.TurnoCategoriaType TurnoCategoriaType { get; set; }
        public bool IsAbilitaMaggiorazioneAsporto { get; set; }
        /// <summary>
        /// A decimal amount kept apart from IsAbilitaMaggiorazioneAsporto, so a nonzero price can
        /// coexist with that flag set to false.
        /// </summary>
        public decimal PrezzoMaggiorazioneAsportoUnitarioSenzaScontoConImposta { get; set; }
        /// <summary>
        /// Two independent ordering keys; both default to 0, so unset rows tie.
        /// </summary>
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
        /// Typed as string rather than Guid, so its format is not checked by the type.
        /// </summary>
        public string TurnoConcorrenteGuid { get; set; }
        public bool IsCategoriaSistema { get; set; }
        public bool IsVisualizzazioneElenco { get; set; }
        public bool IsPermettiServitoTotem { get; set; }
        /// <summary>
        /// Nullable id of another category; null when none is set.
        /// </summary>
        public long? CategoriaSuccessivaId { get; set; }

        public CategoriaRistorazioneDto()
        {
        }
    }
}
