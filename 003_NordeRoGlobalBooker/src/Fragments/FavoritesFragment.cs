/*
 * Lists the saved favourite locations and opens the favourite form, either empty for a new one or
 * filled for a tapped row. OnCreateView shows the favourites the model holds at once, subscribes
 * to FavoritesChanged and requests them again, with a second request when roaming is enabled. Each
 * change event refills the list the adapter shares. RemoveFavorite is public so that the swipe
 * handling can delete through the model.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The customer's favourite addresses, home and roaming; a row swiped away is deleted, a
    /// tapped row or the add button opens the favourite's form.
    /// </summary>
    public class FavoritesFragment : Fragment
    {
        // The adapter keeps this list, so it is refilled when the favourites change.
        private readonly List<FavoriteLocation> _favorites = new List<FavoriteLocation>();
        private FavoritesListAdapter _favoritesListAdapter;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.FavoritesFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);

            _favoritesListAdapter = new FavoritesListAdapter(_favorites, OpenFavorite);
            var rvFavorites = view.FindViewById<RecyclerView>(Resource.Id.rvFavorites);
            rvFavorites.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvFavorites.SetAdapter(_favoritesListAdapter);
            // The swipe handling receives the adapter, the root view and this fragment, whose
            // RemoveFavorite it can call.
            new ItemTouchHelper(new FavoriteItemTouchHelperCallback(_favoritesListAdapter, view, this)).AttachToRecyclerView(rvFavorites);

            // The add button passes null where a row tap passes its own favourite.
            view.FindViewById<Button>(Resource.Id.btnAddFavorite).Click += (sender, args) => OpenFavorite(null);

            var model = GlobalBookerModel.Instance;
            // The model's current favourites are shown before the requests below are made.
            BindFavorites(model.FavoriteLocations);
            // The handler is subscribed before the requests, so a change raised by them is not
            // missed; OnDestroyView removes it.
            model.FavoritesChanged += OnFavoritesChanged;
            model.RetrieveFavorites(true);
            if (model.AppConfiguration?.RoamingEnabled == true)
            {
                model.RetrieveFavorites(false);
            }
            return view;
        }

        public override void OnDestroyView()
        {
            GlobalBookerModel.Instance.FavoritesChanged -= OnFavoritesChanged;
            base.OnDestroyView();
        }

        private void OnFavoritesChanged(object sender, FavoriteLocations favoriteLocations)
        {
            // The FavoriteLocations carried by the event is bound rather than read again from the
            // model, and the update is dropped once Activity is null.
            Activity?.RunOnUiThread(() => BindFavorites(favoriteLocations));
        }

        private void BindFavorites(FavoriteLocations favoriteLocations)
        {
            // Clear always runs, so a null argument empties the list on screen.
            _favorites.Clear();
            if (favoriteLocations != null)
            {
                _favorites.AddRange(favoriteLocations.Favorites);
            }
            _favoritesListAdapter.NotifyDataSetChanged();
        }

        private void OpenFavorite(FavoriteLocation favorite)
        {
            FragmentsManager.Instance.AddFragment((AppCompatActivity)Activity, Resource.Id.frameContainer, new NewEditFavoriteFragment(favorite), true);
        }

        /// <summary>
        /// Deletes the favourite on the server; onDone tells the swipe whether it went.
        /// </summary>
        public void RemoveFavorite(FavoriteLocation favorite, Action<bool> onDone)
        {
            // The result is posted to the UI thread, so the alert and onDone run there; neither
            // runs if Activity is null by then.
            GlobalBookerModel.Instance.DeleteFavorite(favorite, (success, message) => Activity?.RunOnUiThread(() =>
            {
                if (!success)
                {
                    // The message from the model is shown under the favourites title, and onDone
                    // still follows, with false.
                    new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.favourites), message).Show(ParentFragmentManager, "Delete Favourite Failed");
                }
                onDone?.Invoke(success);
            }));
        }
    }
}
