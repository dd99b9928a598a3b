/*
 * Extends IBaseAziendaService for OggettoGrafico with a bulk insertion of missing entries from an
 * InserimentoMassivoOggettoGraficoObject and a parameterless image call returning a string.
 */
using VelroVel.Cloud.Core.Entities.Anagrafiche;
using VelroVel.Cloud.Core.Object;
using VelroVel.Cloud.Core.Services.Base;
using System.Threading.Tasks;

namespace VelroVel.Cloud.Core.Services.Anagrafiche
{
    public interface IOggettoGraficoService : IBaseAziendaService<OggettoGrafico>
    {
        Task InserisciOggettoGraficoMancanteAsync(InserimentoMassivoOggettoGraficoObject inserimentoMassivoOggettoGraficoObject);
        Task<string> PortaImmagineSuPuntoCassaAsync();
    }
}
