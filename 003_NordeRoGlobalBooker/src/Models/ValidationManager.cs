using System;
using System.Linq;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// Checks of the values a customer types into the profile and password forms.
    /// </summary>
    public class ValidationManager
    {
        private const int MinimumPasswordLength = 6;

        private static readonly Lazy<ValidationManager> Lazy = new Lazy<ValidationManager>(() => new ValidationManager());

        public static ValidationManager Instance => Lazy.Value;

        public bool IsValueTooLong(string value, int maximumLength)
        {
            return value?.Length > maximumLength;
        }

        /// <summary>
        /// A name has at least one letter and otherwise only letters, spaces, hyphens, apostrophes
        /// and full stops.
        /// </summary>
        public bool IsNameValid(string name)
        {
            return !string.IsNullOrWhiteSpace(name) && name.Any(char.IsLetter) &&
                   name.All(c => char.IsLetter(c) || c == ' ' || c == '-' || c == '\'' || c == '.');
        }

        /// <summary>
        /// A mobile number has 6 to 15 digits, with an optional leading + and spaces, hyphens or
        /// brackets between them.
        /// </summary>
        public bool IsMobileNumberValid(string number)
        {
            if (string.IsNullOrWhiteSpace(number))
            {
                return false;
            }
            var body = number.StartsWith("+") ? number.Substring(1) : number;
            var digits = body.Count(char.IsDigit);
            return digits >= 6 && digits <= 15 && body.All(c => char.IsDigit(c) || c == ' ' || c == '-' || c == '(' || c == ')');
        }

        public bool IsPasswordValid(string password)
        {
            return password?.Length >= MinimumPasswordLength;
        }

        /// <summary>
        /// Exact, case-sensitive equality; two missing passwords do not match.
        /// </summary>
        public bool IsPasswordMatch(string password, string otherPassword)
        {
            return password != null && string.CompareOrdinal(password, otherPassword) == 0;
        }
    }
}
