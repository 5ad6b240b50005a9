using System.Linq;

namespace TGSLorririaHelpers
{
    /// <summary>
    /// Small string checks shared by the booking code.
    /// </summary>
    public static class ValidationHelper
    {
        /// <summary>
        /// Keeps only the digits of the text, so "(01) 234-56" gives "0123456"; null gives an
        /// empty string.
        /// </summary>
        public static string GetNumbersOnly(string text)
        {
            return new string((text ?? string.Empty).Where(char.IsDigit).ToArray());
        }
    }
}
