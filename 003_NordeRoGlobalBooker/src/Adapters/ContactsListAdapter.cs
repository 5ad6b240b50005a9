/*
 * Shows a list of contacts with a name, phone number and tick box, which the user can narrow by a
 * name filter and select from. SetFilterText decides which list the other members read: the full
 * list, or a subset built from it. ItemCount, binding, holder creation and taps all choose the
 * same list through _showFilteredContacts. Tapping a row flips its box and writes the new state
 * back into the Contact, so the selection is kept in the Contact objects rather than in the views.
 */
using System.Collections.Generic;
using System;
using System.Linq;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Models;
using Android.Widget;

namespace NordeRo.GlobalBooker.Adapters
{
    public class ContactsListAdapter : RecyclerView.Adapter
    {
        readonly List<Contact> _contacts;
        List<Contact> _filteredContacts;

        bool _showFilteredContacts;

        public ContactsListAdapter(List<Contact> contacts)
        {
            _contacts = contacts;
            _filteredContacts = contacts;
        }

        public void SetFilterText(string filterText)
        {
            if (!string.IsNullOrWhiteSpace(filterText))
            {
                _showFilteredContacts = true;
                // The match ignores case: filter "ab" matches names "ABC" and "Cab", because both
                // compare as "AB". Null contacts and contacts with a null Name never match.
                _filteredContacts = _contacts?.FindAll(contact =>
                {
                    if (contact == null)
                    {
                        return false;
                    }

                    return contact.Name?.ToUpper().Contains(filterText.ToUpper()) == true;
                });
            }
            else
            {
                // A blank or whitespace-only filter switches back to the full list.
                _showFilteredContacts = false;
                _filteredContacts = _contacts;
            }
        }
        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            if (holder is not ContactsViewHolder vh)
            {
                return;
            }

            Contact item = _showFilteredContacts ? _filteredContacts.ElementAt(position) : _contacts?.ElementAt(position);

            if (item is null)
            {
                return;
            }

            vh.LblTitle.Text = item.Name;
            vh.LblSubTitle.Text = item.PhoneNumber;

            vh.ChkRemark.Checked = item.IsSelected;
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            View itemView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ContactDetailsItemLayout, parent, false);
            Contact item = _showFilteredContacts ? _filteredContacts?.ElementAt(viewType) : _contacts?.ElementAt(viewType);
            ContactsViewHolder viewHolder = new ContactsViewHolder(itemView, item, OnClick);

            return viewHolder;
        }

        public override int ItemCount => _showFilteredContacts ? _filteredContacts?.Count ?? 0 : _contacts?.Count ?? 0;
        /// <summary>
        /// Each position gets its own view type, so OnCreateViewHolder can use viewType as an index
        /// into the list being shown.
        /// </summary>
        public override int GetItemViewType(int position) => position;

        void OnClick(int position, CheckBox checkBox)
        {
            Contact item = _showFilteredContacts ? _filteredContacts?.ElementAt(position) : _contacts?.ElementAt(position);
            checkBox.Checked = !checkBox.Checked;

            item.IsSelected = checkBox.Checked;
        }
    }
}
