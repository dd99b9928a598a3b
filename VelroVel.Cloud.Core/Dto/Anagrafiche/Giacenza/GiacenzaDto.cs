/*
 * Stock row on BaseAziendaEntityDto for one ProdottoId, MagazzinoId and UnitaMisuraId, holding
 * three quantities and an IsImportata flag. Beside them sit display strings for the article,
 * warehouse, producer, two category levels, two department levels and three unit symbols, which
 * GiacenzaDtoSave does not carry.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Entities;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Giacenza
{
    public class GiacenzaDto : BaseAziendaEntityDto
    {
        public string ArticoloCodice { get; set; }
        public string ArticoloDescrizione { get; set; }
        public string ArticoloCodiceArticoloProduttore { get; set; }
        public string MagazzinoDescrizione { get; set; }
        public string ProduttoreDescrizione { get; set; }
        /// <summary>
        /// Liv1 and Liv2 are two separate levels, one string each, so a one-level hierarchy leaves
        /// the Liv2 string unset.
        /// </summary>
        public string CategoriaDescrizioneLiv1 { get; set; }
        public string CategoriaDescrizioneLiv2 { get; set; }
        public string RepartoDescrizioneLiv1 { get; set; }
        public string RepartoDescrizioneLiv2 { get; set; }
        public string UnitaMisuraVenditaSimbolo { get; set; }
        public string UnitaMisuraAcquistoSimbolo { get; set; }
        public string UnitaMisuraMagazzinoSimbolo { get; set; }
        public string Codice { get; set; }
        public string Descrizione { get; set; }

        public long ProdottoId { get; set; }
        public long MagazzinoId { get; set; }
        public long UnitaMisuraId { get; set; }
        /// <summary>
        /// Unlike the other two Giacenza DTOs this type has no QtaDisponibile; its three quantities
        /// are non-nullable decimals that read as 0 when unset.
        /// </summary>
        public decimal QtaGiacenza { get; set; }
        public decimal QtaImpegnata { get; set; }
        public decimal QtaOrdinata { get; set; }
        public bool IsImportata { get; set; }
    }
}
