/*
 * Displays a given credit status string in a standard alert titled by the credit_status resource,
 * with one OK button that dismisses it. Tapping outside also closes it.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class CreditStatusDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        readonly string _paybackCreditStatus;

        public CreditStatusDialogFragment(string paybackCreditStatus)
        {
            _paybackCreditStatus = paybackCreditStatus;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);
            // The status string is passed unchanged as the alert message; no formatting is
            // applied.
            AlertDialog alertDialog = builder.SetMessage(_paybackCreditStatus)
                            .SetTitle(Resource.String.credit_status)
                            .SetPositiveButton(Android.Resource.String.Ok,
                            (sender, args) =>
                            {
                                Dismiss();
                            })
                            .Create();
            alertDialog.SetCanceledOnTouchOutside(true);
            return alertDialog;
        }
    }
}
