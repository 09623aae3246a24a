using System.Threading.Tasks;
using App.Common.WebApi;
using App.Common.ZalviDor.Models;

namespace App.Common.ZalviDor
{
    /// <summary>
    /// Methods of the contact service; ContactServiceRoutes maps each one to its route.
    /// </summary>
    public interface IContactServiceApi : IWebApiServiceInterface
    {
        Task<ContactResponse> AddContact(ContactRequest request);
    }
}
