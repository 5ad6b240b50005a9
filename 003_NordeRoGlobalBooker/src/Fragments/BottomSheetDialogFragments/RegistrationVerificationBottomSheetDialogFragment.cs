/*
 * Bottom sheet shown during registration verification, offering two choices that are each tied to
 * their own callback: resend the code or cancel the registration. Each button runs its action and
 * then closes the sheet. There is no plain close button, and touches outside and the back button
 * are disabled, so the user leaves the sheet only by choosing one of the two actions.
 */
using System;
using Android.App;
using Android.OS;
using Android.Util;
using Android.Widget;
using GlobalBooker;
using Google.Android.Material.BottomSheet;

using NordeRo.GlobalBooker.Utils;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using View = Android.Views.View;
using ViewGroup = Android.Views.ViewGroup;

namespace NordeRo.GlobalBooker.Fragments.BottomSheetDialogFragments
{
    public class RegistrationVerificationBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        readonly Action _resendAction;
        readonly Action _cancelRegistrationAction;

        public RegistrationVerificationBottomSheetDialogFragment(Action resendAction, Action cancelRegistrationAction)
        {
            _resendAction = resendAction;
            _cancelRegistrationAction = cancelRegistrationAction;
        }

        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.RegistrationVerificationBottomSheetDialogFragmentLayout, container, false);

            var btnResendCode = view.FindViewById<TextView>(Resource.Id.btnResendCode);
            btnResendCode.Click += (sender, args) =>
            {
                // Both actions are invoked without a null check, so each must be supplied to the
                // constructor.
                _resendAction.Invoke();
                Dismiss();
            };

            var btnCancelRegistration = view.FindViewById<TextView>(Resource.Id.btnCancelRegistration);
            btnCancelRegistration.Click += (sender, args) =>
            {
                _cancelRegistrationAction.Invoke();
                Dismiss();
            };

            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false); // set false to avoid that dialog is closed when user touches outside.
            // Set on the fragment too, because DialogFragment copies its own flag onto the dialog
            // when it is shown.
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }
    }
}
