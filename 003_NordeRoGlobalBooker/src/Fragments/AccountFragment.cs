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
    /// The customer's billing account: account number and PIN, user number and PIN, cost centre.
    /// Each value is edited on a copy; Save authenticates the account and then stores it.
    /// </summary>
    public class AccountFragment : Fragment, IBackButton
    {
        private readonly AccountDetails _account = GlobalBookerModel.Instance.AccountDetails?.Clone() as AccountDetails ?? new AccountDetails();
        private AccountDetailsListAdapter _accountDetailsListAdapter;
        private ProgressBar _progressBar;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.AccountFragment, null);

            var toolbar = view.FindViewById<Toolbar>(Resource.Id.toolbar);
            toolbar.SetBackgroundColor(new Android.Graphics.Color(ContextCompat.GetColor(Activity, Resource.Color.toolbarColor)));
            ((AppCompatActivity)Activity).SetSupportActionBar(toolbar);
            ((AppCompatActivity)Activity).SupportActionBar.SetDisplayHomeAsUpEnabled(true);
            toolbar.NavigationClick += (sender, args) => OnBackButtonClick();

            _progressBar = view.FindViewById<ProgressBar>(Resource.Id.progressBar);
            var accountItems = new List<AccountItemType>
            {
                AccountItemType.AccountNumber, AccountItemType.AccountPin, AccountItemType.UserNumber, AccountItemType.UserPin, AccountItemType.CostCentre
            };
            _accountDetailsListAdapter = new AccountDetailsListAdapter(accountItems, () => this, EditItem);
            var rvAccountDetails = view.FindViewById<RecyclerView>(Resource.Id.rvAccountDetails);
            rvAccountDetails.SetLayoutManager(new LinearLayoutManager(Activity, LinearLayoutManager.Vertical, false));
            rvAccountDetails.SetAdapter(_accountDetailsListAdapter);

            view.FindViewById<Button>(Resource.Id.btnSave).Click += (sender, args) => Save();
            return view;
        }

        public string ItemDescription(AccountItemType accountItemType)
        {
            switch (accountItemType)
            {
                case AccountItemType.AccountNumber:
                    return _account.AccountNumber;
                case AccountItemType.AccountPin:
                    return _account.AccountPIN;
                case AccountItemType.UserNumber:
                    return _account.UserNumber;
                case AccountItemType.UserPin:
                    return _account.UserPIN;
                default:
                    return _account.CostCentreName;
            }
        }

        private void EditItem(AccountItemType accountItemType)
        {
            if (accountItemType == AccountItemType.CostCentre)
            {
                ChooseCostCentre();
            }
            else
            {
                EditValue(accountItemType);
            }
        }

        /// <summary>
        /// The account tells which cost centres it offers: they are listed, or, when it lists none,
        /// the cost centre is typed.
        /// </summary>
        private void ChooseCostCentre()
        {
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.GetRequiredDetailsForAccount(_account, (requiredDetails, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (requiredDetails == null)
                {
                    new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.account_authentication_failed), message).Show(ParentFragmentManager, "Account Authentication");
                    return;
                }
                var costCentres = requiredDetails.CostCentres;
                if (!(costCentres?.Count > 0))
                {
                    EditValue(AccountItemType.CostCentre);
                    return;
                }

                var selected = costCentres.FirstOrDefault(c => !string.IsNullOrWhiteSpace(c.Identifier) && c.Name == _account.CostCentreName);
                if (selected == null && !string.IsNullOrWhiteSpace(_account.CostCentreName) && string.IsNullOrWhiteSpace(costCentres[0].Identifier))
                {
                    // A typed cost centre shows again in the free-form entry.
                    selected = costCentres[0];
                    selected.Name = _account.CostCentreName;
                }
                var activity = (AppCompatActivity)Activity;
                FragmentsManager.Instance.AddFragment(activity, Resource.Id.frameContainer, new CostCentresFragment(selected, costCentres, (costCentre, fragment) =>
                {
                    FragmentsManager.Instance.RemoveFragment(activity, fragment);
                    if (costCentre != null)
                    {
                        _account.CostCentreName = costCentre.Name;
                        _accountDetailsListAdapter.NotifyDataSetChanged();
                    }
                }), true);
            }));
        }

        private void EditValue(AccountItemType accountItemType)
        {
            int titleId;
            bool isNumberOnly = true, isPin = false, allowEmpty = true;
            switch (accountItemType)
            {
                case AccountItemType.AccountNumber:
                    titleId = Resource.String.account_num;
                    isNumberOnly = false;
                    allowEmpty = false;
                    break;
                case AccountItemType.AccountPin:
                    titleId = Resource.String.pin;
                    isPin = true;
                    break;
                case AccountItemType.UserNumber:
                    titleId = Resource.String.user_num;
                    break;
                case AccountItemType.UserPin:
                    titleId = Resource.String.user_pin;
                    isPin = true;
                    break;
                default:
                    titleId = Resource.String.cost_centre;
                    isNumberOnly = false;
                    break;
            }

            new AccountInfoDialogFragment(Resources.GetString(titleId), ItemDescription(accountItemType), isNumberOnly, isPin, value =>
            {
                switch (accountItemType)
                {
                    case AccountItemType.AccountNumber:
                        _account.AccountNumber = value;
                        break;
                    case AccountItemType.AccountPin:
                        _account.AccountPIN = value;
                        break;
                    case AccountItemType.UserNumber:
                        _account.UserNumber = value;
                        break;
                    case AccountItemType.UserPin:
                        _account.UserPIN = value;
                        break;
                    default:
                        _account.CostCentreName = value;
                        break;
                }
                _accountDetailsListAdapter.NotifyDataSetChanged();
            }, allowEmpty).Show(ParentFragmentManager, "Account Info");
        }

        private void Save()
        {
            _progressBar.Visibility = ViewStates.Visible;
            GlobalBookerModel.Instance.AuthenticateAccount(_account, (authenticated, message) => Activity?.RunOnUiThread(() =>
            {
                _progressBar.Visibility = ViewStates.Gone;
                if (!authenticated)
                {
                    new LORRIRIAAlertDialogFragment(Resources.GetString(Resource.String.account_authentication_failed), message).Show(ParentFragmentManager, "Account Authentication");
                    return;
                }
                GlobalBookerModel.Instance.UpdateAccountDetails(_account);
                OnBackButtonClick();
            }));
        }

        public void OnBackButtonClick()
        {
            FragmentsManager.Instance.RemoveFragment((AppCompatActivity)Activity, this);
        }
    }
}
