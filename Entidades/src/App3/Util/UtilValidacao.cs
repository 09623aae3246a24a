using System.Linq;

namespace Util
{
    /// <summary>
    /// Field format rules.
    /// </summary>
    public static class UtilValidacao
    {
        /// <summary>
        /// A password has 5 to 100 characters, at least one lowercase letter and one digit.
        /// </summary>
        public static bool IsSenhaValida(string senha)
        {
            return senha != null && senha.Length >= 5 && senha.Length <= 100
                && senha.Any(char.IsLower) && senha.Any(char.IsDigit);
        }
    }
}
