using System.Xml;

namespace NordeRo.GlobalBooker.PaymentServices.LORRIRIA
{
	/// <summary>
	/// Base for replies of the LORRIRIA payment web service; each subclass picks its result node
	/// out of the parsed reply.
	/// </summary>
	public class LORRIRIAPaymentServiceResponse
	{
		public XmlDocument ResponseDoc { get; private set; }

		public XmlNode ResponseResult { get; protected set; }

		public LORRIRIAPaymentServiceResponse(string responseXML)
		{
			ResponseDoc = new XmlDocument();
			// With no resolver, DTDs or external entities named in the reply are never fetched.
			ResponseDoc.XmlResolver = null;
			ResponseDoc.LoadXml(responseXML);
		}
	}
}
