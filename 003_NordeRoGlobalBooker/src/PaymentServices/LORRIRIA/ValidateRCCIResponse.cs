/*
 * Lets the base class load the reply XML, then keeps the first ValidateRCCIResult element as
 * ResponseResult.
 */
using NordeRo.GlobalBooker.Models;
using NordeRo.GlobalBooker.Interfaces;

namespace NordeRo.GlobalBooker.PaymentServices.LORRIRIA
{
	public class ValidateRCCIResponse : LORRIRIAPaymentServiceResponse
	{
		public ValidateRCCIResponse(string responseXML) : base(responseXML)
		{
			ResponseResult = ResponseDoc.GetElementsByTagName("ValidateRCCIResult").Item(0);
		}
	}
}
