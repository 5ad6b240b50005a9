/*
 * Lets the user pick one remark from a list and hands the result back through one callback, which
 * also receives the fragment so the caller can remove it. Tapping a row reports that remark and
 * pressing Done reports the adapter's choice. The toolbar navigation and OnBackButtonClick report
 * the remark originally passed in, so leaving without confirming acts as a cancel. Every exit
 * hides the soft keyboard first.
 */
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Fragment = AndroidX.Fragment.App.Fragment;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using System;
using System.Collections.Generic;

namespace NordeRo.GlobalBooker.Fragments
{
    public class RemarksFragment : Fragment, IBackButton
    {
        RelativeLayout _rootLayout;
        /// <summary>
        /// Receives the chosen remark and this fragment. It is null after the parameterless
        /// constructor, and every exit then only hides the keyboard.
        /// </summary>
        readonly Action<NameIdentifierPair, RemarksFragment> _onDoneAction;
        RecyclerView _rvNotes;
        NameIdentifierPair _selectedRemark;
        NameIdentifierPair _originalRemark;
        List<NameIdentifierPair> _remarks;
        RemarksListAdapter _remarksListAdapter;

        public RemarksFragment(NameIdentifierPair selectedRemark, List<NameIdentifierPair> remarks, Action<NameIdentifierPair, RemarksFragment> onDone)
        {
            // The caller's instance is kept for the cancel paths, while the adapter gets the
            // object returned by Clone. If selectedRemark is null, or Clone yields something other
            // than a NameIdentifierPair, the adapter starts with no selection.
            _originalRemark = selectedRemark;
            _selectedRemark = selectedRemark?.Clone() as NameIdentifierPair;
            _remarks = remarks;

            _onDoneAction = onDone;
        }

        /// <summary>
        /// Leaves the list, selection and callback null.
        /// </summary>
        public RemarksFragment()
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View rootView = inflater.Inflate(Resource.Layout.RemarksFragment, null);

            _rootLayout = rootView.FindViewById<RelativeLayout>(Resource.Id.rootLayout);

            var toolbar = rootView.FindViewById<AndroidX.AppCompat.Widget.Toolbar>(Resource.Id.toolbar);
            if (toolbar != null)
            {
                toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            }

            (Activity as AppCompatActivity).SetSupportActionBar(toolbar);
            var actionBar = (Activity as AppCompatActivity).SupportActionBar;
            actionBar.SetDisplayHomeAsUpEnabled(true);

            toolbar.NavigationClick += (sender, args) =>
            {
                HideKeyboard();
                _onDoneAction?.Invoke(_originalRemark, this);
            };

            var btnDone = rootView.FindViewById<Button>(Resource.Id.btnDone);
            btnDone.Click += (sender, args) =>
            {
                HideKeyboard();
                // Reads the adapter's current choice rather than _selectedRemark, which changes
                // only when a row raises CurrentRemarkChanged.
                _onDoneAction?.Invoke(_remarksListAdapter.SelectedRemark, this);
            };

            _rvNotes = rootView.FindViewById<RecyclerView>(Resource.Id.rvNotes);

            _remarksListAdapter = new RemarksListAdapter(_remarks, _selectedRemark);

            var llManager = new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false);
            _rvNotes.SetLayoutManager(llManager);

            _rvNotes.SetAdapter(_remarksListAdapter);
            _rvNotes.SetItemAnimator(new DefaultItemAnimator());
			var dividerItemDecoration = new DividerItemDecoration(_rvNotes.Context, llManager.Orientation);
            _rvNotes.AddItemDecoration(dividerItemDecoration);

            // A row tap records the remark and reports it at once, so the list works as a one-tap
            // picker without Done.
            _remarksListAdapter.CurrentRemarkChanged += (sender, remark) =>
            {
                _selectedRemark = remark;
                HideKeyboard();
                _onDoneAction?.Invoke(_selectedRemark, this);
            };

            _remarksListAdapter.NotifyDataSetChanged();

            return rootView;
        }

        void HideKeyboard()
        {
            InputMethodManager inputManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
            // Clears focus from whichever view holds it, then hides the keyboard using the window
            // token of this fragment's view, which must already exist.
            Activity?.CurrentFocus?.ClearFocus();
            inputManager.HideSoftInputFromWindow(View.RootView.WindowToken, HideSoftInputFlags.None);
        }

        public void OnBackButtonClick()
        {
            HideKeyboard();
            _onDoneAction?.Invoke(_originalRemark, this);
        }
    }
}
