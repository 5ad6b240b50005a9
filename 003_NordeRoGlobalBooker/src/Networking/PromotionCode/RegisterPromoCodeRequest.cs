/*
 * Declares an empty request class, not derived from WebAPIRequest, with no members.
 */
namespace NordeRo.GlobalBooker.Networking.PromotionCode
{
	public class RegisterPromoCodeRequest
	{	
		public RegisterPromoCodeRequest ()
		{
		}
	}
}
