/*
 * Lists notification settings in the order of the given list, mixing section headers and checkbox
 * rows. GetItemViewType returns the position, so OnCreateViewHolder reads the setting at that
 * index to choose the header or item layout, and a holder is only reused for its own position.
 * Binding asks the fragment returned by the callback function whether each setting is enabled. A
 * tap on a checkbox row is mapped back to its setting value and handed to the action callback.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using NordeRo.GlobalBooker.Fragments;
using NordeRo.GlobalBooker.Interfaces;
using NordeRo.GlobalBooker.Models;

namespace NordeRo.GlobalBooker.Adapters
{
	public class NotificationSettingsListAdapter : RecyclerView.Adapter, ITouchHelperAdapter
	{
		private readonly List<NotificationSettingsType> _settings;
		/// <summary>
		/// Called on every bind, so the checkbox state comes from whatever fragment it returns at
		/// that moment.
		/// </summary>
		private readonly Func<SettingsFragment> _callbackFunc;
		private readonly Action<NotificationSettingsType> _callbackAction;

		public NotificationSettingsListAdapter(List<NotificationSettingsType> settings, Func<SettingsFragment> callbackFunc, Action<NotificationSettingsType> callbackAction)
		{
			_settings = settings;
			_callbackFunc = callbackFunc;
			_callbackAction = callbackAction;
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
			if (!(holder is NotificationSettingsViewHolder viewHolder))
			{
				return;
			}

			NotificationSettingsType setting = _settings[position];
			var settingsFragment = _callbackFunc();

			// Header values set only LblHeader, the one view their holder finds. The other named
			// values set the title and the checkbox. Any value not named here leaves the row as
			// inflated.
			switch (setting)
			{
				case NotificationSettingsType.OnApproachHeader:
					viewHolder.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.on_approach_notifications);
					break;
				case NotificationSettingsType.EmailOnApproach:
					viewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.email_on_approach);
					viewHolder.ChkSettings.Checked = settingsFragment.IsNotificationEnabled(setting);
					break;
				case NotificationSettingsType.MessageOnApproach:
					viewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.sms_on_approach);
					viewHolder.ChkSettings.Checked = settingsFragment.IsNotificationEnabled(setting);
					break;
				case NotificationSettingsType.SoundNotificationHeader:
					viewHolder.LblHeader.Text = Application.Context.Resources.GetString(Resource.String.sound_notifications);
					break;
				case NotificationSettingsType.BookingAccept:
					viewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.booking_accept);
					viewHolder.ChkSettings.Checked = settingsFragment.IsNotificationEnabled(setting);
					break;
				case NotificationSettingsType.CarOnApproach:
					viewHolder.LblTitle.Text = Application.Context.Resources.GetString(Resource.String.car_on_approach);
					viewHolder.ChkSettings.Checked = settingsFragment.IsNotificationEnabled(setting);
					break;
				default:
					break;
			}
		}

		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// viewType equals the position, so this picks the setting shown in the row being
			// created.
			NotificationSettingsType setting = _settings[viewType];

			if (setting == NotificationSettingsType.OnApproachHeader || setting == NotificationSettingsType.SoundNotificationHeader)
			{
				View headerView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.HeaderItemLayout, parent, false);
				var headerViewHolder = new NotificationSettingsViewHolder(headerView, setting, OnClick);
				return headerViewHolder;
			}

			View notificationView = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.NotificationItemLayout, parent, false);
			var settingViewHolder = new NotificationSettingsViewHolder(notificationView, setting, OnClick);
			return settingViewHolder;
		}

		public override int ItemCount => _settings.Count;

		public override int GetItemViewType(int position)
		{
			return position;
		}

		/// <summary>
		/// Only checkbox rows attach a click handler, so the position here never names a header
		/// setting.
		/// </summary>
		private void OnClick(int position)
		{
			NotificationSettingsType settingsType = _settings[position];
			_callbackAction?.Invoke(settingsType);
		}

		/// <summary>
		/// The three touch-helper hooks only redraw rows; none of them changes the settings list.
		/// </summary>
		public void OnItemDismiss(int position)
		{
			NotifyItemChanged(position);
		}

		public void OnItemUndo(int position)
		{
			NotifyItemChanged(position);
		}

		public void UndoItems()
		{
			NotifyDataSetChanged();
		}
	}
}
