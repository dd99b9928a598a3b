namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    using VelroVel.Cloud.Core.Entities.Base;

    /// <summary>
    /// Rappresenta l'entità VarianteProdottoGruppo.
    /// </summary>
    public class VarianteProdottoGruppo : BaseAziendaAnagraficaEntity
    {
    }

}
