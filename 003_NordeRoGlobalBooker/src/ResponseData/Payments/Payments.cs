// HomeFragment.FleetPaymentAndEstimate.cs imports this namespace; no payment reply type is needed from it yet, so the
// namespace is declared empty.
namespace NordeRo.GlobalBooker.ResponseData.Payments
{
}
