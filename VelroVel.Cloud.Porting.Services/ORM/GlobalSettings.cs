/*
 * Returns a new ModelVelroVelLegacyContext on each call; a null dtoConnTok uses the DUE connection
 * from the main config.
 */
namespace VelroVel.Cloud.Porting.Services.ORM
{
    public static class GlobalSettings
    {
        public static ModelVelroVelLegacyContext GetVelroVelLegacyContext(string dtoConnTok = null)
        {
            return new ModelVelroVelLegacyContext(dtoConnTok);
        }
    }
}
