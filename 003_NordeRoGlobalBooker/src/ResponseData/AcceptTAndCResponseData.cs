namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Accept terms and conditions response.
    /// | Property    | Value                   |
    /// |-------------|-------------------------|
    /// | Header      | ResponseHeader          |
    /// | Data        | [AcceptTInCResponseData](#Response-Data_AcceptTInC) |
    /// </summary>
    public class AcceptTAndCResponseData
    {
    }
}
