/*
 * Empty class with only a parameterless constructor; it holds no state or behaviour.
 */
namespace App3
{
    public class PageModel
    {
        public PageModel()
        {
        }
    }
}
