/*
 * Builds a list-style alert for rating the app and routes the chosen item to one of two caller
 * actions. Tapping outside closes it without running either action.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;

namespace NordeRo.GlobalBooker.Fragments.DialogFragments
{
    public class AppRatingDialogFragment : AndroidX.Fragment.App.DialogFragment
    {
        readonly Action _addCommentsAction;
        readonly Action _submitRatingAction;

        public AppRatingDialogFragment(Action addCommentsAction, Action submitRatingAction)
        {
            _addCommentsAction = addCommentsAction;
            _submitRatingAction = submitRatingAction;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            AlertDialog.Builder builder = new AlertDialog.Builder(Activity);

            AlertDialog alertDialog = builder.SetTitle(Resource.String.app_rating)
                            .SetItems(Resource.Array.rating_options_array,
                            (sender, args) =>
                            {
                                // Only the first entry of the options array (index 0) runs the
                                // add-comments action. Any other index runs the submit-rating
                                // action, and a null action is skipped.
                                if (args.Which == 0)
                                {
                                    _addCommentsAction?.Invoke();
                                }
                                else
                                {
                                    _submitRatingAction?.Invoke();
                                }
                            })
            .Create();
            alertDialog.SetCanceledOnTouchOutside(true);
            return alertDialog;
        }
    }
}
