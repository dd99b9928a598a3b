/*
 * Links an external login, given by LoginProvider and ProviderKey, to one AspNetUsers row through
 * UserId.
 */
namespace VelroVel.Cloud.Core.Entities.Login
{
    public class AspNetUserLogins
    {
        public string LoginProvider { get; set; }
        public string ProviderKey { get; set; }
        public string UserId { get; set; }

        public virtual AspNetUsers AspNetUsers { get; set; }
    }
}
