/*
 * Asks the rider to accept or decline a quoted fare in a two-button dialog. ResultType carries the
 * answer; the fragment fills the shared TwoButtonsDialog layout with the title and an optional tip
 * note, and each button reports its answer to the callback and closes the dialog.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The rider's answer to a quote.
    /// </summary>
    public enum ResultType
    {
        Accept,
        Decline
    }

    /// <summary>
    /// Offers the quoted fare for the trip: accept books at that price, without the tip that
    /// tipString names.
    /// </summary>
    public class QuoteConfirmationPromptFragment : DialogFragment
    {
        private readonly string _title;
        private readonly string _tipString;
        private readonly Action<ResultType> _callbackAction;

        public QuoteConfirmationPromptFragment(string title, string tipString, Action<ResultType> callbackAction)
        {
            _title = title;
            _tipString = tipString;
            _callbackAction = callbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The dialog's own title is emptied; the title is shown in the layout's label instead.
            Dialog.SetTitle("");
            var view = inflater.Inflate(Resource.Layout.TwoButtonsDialog, container, false);

            view.FindViewById<TextView>(Resource.Id.lblTitle).Text = _title;
            // A null, empty or whitespace tip hides the description and its separator, leaving
            // only the title and buttons.
            if (string.IsNullOrWhiteSpace(_tipString))
            {
                view.FindViewById<LinearLayout>(Resource.Id.llDescription).Visibility = ViewStates.Gone;
                view.FindViewById<View>(Resource.Id.Separator).Visibility = ViewStates.Gone;
            }
            else
            {
                // The tip text is put into the placeholder of the quote_tip_not_included string.
                view.FindViewById<TextView>(Resource.Id.lblDescription).Text = string.Format(Resources.GetString(Resource.String.quote_tip_not_included), _tipString);
            }

            var btnAccept = view.FindViewById<Button>(Resource.Id.btnOne);
            btnAccept.Text = Resources.GetString(Resource.String.accept_and_book);
            btnAccept.Click += (sender, args) => Answer(ResultType.Accept);

            var btnDecline = view.FindViewById<Button>(Resource.Id.btnTwo);
            btnDecline.Text = Resources.GetString(Resource.String.cancel);
            btnDecline.Click += (sender, args) => Answer(ResultType.Decline);
            return view;
        }

        private void Answer(ResultType result)
        {
            // The callback runs before the dialog closes; with no callback the buttons only close
            // it. Closing the dialog any other way does not pass through here, so the callback
            // hears nothing then.
            _callbackAction?.Invoke(result);
            Dismiss();
        }
    }
}
