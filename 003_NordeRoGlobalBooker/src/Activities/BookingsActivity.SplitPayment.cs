using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Activities
{
    public partial class BookingsActivity
    {
        /// <summary>
        /// Tells the user that a split-fare booking is complete, with the model's message.
        /// </summary>
        private void InstanceOnOnSplitPaymentBookingComplete(object sender, SplitPaymentMessage splitPaymentMessage)
        {
            RunOnUiThread(() => new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.split_payments), splitPaymentMessage?.Message)
                .Show(SupportFragmentManager, "Split Payment Complete"));
        }
    }
}
