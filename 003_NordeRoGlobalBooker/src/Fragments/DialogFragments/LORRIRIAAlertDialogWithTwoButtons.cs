/*
 * Shows a non-cancelable dialog with an optional title, an optional message and two labelled
 * buttons, each running its own caller action before dismissing. The secondButtonTypeDismiss flag
 * only changes appearance: it colours the second button's text red and leaves its behaviour
 * unchanged. OnCreateDialog turns off back-button and outside-touch dismissal, so the two buttons
 * are the only way to close the dialog.
 */
using System;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class LORRIRIAAlertDialogWithTwoButtons : DialogFragment
    {
        readonly string _title, _message, _firstButtonTitle, _secondButtonTitle;
        readonly Action _firstCallbackAction, _secondCallbackAction;
        readonly bool _secondButtonTypeDismiss;

        /// <summary>
        /// secondButtonTypeDismiss defaults to false, which keeps the layout's own text colour for
        /// the second button.
        /// </summary>
        public LORRIRIAAlertDialogWithTwoButtons(string title, string message, string firstButtonTitle, string secondButtonTitle, Action firstCallbackAction, Action secondCallbackAction, bool secondButtonTypeDismiss = false)
        {
            _title = title;
            _message = message;
            _firstButtonTitle = firstButtonTitle;
            _secondButtonTitle = secondButtonTitle;
            _firstCallbackAction = firstCallbackAction;
            _secondCallbackAction = secondCallbackAction;
            _secondButtonTypeDismiss = secondButtonTypeDismiss;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.SetTitle("");

            View rootView = inflater.Inflate(Resource.Layout.TwoButtonsDialog, container, false);

            var btnOne = rootView.FindViewById<Button>(Resource.Id.btnOne);
            var btnTwo = rootView.FindViewById<Button>(Resource.Id.btnTwo);
            var tvDescription = rootView.FindViewById<TextView>(Resource.Id.lblDescription);
            var tvTitle = rootView.FindViewById<TextView>(Resource.Id.lblTitle);
            var titleLayout = rootView.FindViewById<LinearLayout>(Resource.Id.llTitle);
            var llDesription = rootView.FindViewById<LinearLayout>(Resource.Id.llDescription);
            var viewSeparator = rootView.FindViewById<View>(Resource.Id.Separator);

            if (string.IsNullOrWhiteSpace(_title))
            {
                titleLayout.Visibility = ViewStates.Gone;
            }
            // A blank message removes both its row and the separator.
            if (string.IsNullOrWhiteSpace(_message))
            {
                llDesription.Visibility = ViewStates.Gone;
                viewSeparator.Visibility = ViewStates.Gone;
            }
            btnOne.Click += (sender, args) =>
            {
                // A null action is skipped, so the button still dismisses.
                _firstCallbackAction?.Invoke();
                Dismiss();
            };
            btnTwo.Click += (sender, args) =>
            {
                _secondCallbackAction?.Invoke();
                Dismiss();
            };


            btnOne.Text = _firstButtonTitle;
            btnTwo.Text = _secondButtonTitle;
            if (_secondButtonTypeDismiss)
            {
                btnTwo.SetTextColor(Android.Graphics.Color.Red);
            }
            tvTitle.Text = _title;
            tvDescription.Text = _message;

            return rootView;
        }

        public override Android.App.Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
