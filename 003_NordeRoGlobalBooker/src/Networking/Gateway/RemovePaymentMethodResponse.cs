/*
 * Declares a class with only an empty parameterless constructor and no members.
 */
namespace NordeRo.GlobalBooker.Networking.Gateway
{
    public class RemovePaymentMethodResponse
    {
        public RemovePaymentMethodResponse()
        {
        }
    }
}
