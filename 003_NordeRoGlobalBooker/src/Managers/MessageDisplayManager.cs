/*
 * Builds and shows Android alert dialogs: a one-button alert, a two-button prompt, and a
 * two-button prompt kept as a single tracked instance. Every dialog is non-cancelable, so only its
 * buttons close it. An HTML body is converted through Utils.FromHtml, and its links are made
 * tappable once the dialog is shown.
 */
using System;
using Android.App;
using Android.Content;
using Android.Text.Method;
using Android.Widget;
using NordeRo.GlobalBooker.Utils;


namespace NordeRo.GlobalBooker.Managers
{
	public class MessageDisplayManager
    {
        private static readonly Lazy<MessageDisplayManager> Lazy = new Lazy<MessageDisplayManager>(() => new MessageDisplayManager());
        public static MessageDisplayManager Instance => Lazy.Value;

        /// <summary>
        /// Set while the wide pickup dialog counts as open; only HideWidePickupPromptBox nulls it,
        /// so a dialog closed through a button still blocks new ones until Hide is called.
        /// </summary>
        private AlertDialog _widePickupDialog;
        
        /// <summary>
        /// Without okHandler the OK button gets a no-op handler, which still closes the dialog.
        /// </summary>
        public void DisplayAlertBox(string header, string body, Context context, bool isHtmlContent = false, EventHandler<DialogClickEventArgs> okHandler = null)
        {
            var alertBuilder = new AlertDialog.Builder(context);
            alertBuilder.SetPositiveButton("OK", okHandler ?? ((s, e) => { }));

            alertBuilder.SetTitle(header);

            if (isHtmlContent)
            {
                alertBuilder.SetMessage(Utils.Utils.Instance.FromHtml(body));
            }
            else
            {
                alertBuilder.SetMessage(body);
            }

            // SetCancelable(false) blocks the back button and SetCanceledOnTouchOutside(false)
            // blocks outside taps, leaving OK as the only way out.
            alertBuilder.SetCancelable(false);
            var alert = alertBuilder.Create();

            alert.SetCanceledOnTouchOutside(false);
            alert.Show();

            // The message TextView is only found after Show, so link handling is attached here;
            // LinkMovementMethod makes the converted HTML links respond to taps.
            if (isHtmlContent)
            {
                var view = alert.FindViewById<TextView>(Android.Resource.Id.Message);
                if (view != null) view.MovementMethod = LinkMovementMethod.Instance;
            }
        }

        /// <summary>
        /// Same build as DisplayAlertBox plus a negative button; both handlers are passed straight
        /// through to the builder.
        /// </summary>
        public void DisplayPromptBox(string header, string body, Activity context, EventHandler<DialogClickEventArgs> okHandler, EventHandler<DialogClickEventArgs> cancelHandler, string okText = "OK", string cancelText = "Cancel", bool isHtmlContent = false)
        {
            var alertBuilder = new AlertDialog.Builder(context);
            alertBuilder.SetPositiveButton(okText, okHandler);
            alertBuilder.SetNegativeButton(cancelText, cancelHandler);

            alertBuilder.SetTitle(header);

            if (isHtmlContent)
            {
                alertBuilder.SetMessage(Utils.Utils.Instance.FromHtml(body));
            }
            else
            {
                alertBuilder.SetMessage(body);
            }

            alertBuilder.SetCancelable(false);
            var alert = alertBuilder.Create();
            alert.SetCanceledOnTouchOutside(false);
            alert.Show();

            if (isHtmlContent)
            {
                var view = alert.FindViewById<TextView>(Android.Resource.Id.Message);
                if (view != null) view.MovementMethod = LinkMovementMethod.Instance;
            }
        }

        public void DisplayWidePickupPromptBox(string header, string body, Activity context, EventHandler<DialogClickEventArgs> okHandler, EventHandler<DialogClickEventArgs> cancelHandler, string okText = "OK", string cancelText = "Cancel", bool isHtmlContent = false)
        {
            // Ignores the call while a wide pickup dialog is still tracked, so repeated requests
            // never show two at once.
            if (_widePickupDialog != null) return;

            var alertBuilder = new AlertDialog.Builder(context);
            alertBuilder.SetPositiveButton(okText, okHandler);
            alertBuilder.SetNegativeButton(cancelText, cancelHandler);

            alertBuilder.SetTitle(header);

            if (isHtmlContent)
            {
                alertBuilder.SetMessage(Utils.Utils.Instance.FromHtml(body));
            }
            else
            {
                alertBuilder.SetMessage(body);
            }

            alertBuilder.SetCancelable(false);
            _widePickupDialog = alertBuilder.Create();
            _widePickupDialog.SetCanceledOnTouchOutside(false);
            _widePickupDialog.Show();

            if (isHtmlContent)
            {
                var view = _widePickupDialog.FindViewById<TextView>(Android.Resource.Id.Message);
                if (view != null) view.MovementMethod = LinkMovementMethod.Instance;
            }
        }

        /// <summary>
        /// Dismisses any tracked dialog and clears the field, letting the next
        /// DisplayWidePickupPromptBox call show a new one; with none tracked it only clears the
        /// field.
        /// </summary>
        public void HideWidePickupPromptBox()
        {
            _widePickupDialog?.Dismiss();
            _widePickupDialog = null;
        }
    }
}
