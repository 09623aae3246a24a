// Stand-in for the post-action satisfaction survey ("avaliação"), whose service and screens are not in
// the project: it asks nothing and lets the action finish.
using App3.Models;
using System.Threading.Tasks;
using Xamarin.Forms;

namespace App3
{
    public static class Global
    {
        public static Task ExecutaAvaliacaoAsync(UsuarioAutenticado usuario, string origem, INavigation navigation)
        {
            return Task.CompletedTask;
        }
    }
}
