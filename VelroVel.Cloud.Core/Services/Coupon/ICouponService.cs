namespace VelroVel.Cloud.Core.Services.Coupon
{
#pragma warning disable 1591 // Disable warning CS1591 when generating swagger api
    using VelroVel.Cloud.Core.Entities.Coupon;
    using VelroVel.Cloud.Core.Services.Base;
    using System.Collections.Generic;
    using System.Threading.Tasks;

    /// <summary>
    /// Definisce le funzionalità core dei servizi per l'entità presente
    /// </summary>
    public interface ICouponService : IBaseAziendaService<Coupon>
    {
        #region Crea Coupon
        /// <summary>
        /// Genera il codice coupon con prefisso e randomico, motivo randomico.
        /// </summary>
        /// <param name="prefisso">Prefisso</param>
        /// <param name="lunghezzaParteRandom">Lunghezza parte randomica, Default: 6</param>
        /// <returns>Codice univoco coupon</returns>
        string GeneraCodiceCoupon(string prefisso, int? lunghezzaParteRandom = null);
        #endregion

        /// <summary>
        /// Per recuperare tutti coupon del soggetto specificato
        /// </summary>
        /// <param name="soggettoId">Id soggetto</param>
        /// <returns>Ritorna lista dei coupon</returns>
        Task<List<Coupon>> GetAllSoggettoCouponAsync(long soggettoId);
    }
#pragma warning restore 1591 // Disable warning CS1591 when generating swagger api
}
