/*
 * Shows a non-cancelable dialog with an optional title, an optional message and two labelled
 * buttons, each wired to its own caller action. OnCreateView hides the title row when the title is
 * blank, and hides both the message row and its separator when the message is blank. Either button
 * runs its action first and then dismisses. OnCreateDialog disables back-button and outside-touch
 * dismissal, so only the buttons close the dialog.
 */
using System;
using Android.App;
using Android.OS;
using Android.Widget;
using Android.Views;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Graphics;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class BookAnotherTaxiDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        readonly string _title, _message, _firstButtonTitle, _secondButtonTitle;
        readonly Action _firstCallbackAction, _secondCallbackAction;

        public BookAnotherTaxiDialogFragment(string title, string message, string firstButtonTitle, string secondButtonTitle, Action firstCallbackAction, Action secondCallbackAction)
        {
            _title = title;
            _message = message;
            _firstButtonTitle = firstButtonTitle;
            _secondButtonTitle = secondButtonTitle;
            _firstCallbackAction = firstCallbackAction;
            _secondCallbackAction = secondCallbackAction;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Blanks the platform dialog title so that only the layout's own title row shows text.
            Dialog.SetTitle("");

            var rootView = inflater.Inflate(Resource.Layout.BookAnotherTaxiDialogFragment, container, false);

            var btnOne = rootView.FindViewById<TextView>(Resource.Id.btnOne);
            var btnTwo = rootView.FindViewById<TextView>(Resource.Id.btnTwo);
            var tvDescription = rootView.FindViewById<TextView>(Resource.Id.lblDescription);
            var tvTitle = rootView.FindViewById<TextView>(Resource.Id.lblTitle);
            var titleLayout = rootView.FindViewById<LinearLayout>(Resource.Id.llTitle);
            var llDesription = rootView.FindViewById<LinearLayout>(Resource.Id.llDescription);
            var viewSeparator = rootView.FindViewById<View>(Resource.Id.Separator);

            if (string.IsNullOrWhiteSpace(_title))
            {
                titleLayout.Visibility = ViewStates.Gone;
            }
            // The separator is hidden together with the message, so a title-only dialog shows no
            // divider.
            if (string.IsNullOrWhiteSpace(_message))
            {
                llDesription.Visibility = ViewStates.Gone;
                viewSeparator.Visibility = ViewStates.Gone;
            }
            btnOne.Click += (sender, args) =>
            {
                // Actions are null-checked, so a button without an action simply dismisses.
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
            tvTitle.Text = _title;
            tvDescription.Text = _message;

            return rootView;
        }

        /// <summary>
        /// Both the dialog and the fragment are marked non-cancelable. Together with the
        /// outside-touch setting, this means back presses and taps outside leave the dialog open.
        /// </summary>
        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
