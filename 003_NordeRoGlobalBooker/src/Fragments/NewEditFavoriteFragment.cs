/*
 * Edits a detached copy of a favourite location through a two-row list (name and address) and a
 * save button. The constructor builds the copy; OnCreateView binds the toolbar, the title and the
 * list adapter to that copy. A tapped row goes to OnRowClicked, which opens either a text dialog
 * or an address search; each writes into the copy and redraws the list. Save checks the copy, then
 * sends it to AddFavorite or UpdateFavorite; the reply, moved to the UI thread, closes the form or
 * is shown. Whether the copy has an Identifier decides both the title and add versus update.
 */
using System;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The form for a new favourite or for changing one: the name row asks for the name, the
    /// address row opens the address search, and save adds or updates the favourite on the server.
    /// </summary>
    public class NewEditFavoriteFragment : Fragment, IBackButton
    {
        // A copy, so that the list keeps the stored favourite until the server takes the change.
        private readonly FavoriteLocation _favorite;
        private FavoriteListAdapter _favoriteListAdapter;
        private ProgressBar _progressBar;

        /// <summary>
        /// A null favourite makes a new one.
        /// </summary>
        public NewEditFavoriteFragment(FavoriteLocation favorite)
        {
            // A null favourite leaves Identifier, Name and Address all null, which makes the form
            // a new one; the cloned address lets the address search replace the copy's address
            // without touching the stored one.
            _favorite = new FavoriteLocation { Identifier = favorite?.Identifier, Name = favorite?.Name, Address = favorite?.Address?.Clone() as Address };
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // Inflating with a null root means the layout's root parameters are not applied
            // against a parent.
            var view = inflater.Inflate(Resource.Layout.NewEditFavoriteFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // The Up arrow closes the form the same way the back button does, dropping any unsaved
            // changes in the copy.
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            // No Identifier means a new favourite, so the title reads as new; otherwise it reads
            // as an edit.
            view.FindViewById<TextView>(Resource.Id.lblTitle).Text = Resources.GetString(_favorite.Identifier == null ? Resource.String.new_favourite : Resource.String.edit_favourite);
            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);

            // The adapter is given the copy itself, so the name and address handlers change that
            // object and then call NotifyDataSetChanged to redraw the rows.
            _favoriteListAdapter = new FavoriteListAdapter(_favorite, OnRowClicked);
            var rvFavorite = view.FindViewById<RecyclerView>(Resource.Id.rvFavorite);
            rvFavorite.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvFavorite.SetAdapter(_favoriteListAdapter);

            view.FindViewById<Button>(Resource.Id.btnSave).Click += (sender, args) => Save();
            return view;
        }

        /// <summary>
        /// Row 0 is the name, row 1 the address.
        /// </summary>
        private void OnRowClicked(int position)
        {
            // Any position other than 0 falls through to the address search.
            if (position == 0)
            {
                // The field starts with the current name, or with the hint text when the favourite
                // has no name yet.
                new LORRIRIADialogWithTextInput(Resources.GetString(Resource.String.name), null, _favorite.Name ?? Resources.GetString(Resource.String.favourite_name_hint),
                    Resources.GetString(Resource.String.ok), Resources.GetString(Resource.String.cancel), name =>
                    {
                        _favorite.Name = name;
                        _favoriteListAdapter.NotifyDataSetChanged();
                    }, null).Show(ParentFragmentManager, "Favourite Name");
                return;
            }

            var model = GlobalBookerModel.Instance;
            var activity = (AppCompatActivity)Activity;
            // The search opens at the saved address's position, or at the home city centre for a
            // favourite with no address.
            var location = _favorite.Address?.GEOLocation ?? model.AppConfig.HomeCityCentre;
            // On a pick the copy's address is replaced and the search screen removed; cancelling
            // only removes it, leaving the address as it was.
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer,
                new AddressSelectionFragment(location, new BookingLocation { Address = _favorite.Address }, false, false, model.HomeGeocodeService,
                    (bookingLocation, fragment) =>
                    {
                        _favorite.Address = bookingLocation.Address;
                        _favoriteListAdapter.NotifyDataSetChanged();
                        FragmentsManager.Instance.RemoveFragment(activity, fragment);
                    },
                    fragment => FragmentsManager.Instance.RemoveFragment(activity, fragment), false));
        }

        /// <summary>
        /// A name that is empty or already taken, or a missing address, is told at once; otherwise
        /// the server's answer closes the form or is shown.
        /// </summary>
        private void Save()
        {
            // The name is checked before the address, so with both wrong only the name message is
            // shown.
            if (!GlobalBookerModel.Instance.IsValidFavoriteName(_favorite.Name, _favorite.Identifier))
            {
                ShowMessage(Resources.GetString(Resource.String.invalid_favourite_name));
                return;
            }
            if (_favorite.Address == null)
            {
                ShowMessage(Resources.GetString(Resource.String.favourite_address_required));
                return;
            }

            // The progress bar stays up until the server's answer arrives in onSaved.
            _progressBar.Visibility = ViewStates.Visible;
            // The answer is moved onto the UI thread; if the fragment is no longer attached,
            // Activity is null and the answer is dropped.
            var onSaved = new Action<bool, string>((success, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (success)
                {
                    // On success the form closes the same way as going back.
                    OnBackButtonClick();
                }
                else
                {
                    ShowMessage(message);
                }
            }));
            // Without an Identifier the favourite is added; with one, the existing favourite is
            // updated.
            if (_favorite.Identifier == null)
            {
                GlobalBookerModel.Instance.AddFavorite(_favorite, onSaved);
            }
            else
            {
                GlobalBookerModel.Instance.UpdateFavorite(_favorite, onSaved);
            }
        }

        private void ShowMessage(string message)
        {
            new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.favourites), message).Show(ParentFragmentManager, "Favourite");
        }

        public void OnBackButtonClick()
        {
            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, this);
        }
    }
}
