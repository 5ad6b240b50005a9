/*
 * Bottom sheet with two actions: the select-destination button runs the callback and then closes
 * the sheet, while Cancel only closes it. Touches outside and the back button are disabled, so one
 * of these buttons is the way out.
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
    public class EstimateBottomSheetDialogFragment : BottomSheetDialogFragment
    {
        readonly Action _callbackAction;

        public EstimateBottomSheetDialogFragment(Action callbackAction)
        {
            _callbackAction = callbackAction;
        }

        public override View OnCreateView(Android.Views.LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.EstimateBottomSheetFragmentLayout, container, false);

            var btnSelectDestination = view.FindViewById<TextView>(Resource.Id.btnSelectDestination);
            btnSelectDestination.Click += (sender, args) =>
            {
                // Invoked without a null check, so a null callback throws here before Dismiss
                // runs.
                _callbackAction.Invoke();
                Dismiss();
            };

            var btnCancel = view.FindViewById<TextView>(Resource.Id.btnCancel);
            btnCancel.Click += (sender, args) =>
            {
                Dismiss();
            };

            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false); // set false to avoid that dialog is closed when user touches outside.
            // Set on the fragment as well as the dialog because DialogFragment copies its own flag
            // onto the dialog when it is shown.
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);

            return dialog;
        }
    }
}
