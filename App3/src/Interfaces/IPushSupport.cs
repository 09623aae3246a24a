/*
 * Push notification support with an enabled flag and async enable, disable and status check.
 */
using System.Threading.Tasks;

namespace App3.Interfaces
{
    public interface IPushSupport
    {
        bool IsEnabled { get; }
        Task Enable();
        Task Disable();
        Task<bool> CheckStatus();
    }
}
