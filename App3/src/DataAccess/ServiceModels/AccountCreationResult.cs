/*
 * Enumerates account-creation outcomes; Unknown is zero, so it is the enum's default value.
 */
namespace App3.DataAccess.ServiceModels
{
    public enum AccountCreationResult
    {
        Unknown = 0,
        Failed = 1,
        Success = 2,
        UsernameInUse = 3,
    }
}
