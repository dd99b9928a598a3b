/*
 * Declares entities that carry an IsPredefinito flag together with an AziendaId.
 */
namespace VelroVel.Cloud.Core.Entities.Base
{
    public interface IIsPredefinitoEntity
    {
        bool IsPredefinito { get; set; }
        long AziendaId { get; set; }
    }
}
