/*
 * Holds a maximum unit price, with tax and before discount, for one ListinoId, optionally narrowed
 * by CategoriaCombinazioneId. Next to it sit display strings for the list and its currency and
 * nullable ids, codes and descriptions for the category and combination.
 */
using VelroVel.Cloud.Core.Dto.Base;
using VelroVel.Cloud.Core.Dto.Base.DtoSave;
using VelroVel.Cloud.Core.Entities;
using static VelroVel.Cloud.Core.FwkEnumeratori;

namespace VelroVel.Cloud.Core.Dto.Anagrafiche.ListinoDettaglioPrezzoMassimo
{
    public class ListinoDettaglioPrezzoMassimoDto : BaseAziendaEntityDto
    {
        public string ListinoDescrizione { get; set; }

        public string ListinoValutaDescrizione { get; set; }

        public string ListinoValutaSimbolo { get; set; }

        public long? CategoriaCombinazioneCombinazioneId { get; set; }
        
        public long? CategoriaCombinazioneCategoriaId { get; set; }
        
        public string CategoriaCombinazioneCategoriaCodice { get; set; }
        
        public string CategoriaCombinazioneCategoriaDescrizione { get; set; }
        
        public string CombinazioneDescrizioneComposita { get; set; }

        public long ListinoId { get; set; }
        
        public long? CategoriaCombinazioneId { get; set; }
        
        /// <summary>
        /// Example: a value of 25.00 here gets its currency symbol from ListinoValutaSimbolo; the
        /// decimal itself has no currency and, being non-nullable, reads 0 when unset.
        /// </summary>
        public decimal PrezzoMassimoUnitarioSenzaScontoConImposta { get; set; }
    }
}
