using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Change account details response.
    /// | Property    | Value                                                    |
    /// |-------------|----------------------------------------------------------|
    /// | Header      | ResponseHeader                                           |
    /// | Data        | [ChangeAccountDetailsResponseData](#Response-Data_ChangeAccountDetails) |
    /// </summary>
    public class ChangeAccountDetailsResponseData : CustomerMessageResponse
    {
    }
}
