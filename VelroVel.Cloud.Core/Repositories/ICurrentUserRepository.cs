/*
 * Holds the current user's Username, AspNetUsersId and an IsChangeTrackingUser flag as settable
 * properties.
 */
namespace VelroVel.Cloud.Core.Repositories
{
    public interface ICurrentUserRepository
    {
        string Username { get; set; }
        string AspNetUsersId { get; set; }
        bool IsChangeTrackingUser { get; set; }
    }
}
