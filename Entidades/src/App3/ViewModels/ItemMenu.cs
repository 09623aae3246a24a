using Xamarin.Forms;

namespace App3.ViewModels
{
    /// <summary>
    /// One tile of the main menu: its icon, caption and command.
    /// </summary>
    public class ItemMenu
    {
        public string Icon { get; set; }

        public bool IsEnable { get; set; } = true;

        public Command ItemCommand { get; set; }

        public string Name { get; set; }
    }
}
