namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Outcome of a call. ErrorCode is a WebAPIResultCode value; ErrorText explains a failure and
    /// Messages carries extra lines for the user.
    /// </summary>
    public class ResponseHeader
    {
        public int ErrorCode { get; set; }

        public string ErrorText { get; set; }

        public string[] Messages { get; set; }
    }
}
