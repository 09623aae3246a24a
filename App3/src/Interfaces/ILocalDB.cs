/*
 * Gives access to the local EF Core BaseContext and to clearing all local data.
 */
using App.Common.EFCore;

namespace App3.Interfaces
{
    public interface ILocalDB
    {
        BaseContext GetContext();
        void ClearAll();
    }
}
