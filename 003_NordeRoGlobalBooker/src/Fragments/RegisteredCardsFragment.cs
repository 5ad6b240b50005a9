/*
 * Lists the customer's registered cards in a RecyclerView whose adapter shares _registeredCards,
 * which BindCards refills from a given list or from the model's home or roaming cards. With a
 * selection callback a tapped card is simply handed back and the add button is hidden. Without one
 * the screen manages cards: a tap opens options to make the card the default or delete it, a swipe
 * deletes through RemoveCard, and the add button opens AddCardFragment. Every server call shows
 * the progress bar, moves its answer to the UI thread, shows an error on failure and then calls
 * BindCards so the rows follow the model.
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
using NordeRo.GlobalBooker.Fragments.DialogFragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Managers;
using NordeRo.GlobalBooker.Models;
using Fragment = AndroidX.Fragment.App.Fragment;
using Toolbar = AndroidX.AppCompat.Widget.Toolbar;

namespace NordeRo.GlobalBooker.Fragments
{
    /// <summary>
    /// The customer's registered cards of the home or roaming area. With onCardSelected a tapped
    /// card is handed back; without it the cards are managed here: added, made the default,
    /// deleted (also by swiping a row away).
    /// </summary>
    public class RegisteredCardsFragment : Fragment, IBackButton
    {
        /// <summary>
        /// Picks the home or roaming side everywhere: the list shown, the default and delete calls,
        /// and the service details used when adding.
        /// </summary>
        private readonly bool _isHome;
        /// <summary>
        /// When not null, BindCards shows exactly this list instead of the model's cards.
        /// </summary>
        private readonly List<CreditCardRegistration> _cards;
        private readonly Action<CreditCardRegistration, RegisteredCardsFragment> _onCardSelected;
        // The adapter keeps this list, so it is refilled when the cards change.
        private readonly List<CreditCardRegistration> _registeredCards = new List<CreditCardRegistration>();
        private RegisteredCardsListAdapter _registeredCardsListAdapter;
        private ProgressBar _progressBar;

        /// <summary>
        /// cards limits the list; null shows all the area's registered cards.
        /// </summary>
        public RegisteredCardsFragment(bool isHome, List<CreditCardRegistration> cards, Action<CreditCardRegistration, RegisteredCardsFragment> onCardSelected)
        {
            _isHome = isHome;
            _cards = cards;
            _onCardSelected = onCardSelected;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.RegisteredCardsFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            _registeredCardsListAdapter = new RegisteredCardsListAdapter(_registeredCards);
            _registeredCardsListAdapter.CardSelected += (sender, card) => OnCardSelected(card);
            var rvCards = view.FindViewById<RecyclerView>(Resource.Id.rvCards);
            rvCards.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvCards.SetAdapter(_registeredCardsListAdapter);
            // The rows are filled at once from what the model already holds; no request is made
            // here.
            BindCards();

            var btnAddCard = view.FindViewById<Button>(Resource.Id.btnAddCard);
            // Swipe-to-delete and the add button exist only in manage mode, when no selection
            // callback was given.
            if (_onCardSelected == null)
            {
                // The swipe helper is given this fragment, whose public RemoveCard it can call
                // with an onDone for the swiped row.
                new ItemTouchHelper(new RegisteredCardItemTouchHelperCallback(_registeredCardsListAdapter, view, this)).AttachToRecyclerView(rvCards);
                btnAddCard.Click += (sender, args) => AddCard();
            }
            else
            {
                btnAddCard.Visibility = ViewStates.Gone;
            }
            return view;
        }

        private void BindCards()
        {
            var registeredCards = GlobalBookerModel.Instance.RegisteredCards;
            _registeredCards.Clear();
            // The given list wins; otherwise the home or roaming cards; otherwise empty. With
            // _cards null, _isHome false and no RegisteredCards, the list ends up empty.
            _registeredCards.AddRange(_cards ?? (_isHome ? registeredCards?.HomeCards : registeredCards?.RoamingCards) ?? new List<CreditCardRegistration>());
            _registeredCardsListAdapter.NotifyDataSetChanged();
        }

        private void ShowError(string message)
        {
            new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.card), message).Show(ParentFragmentManager, "Registered Cards");
        }

        private void OnCardSelected(CreditCardRegistration card)
        {
            if (_onCardSelected != null)
            {
                _onCardSelected(card, this);
                return;
            }

            // The first action makes the card the default; the second deletes it with no onDone,
            // as no swipe is waiting.
            new CardOptionsDialogFragment(() =>
            {
                _progressBar.Visibility = ViewStates.Visible;
                GlobalBookerModel.Instance.SetDefaultCard(card, _isHome, (success, message) => Activity?.RunOnUiThread(() =>
                {
                    _progressBar.Visibility = ViewStates.Gone;
                    if (!success)
                    {
                        ShowError(message);
                    }
                    // The list is reloaded even after a failure, so it keeps matching the model.
                    BindCards();
                }));
            }, () => RemoveCard(card, null)).Show(ParentFragmentManager, "Card Options");
        }

        /// <summary>
        /// Deletes the card; onDone tells the swipe whether it went.
        /// </summary>
        public void RemoveCard(CreditCardRegistration card, Action<bool> onDone)
        {
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.RemoveCard(card, _isHome, (success, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (!success)
                {
                    ShowError(message);
                }
                // The swipe hears the result before the list is reloaded.
                onDone?.Invoke(success);
                BindCards();
            }));
        }

        private void AddCard()
        {
            var activity = (AppCompatActivity)Activity;
            var serviceDetails = _isHome ? GlobalBookerModel.Instance.HomeServiceDetails : GlobalBookerModel.Instance.RoamingServiceDetails;
            // The gateway comes from the home or roaming service details, or is null when those
            // are missing; the count check is true only while no card is listed.
            FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new AddCardFragment(serviceDetails?.DefaultPaymentGateway, _isHome, _registeredCards.Count == 0, true,
                (success, card, fragment) =>
                {
                    // Whether or not a card was added, the add screen is removed and the list
                    // reloaded.
                    FragmentsManager.Instance.RemoveFragment(activity, fragment);
                    BindCards();
                }, IsValidProfileName), true);
        }

        /// <summary>
        /// A card's name must differ from the names of the other cards.
        /// </summary>
        private bool IsValidProfileName(string profileName)
        {
            // Names are compared trimmed and ignoring case, so "Visa " clashes with "visa"; an
            // empty list accepts any name, and a null name clashes with a card that has no name.
            return _registeredCards.All(card => !string.Equals(card.CardName?.Trim(), profileName?.Trim(), StringComparison.OrdinalIgnoreCase));
        }

        public void OnBackButtonClick()
        {
            // Removes this screen through FragmentsManager, the same way the toolbar's Up arrow
            // does.
            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, this);
        }
    }
}
