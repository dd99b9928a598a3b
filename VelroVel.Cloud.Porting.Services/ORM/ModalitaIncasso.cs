/*
 * Adds a nullable long IdCloud to the partial ModalitaIncasso class.
 */
namespace VelroVel.Cloud.Porting.Services.ORM
{
    public partial class ModalitaIncasso
    {
        public long? IdCloud { get; set; }
    }
}
