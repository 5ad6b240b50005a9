using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Change customer details response.
    /// | Property    | Value                                                    |
    /// |-------------|----------------------------------------------------------|
    /// | Header      | ResponseHeader                                           |
    /// | Data        | [ChangeCustomerDetailsResponseData](#Response-Data_ChangeCustomerDetails) |
    /// </summary>
    public class ChangeCustomerDetailsResponseData : CustomerMessageResponse
    {
    }
}
