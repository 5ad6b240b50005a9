/*
 * Loads a Realex XML reply and reads its first result and message elements.
 */
using System.Xml;
using System;

namespace RealexPayments.RealAuth
{
	public class RealexResponse
	{
		public int ResultCode { get; private set; }
		public string ResultMessage { get; private set; }
		public XmlDocument ResponseDoc { get; private set; }

		public RealexResponse (string responseXML)
		{
			ResponseDoc = new XmlDocument ();
			// Null resolver stops loading external entities or DTDs.
			ResponseDoc.XmlResolver = null;
			ResponseDoc.LoadXml(responseXML);
			// Throws if no result element exists or its text isn't an integer.
			this.ResultCode = Convert.ToInt32(ResponseDoc.GetElementsByTagName ("result") [0].InnerText);
			this.ResultMessage = ResponseDoc.GetElementsByTagName ("message") [0].InnerText;
		}
	}
}
