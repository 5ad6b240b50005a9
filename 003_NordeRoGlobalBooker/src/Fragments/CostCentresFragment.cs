using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// Screen for picking the account's cost centre from the list it offers, or typing one in its
    /// free-form entry; every exit hands a cost centre and this fragment to the done callback,
    /// which closes it.
    /// </summary>
    public class CostCentresFragment : Fragment, IBackButton
    {
        private readonly NameIdentifierPair _originalCostCentre;
        private readonly List<NameIdentifierPair> _costCentres;
        private readonly Action<NameIdentifierPair, CostCentresFragment> _onDoneAction;
        private CostCentresListAdapter _costCentresListAdapter;

        public CostCentresFragment(NameIdentifierPair selectedCostCentre, List<NameIdentifierPair> costCentres, Action<NameIdentifierPair, CostCentresFragment> onDone)
        {
            _originalCostCentre = selectedCostCentre;
            _costCentres = costCentres;
            _onDoneAction = onDone;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var rootView = inflater.Inflate(Resource.Layout.CostCentresFragment, null);

            var toolbar = rootView.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // Up cancels: the cost centre the screen started with goes back.
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            _costCentresListAdapter = new CostCentresListAdapter(_costCentres, _originalCostCentre);
            // A standard cost centre is taken as soon as it is tapped.
            _costCentresListAdapter.CurrentCostCentreChanged += (sender, costCentre) =>
            {
                HideKeyboard();
                _onDoneAction?.Invoke(costCentre, this);
            };

            var rvCostCentres = rootView.FindViewById<RecyclerView>(Resource.Id.rvCostCentres);
            rvCostCentres.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvCostCentres.SetAdapter(_costCentresListAdapter);

            // Done keeps the adapter's choice, a typed cost centre included.
            rootView.FindViewById<Button>(Resource.Id.btnDone).Click += (sender, args) =>
            {
                HideKeyboard();
                _onDoneAction?.Invoke(_costCentresListAdapter.SelectedCostCentre, this);
            };
            return rootView;
        }

        private void HideKeyboard()
        {
            var inputManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            Activity?.CurrentFocus?.ClearFocus();
            inputManager.HideSoftInputFromWindow(View.RootView.WindowToken, HideSoftInputFlags.None);
        }

        public void OnBackButtonClick()
        {
            HideKeyboard();
            _onDoneAction?.Invoke(_originalCostCentre, this);
        }
    }
}
