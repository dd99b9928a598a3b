/*
 * Places one ArticoloId inside one CategoriaGruppoId with an Ordine position and an IsInclusa
 * flag, alongside Codice, Descrizione and display strings for the article and group.
 */
using VelroVel.Cloud.Core.Dto.Base;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.CategoriaGruppoArticolo
{
    public class CategoriaGruppoArticoloDto : BaseAziendaEntityDto
    {
        public string ArticoloCodice { get; set; }

        public string ArticoloDescrizione { get; set; }

        public string CategoriaGruppoDescrizione { get; set; }

        public string Codice { get; set; }

        public string Descrizione { get; set; }

        public long CategoriaGruppoId { get; set; }

        public long ArticoloId { get; set; }

        /// <summary>
        /// Ordine and IsInclusa are non-nullable, so when unset they read as 0 and false.
        /// </summary>
        public int Ordine { get; set; }

        public bool IsInclusa { get; set; }
    }
}
