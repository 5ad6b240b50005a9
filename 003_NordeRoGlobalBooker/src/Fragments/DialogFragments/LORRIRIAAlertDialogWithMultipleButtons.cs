/*
 * Builds a non-cancelable dialog whose buttons are created at run time, one for each entry of a
 * label-to-action dictionary, below an optional title and message. Each button shows its key as
 * text. A button whose action is non-null runs that action and then dismisses. Blank title or
 * message rows are hidden in the same way as in the other alert dialogs.
 */
using System.Collections.Generic;
using Android.OS;
using Android.Widget;
using Android.Views;
using AndroidX.Fragment.App;
using System;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class LORRIRIAAlertDialogWithMultipleButtons : DialogFragment
    {
        readonly string _title, _message;
        readonly Dictionary<string, Action> _callbackActions;

        public LORRIRIAAlertDialogWithMultipleButtons(string title, string message, Dictionary<string, Action> callbackActions)
        {
            _title = title;
            _message = message;
            _callbackActions = callbackActions;
        }


        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.SetTitle("");

            View rootView = inflater.Inflate(Resource.Layout.MultiButtonDialog, container, false);

            var llMultiButton = rootView.FindViewById<LinearLayout>(Resource.Id.llMultiButton);
            var tvDescription = rootView.FindViewById<TextView>(Resource.Id.lblDescription);
            var tvTitle = rootView.FindViewById<TextView>(Resource.Id.lblTitle);
            var titleLayout = rootView.FindViewById<LinearLayout>(Resource.Id.llTitle);
            var llDesription = rootView.FindViewById<LinearLayout>(Resource.Id.llDescription);
            var viewSeparator = rootView.FindViewById<View>(Resource.Id.Separator);

            if (string.IsNullOrWhiteSpace(_title))
            {
                titleLayout.Visibility = ViewStates.Gone;
            }
            if (string.IsNullOrWhiteSpace(_message))
            {
                llDesription.Visibility = ViewStates.Gone;
                viewSeparator.Visibility = ViewStates.Gone;
            }

            // Buttons are added to the container in the dictionary's enumeration order.
            foreach (var callbackAction in _callbackActions)
            {
                Button option = new Button(Context)
                {
                    Text = callbackAction.Key
                };
                // The action is looked up by the button text, which equals the key. An entry with
                // a null action still gets a button, but it has no click handler, so tapping it
                // neither runs anything nor closes the dialog.
                if (_callbackActions[option.Text] != null)
                {
                    option.Click += (sender, args) =>
                    {
                            // The lambda captures the button from this iteration, so each handler
                            // reads its own label.
                            _callbackActions[option.Text]?.Invoke();
                            Dismiss();
                    };
                }
                llMultiButton.AddView(option);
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
