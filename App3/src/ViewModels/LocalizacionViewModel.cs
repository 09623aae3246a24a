/*
 * Derives from the Localizacion model and adds no members of its own.
 */
namespace App3.ViewModels
{
    using App3.Models;

    public class LocalizacionViewModel : Localizacion
    {
        public LocalizacionViewModel()
        {
        }
    }
}
