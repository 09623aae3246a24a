/*
 * Wallet pass support: a supported flag, a check for an existing card pass, and show and open
 * actions.
 */
namespace App3.Interfaces
{
    public interface IPassKitSupport
    {
        bool IsSupported { get; }
        bool HasCardPass();
        void ShowCardPass();
        void OpenCardPass();
    }
}
