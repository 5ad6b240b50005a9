namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Authenticate account response.
    /// | Property    | Value                                                    |
    /// |-------------|----------------------------------------------------------|
    /// | Header      | ResponseHeader                                           |
    /// | Data        | [AuthenticateAccountResponseData](#Response-Data_AuthenticateAccount) |
    /// </summary>
    public class AuthenticateAccountResponseData
    {
        /// <summary>
        /// Indicates whether the account authenticated.
        /// </summary>
        public bool Authenticated { get; set; }
    }

}
