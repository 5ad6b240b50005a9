/*
 * Bottom sheet that asks the user to confirm logging out: the logout button runs the callback and
 * closes the sheet, while the no button just closes it. The sheet cannot be dismissed by touching
 * outside or pressing back.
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
    public class LogoutConfirmationBottomSheetFragment : BottomSheetDialogFragment
    {
        readonly Action _callbackAction;

        public LogoutConfirmationBottomSheetFragment(Action callbackAction)
        {
            _callbackAction = callbackAction;
        }

        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.LogoutConfirmationBottomSheetFragment, container, false);

            var btnLogout = view.FindViewById<TextView>(Resource.Id.btnLogout);
            btnLogout.Click += (sender, args) =>
            {
                // The callback runs before Dismiss, so the caller acts while the sheet is still
                // attached; a null callback throws here.
                _callbackAction.Invoke();
                Dismiss();
            };

            var btnNo = view.FindViewById<TextView>(Resource.Id.btnNo);
            btnNo.Click += (sender, args) =>
            {
                Dismiss();
            };

            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false); // set false to avoid that dialog is closed when user touches outside.
            // Set on the fragment too, because DialogFragment copies its own flag onto the dialog
            // when shown.
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }
    }
}
