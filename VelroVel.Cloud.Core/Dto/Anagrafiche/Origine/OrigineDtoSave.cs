/*
 * Save-side origin shape that adds the three flags and the SMS text on top of its base. It
 * declares no code or description itself.
 */
namespace VelroVel.Cloud.Core.Dto.Anagrafiche.Origine
{
    public class OrigineDtoSave : VelroVel.Cloud.Core.Dto.Base.DtoSave.BaseCodiceDescrizioneDtoSave
    {
        public bool IsCliente { get; set; }
        public bool IsComanda { get; set; }
        public bool IsInvioNotificaAutomatica { get; set; }
        public string TestoNotificaSMS { get; set; }
        
        public OrigineDtoSave()
        {
        }
    }
}
