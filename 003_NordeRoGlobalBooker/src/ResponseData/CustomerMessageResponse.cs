using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.ResponseData
{
    /// <summary>
    /// Reply data with a message and the customer as the server now holds it.
    /// </summary>
    public class CustomerMessageResponse : MessageResponse
    {
        public Customer Customer { get; set; }
    }
}
