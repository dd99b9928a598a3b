/*
 * Links a GruppoSoggetto to a Categoria. Both keys are nullable, so a row can name only one side
 * or neither.
 */
using VelroVel.Cloud.Core.Entities.Base;

namespace VelroVel.Cloud.Core.Entities.Anagrafiche
{
    public class GruppoSoggettoCategoria : BaseAziendaCodiceEntity
    {
        public virtual GruppoSoggetto GruppoSoggetto { get; set; }
        public long? GruppoSoggettoId { get; set; }

        public virtual Categoria Categoria { get; set; }
        public long? CategoriaId { get; set; }
    }
}
