/*
 * Lets the user tick contacts from the list it is given, with the rows narrowed by the search
 * text, and returns a list of contacts to the callback together with this fragment. The
 * constructor records which contacts were ticked when the screen opened. Done returns the contacts
 * ticked at that moment, while the back button and the toolbar's up arrow both return the record
 * taken on arrival.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Adapters;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// Picks phone contacts: a search narrows the list by name, a tap ticks a contact. Done hands
    /// the ticked contacts to the callback; back hands back the ones ticked on arrival.
    /// </summary>
    public class ContactsFragment : Fragment, IBackButton
    {
        private readonly List<Contact> _contacts;
        private readonly List<Contact> _selectedOnArrival;
        private readonly Action<List<Contact>, ContactsFragment> _callbackAction;
        private ContactsListAdapter _contactsListAdapter;

        public ContactsFragment(List<Contact> contacts, Action<List<Contact>, ContactsFragment> callbackAction)
        {
            _contacts = contacts;
            // ToList fixes which contacts are in this list at construction, so later ticks neither
            // add to it nor drop from it.
            _selectedOnArrival = contacts.Where(c => c.IsSelected).ToList();
            _callbackAction = callbackAction;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.ContactsFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            // The up arrow takes the same path as the back button and hands back the selection
            // from arrival.
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            _contactsListAdapter = new ContactsListAdapter(_contacts);
            var rvContacts = view.FindViewById<RecyclerView>(Resource.Id.rvContacts);
            rvContacts.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvContacts.SetAdapter(_contactsListAdapter);

            var txtSearch = view.FindViewById<EditText>(Resource.Id.txtSearch);
            txtSearch.TextChanged += (sender, args) =>
            {
                // Each change to the search text resets the adapter's filter and redraws the whole
                // list.
                _contactsListAdapter.SetFilterText(txtSearch.Text);
                _contactsListAdapter.NotifyDataSetChanged();
            };

            view.FindViewById<Button>(Resource.Id.btnDone).Click += (sender, args) =>
                _callbackAction?.Invoke(_contacts.Where(c => c.IsSelected).ToList(), this);
            return view;
        }

        public void OnBackButtonClick()
        {
            // With a null callback, back does nothing here.
            _callbackAction?.Invoke(_selectedOnArrival, this);
        }
    }
}
