using System.Collections.Generic;
using System.Linq;
using NordeRo.GlobalBooker.ResponseData;

namespace NordeRo.GlobalBooker.Models
{
    /// <summary>
    /// The customer's registered cards of the home and the roaming system, kept in shared
    /// preferences as JSON.
    /// </summary>
    public class RegisteredCards
    {
        public RegisteredCards()
        {
        }

        public RegisteredCards(AddRegisteredCreditCardResponseData cards, bool isHomeCards)
        {
            Update(cards, isHomeCards);
        }

        public List<CreditCardRegistration> HomeCards { get; set; }

        public List<CreditCardRegistration> RoamingCards { get; set; }

        /// <summary>
        /// Replaces the card list of one system with the cards in the reply.
        /// </summary>
        public void Update(AddRegisteredCreditCardResponseData cards, bool isHomeCards)
        {
            var list = cards?.RegisteredCards?.ToList() ?? new List<CreditCardRegistration>();
            if (isHomeCards)
            {
                HomeCards = list;
            }
            else
            {
                RoamingCards = list;
            }
        }
    }
}
