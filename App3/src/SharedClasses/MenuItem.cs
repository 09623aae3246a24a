namespace App3.SharedClasses
{
    /// <summary>
    /// One menu entry. WalgreensHomeViewModel never sets IsModal or Header, so its entries keep the
    /// defaults.
    /// </summary>
    public class MenuItem
    {
        /// <summary>
        /// name of the page
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// icon for hamburger menu
        /// </summary>
        public string IconSource { get; set; }

        /// <summary>
        /// navigation to actual page
        /// </summary>
        public string NavigationUrl { get; set; }

        /// <summary>
        /// does it open a modal window or change the master detail
        /// </summary>
        public bool IsModal { get; set; }

        /// <summary>
        /// is this a section header
        /// </summary>
        public string Header { get; set; }
    }
}
