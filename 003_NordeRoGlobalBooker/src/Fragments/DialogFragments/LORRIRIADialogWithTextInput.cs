/*
 * Asks for one line of text in a dialog with an optional title, an optional message and two
 * buttons labelled by the caller. OnCreateView hides the title row when the title is blank, and
 * hides the message row and its separator when the message is blank. It keeps the first button
 * enabled only while the input holds non-whitespace text. The first button passes the trimmed text
 * to its callback, and the second runs its own callback; both then dismiss. Back-press and outside
 * touches are ignored.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using Dialog = Android.App.Dialog;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class LORRIRIADialogWithTextInput : DialogFragment
    {
        private readonly string _title;
        private readonly string _message;
        private readonly string _textHint;
        private readonly string _firstButtonTitle;
        private readonly string _secondButtonTitle;
        private readonly Action<string> _firstCallbackAction;
        private readonly Action _secondCallbackAction;
        /// <summary>
        /// When true, the first button's text is drawn in red.
        /// </summary>
        private readonly bool _secondButtonTypeDismiss;

        public LORRIRIADialogWithTextInput(string title, string message, string textHint, string firstButtonTitle, string secondButtonTitle, Action<string> firstCallbackAction, Action secondCallbackAction, bool secondButtonTypeDismiss = false)
        {
            _title = title;
            _message = message;
            _textHint = textHint;
            _firstButtonTitle = firstButtonTitle;
            _secondButtonTitle = secondButtonTitle;
            _firstCallbackAction = firstCallbackAction;
            _secondCallbackAction = secondCallbackAction;
            _secondButtonTypeDismiss = secondButtonTypeDismiss;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            Dialog.SetTitle("");
            var view = inflater.Inflate(Resource.Layout.TextInputDialog, container, false);
            var btnNo = view.FindViewById<Button>(Resource.Id.btnNo);
            var btnYes = view.FindViewById<Button>(Resource.Id.btnYes);
            var lblDescription = view.FindViewById<TextView>(Resource.Id.lblDescription);
            var lblTitle = view.FindViewById<TextView>(Resource.Id.lblTitle);
            var llTitle = view.FindViewById<LinearLayout>(Resource.Id.llTitle);

            var txtValue = view.FindViewById<EditText>(Resource.Id.txtValue);

            // A null, empty or whitespace-only title collapses the whole title row, not just the
            // label.
            if (String.IsNullOrWhiteSpace(_title))
            {
                llTitle.Visibility = ViewStates.Gone;
            }
            if (!String.IsNullOrWhiteSpace(_textHint))
            {
                txtValue.Hint = _textHint;
            }
            var llMessage = view.FindViewById<LinearLayout>(Resource.Id.llDescription);
            var separator = view.FindViewById<View>(Resource.Id.Separator);
            if (String.IsNullOrWhiteSpace(_message))
            {
                llMessage.Visibility = ViewStates.Gone;
                separator.Visibility = ViewStates.Gone;
            }
            // Focus goes to the input so typing can start at once.
            txtValue.RequestFocus();

            txtValue.TextChanged += (sender, args) =>
            {
                // Checked on every edit: "  ab " enables the first button, while "   " disables
                // it.
                if (!String.IsNullOrWhiteSpace(args.Text?.ToString()?.Trim()))
                {
                    btnYes.Enabled = true;
                }
                else
                {
                    btnYes.Enabled = false;
                }
            };

            btnYes.Click += (sender, args) =>
            {
                // The text is trimmed before it reaches the callback, so "  ab " arrives as "ab".
                _firstCallbackAction?.Invoke(txtValue.Text?.Trim());
                Dismiss();
            };

            btnNo.Click += (sender, args) =>
            {
                _secondCallbackAction?.Invoke();
                Dismiss();
            };

            btnYes.Text = _firstButtonTitle;
            btnNo.Text = _secondButtonTitle;

            if (_secondButtonTypeDismiss)
            {
                btnYes.SetTextColor(Color.Red);
            }

            lblTitle.Text = _title;
            lblDescription.Text = _message;
            return view;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var dialog = base.OnCreateDialog(savedInstanceState);
            // With both cancel paths off, the user must choose one of the two buttons.
            dialog.SetCancelable(false);
            Cancelable = false;
            dialog.SetCanceledOnTouchOutside(false);
            return dialog;
        }
    }
}
