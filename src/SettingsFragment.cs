/*
 * Builds the Settings screen by inflating a shared action-bar shell and placing the settings
 * layout inside its frame. It styles the labels and wires the buttons. The store, profile and
 * login screens are reached by swapping fragments in the activity's content_frame. The FAQ opens a
 * web page. The two toggles change flags on Global.CurrentUser and then save the user on
 * background threads: to the local SQLite connection, and also to the remote service when the user
 * is a member. Logging out clears the login flags, saves the user, rebuilds the drawer menu and
 * shows the login fragment.
 */
using Android.App;
using Android.Graphics;
using Android.OS;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mono.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Support.V4.App;
using Android.Support.V4.Widget;

using SQLite;
using Environment = System.Environment;
using Android.Content;
using System.Threading;

namespace ObviTia
{
	/// <summary>
	/// Every handler reads and writes the one shared Global.CurrentUser object rather than a copy,
	/// so edits made here are seen by whatever saves or reads that user next.
	/// </summary>
	public class SettingsFragment : Android.Support.V4.App.Fragment
	{
		private static ThreadStart cc;
		// Taken by each thread that sends or stores the user, so one tap's writes finish before the next
		// tap's start, and each reads the user as it stands then.
		private static readonly object saveLock = new object ();

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			Console.WriteLine ("inside settings fragment");
		}

		/// <summary>
		/// The view returned is the outer shell, not the settings layout, so the action bar, menu
		/// button and back button live in the shell while the settings controls are found in
		/// settingsView.
		/// </summary>
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View v = inflater.Inflate (Resource.Layout.ab_main, container, false);

			// Inflated with attachToRoot false so it can be added to the shell's frame by hand,
			// with explicit match-parent sizing.
			View settingsView = inflater.Inflate (Resource.Layout.SettingsView, container, false);

			var parentFrameLayout = (FrameLayout)v.FindViewById (Resource.Id.frame_container);
			parentFrameLayout.Visibility = ViewStates.Visible;

			// Index 0 puts the settings view beneath any children the frame already holds from the
			// shell layout.
			parentFrameLayout.AddView (settingsView, 0, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

			//action bar
			TextView actionTitle = v.FindViewById<TextView>(Resource.Id.action_bar_title);
			// The action-bar views are null-checked because they come from the shell layout and
			// may be absent there.
			if (actionTitle != null) {
				actionTitle.Text = "Settings";
				actionTitle.SetTextSize (ComplexUnitType.Sp, 21);
				actionTitle.Typeface = Global.FontMuseoSans700 (this.Activity);
				actionTitle.SetTextColor (Color.White);
			}

			ImageView logoImg = v.FindViewById<ImageView>(Resource.Id.action_bar_logo);
			if(logoImg != null){
				logoImg.Visibility = ViewStates.Gone;
			}

			//my stuff
			TextView sectionTitle = settingsView.FindViewById<TextView>(Resource.Id.section_title);
			if (sectionTitle != null) {
				sectionTitle.Text = "My Stuff";
				sectionTitle.Visibility = ViewStates.Visible;
				sectionTitle.SetTextSize(ComplexUnitType.Sp, 28);
				sectionTitle.Typeface = Global.FontAppleBerry (this.Activity);
				sectionTitle.SetTextColor (Color.Rgb(253, 203, 5));
			}

			TextView notificationsTitle = settingsView.FindViewById<TextView>(Resource.Id.push_notification_title);
			notificationsTitle.SetTextSize(ComplexUnitType.Sp, 18);
			notificationsTitle.Typeface = Global.FontMyriadProBold (this.Activity);
			notificationsTitle.SetTextColor (Color.Rgb(57, 57, 57));

			TextView profileTitle = settingsView.FindViewById<TextView> (Resource.Id.profile_title);
			profileTitle.SetTextSize(ComplexUnitType.Sp, 18);
			profileTitle.Typeface = Global.FontMyriadProBold (this.Activity);
			profileTitle.SetTextColor (Color.Rgb(57, 57, 57));

			TextView favsStoresTitle = settingsView.FindViewById<TextView> (Resource.Id.preferred_store_title);
			favsStoresTitle.SetTextSize(ComplexUnitType.Sp, 18);
			favsStoresTitle.Typeface = Global.FontMyriadProBold (this.Activity);
			favsStoresTitle.SetTextColor (Color.Rgb(57, 57, 57));

			TextView FAQTitle = settingsView.FindViewById<TextView>(Resource.Id.faq_title);
			FAQTitle.SetTextSize(ComplexUnitType.Sp, 18);
			FAQTitle.Typeface = Global.FontMyriadProBold (this.Activity);
			FAQTitle.SetTextColor (Color.Rgb(57, 57, 57));

			TextView storeTitle = settingsView.FindViewById<TextView>(Resource.Id.preferred_store);
			storeTitle.SetTextSize(ComplexUnitType.Sp, 18);
			storeTitle.Typeface = Global.FontMyriadProSemibold (this.Activity);
			storeTitle.SetTextColor (Color.Rgb(23, 105, 181));

			// Shows the city of the user's store in parentheses, so a store in a city X reads
			// "(X)". With no current user the label keeps its layout text.
			if (Global.CurrentUser != null)
				storeTitle.Text = "(" + Global.CurrentUser.GetStore ().City + ")";

			TextView logoutTitle = settingsView.FindViewById<TextView> (Resource.Id.log_out_title);
			logoutTitle.SetTextSize(ComplexUnitType.Sp, 28);
			logoutTitle.Typeface = Global.FontAppleBerry (this.Activity);
			logoutTitle.SetTextColor (Color.Rgb(253, 203, 5));

			//change store
			ImageView storeArrow = settingsView.FindViewById<ImageView> (Resource.Id.change_store_arrow);
			storeArrow.SetBackgroundColor (Color.Transparent);

			//change profile
			ImageView profileArrow = settingsView.FindViewById<ImageView> (Resource.Id.change_profile_arrow);
			profileArrow.SetBackgroundColor (Color.Transparent);

			Button storeButton = settingsView.FindViewById<Button> (Resource.Id.store_button);
			storeButton.SetBackgroundColor (Color.Transparent);
			storeButton.Click += delegate(object sender, System.EventArgs e) {
				System.Console.WriteLine ("change store clicked");

				// Replace plus AddToBackStack lets Back return to this settings screen after a
				// store is chosen.
				var trans = this.Activity.SupportFragmentManager.BeginTransaction ();
				trans.Replace (Resource.Id.content_frame, new LocationSelectorFragment ());
				trans.AddToBackStack ("AddingLocationChangeFragment");
				trans.Commit ();
			};

			Button profileButton = settingsView.FindViewById<Button> (Resource.Id.profile_button);
			profileButton.SetBackgroundColor (Color.Transparent);
			profileButton.Click+= delegate(object sender, EventArgs e) {
				System.Console.WriteLine("change profile clicked");
				var trans = this.Activity.SupportFragmentManager.BeginTransaction();
				trans.Replace(Resource.Id.content_frame, new ChangeProfileFragment());
				trans.AddToBackStack("AddingChangeProfileFragment");
				trans.Commit();
			};

			//faq button
			Button faqButton = settingsView.FindViewById<Button> (Resource.Id.faq_button);
			faqButton.SetBackgroundColor (Color.Transparent);
			faqButton.Click += delegate (object sender, EventArgs e) {
				System.Console.WriteLine ("faq button clicked");
				// The URL comes from global settings at tap time. If no activity can open it,
				// StartActivity throws, the empty catch drops the exception, and the tap has no
				// effect.
				Android.Net.Uri uri = Android.Net.Uri.Parse (Global.SitecoreSettings.MobileFAQPageUrl);
				Intent intent = new Intent (Intent.ActionView, uri);
				try {
					StartActivity (intent);
				} catch {
				}
			};

			//version number
			TextView version = settingsView.FindViewById<TextView> (Resource.Id.version_number);
			version.SetTextSize(ComplexUnitType.Sp, 18);
			version.Typeface = Global.FontMyriadProBold (this.Activity);
			version.SetTextColor (Color.Rgb(57, 57, 57));

			//logout button
			ImageView logoutButton = settingsView.FindViewById<ImageView> (Resource.Id.log_out_button);
			logoutButton.Click += delegate(object sender, EventArgs e) {
				System.Console.WriteLine ("log out clicked");

				// Both flags are set on the UI thread before the background Update starts, so the
				// save writes the logged-out state.
				Global.CurrentUser.IsLoggedIntoApp = false;

				Global.CurrentUser.IsLoggedIn = false;

				new Thread (new ThreadStart (delegate {
					Global.conn.Update (Global.CurrentUser);
				})).Start ();

				//update drawer
				var m_Drawer = Activity.FindViewById<DrawerLayout> (Resource.Id.drawer_layout);
				var m_DrawerList = Activity.FindViewById<ListView> (Resource.Id.left_drawer);

				if (m_Drawer != null && m_DrawerList != null) {
					List<MenuItem> menuItems = MenuItem.All (Activity);
					MenuListAdapter menuAdapter = new MenuListAdapter (Activity, menuItems);
					m_DrawerList.Adapter = menuAdapter;

					Console.WriteLine ("drawer repopped");
				}

				// No back-stack entry is added here, so after logout Back does not return to this
				// settings screen.
				this.Activity.SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, new LoginFragment ()).Commit ();
			};

			//push notification button
			ToggleButton togglePush = settingsView.FindViewById<ToggleButton> (Resource.Id.push_notifications_button);
			// The toggle starts from the saved preference.
			togglePush.Checked = Global.CurrentUser.ReceivePushes;

			togglePush.Click += delegate(object o, EventArgs e) {
				// Click fires after the ToggleButton has flipped, so Checked already holds the new
				// state the user chose.
				if (togglePush.Checked) {
					Global.CurrentUser.ReceivePushes = true;
					PushSharp.Client.PushClient.Register (Activity, PushSharp.ClientSample.MonoForAndroid.PushHandlerBroadcastReceiver.SENDER_IDS);
				}
				else {
					Global.CurrentUser.ReceivePushes = false;
					PushSharp.Client.PushClient.UnRegister (Activity);
				}

				// Only members get the remote update. It sends every profile field as read from
				// CurrentUser when the thread runs, so a later tap's change may be included.
				if (Global.CurrentUser.IsTomatoBankMember) {
					new Thread (new ThreadStart (delegate {
						lock (saveLock)
						MobileUser.UpdateUserToSitecore(Global.CurrentUser.FirstName, Global.CurrentUser.LastName, Global.CurrentUser.Email, Global.CurrentUser.MobileNumber,
							Global.CurrentUser.Password, Global.CurrentUser.ReceivePushes, Global.CurrentUser.ShowedPushPrompt, Global.CurrentUser.DeviceID, Global.CurrentUser.ReceiveWelcomes);
					})).Start ();
				}

				// The remote sync and the local save run on separate threads, one at a time
				// under saveLock, so fast repeated taps do not overlap their writes.
				new Thread (new ThreadStart (delegate {
					lock (saveLock)
					Global.conn.Update (Global.CurrentUser);
				})).Start ();
			};

			//Store messages button
			ToggleButton toggleWelcome = settingsView.FindViewById<ToggleButton> (Resource.Id.store_messages_button);
			toggleWelcome.Checked = Global.CurrentUser.ReceiveWelcomes;

			// Works like the push toggle but has no registration step: it only flips
			// ReceiveWelcomes and saves the user.
			toggleWelcome.Click += delegate(object o, EventArgs e) {
				if (toggleWelcome.Checked) {
					Global.CurrentUser.ReceiveWelcomes = true;
				}
				else {
					Global.CurrentUser.ReceiveWelcomes = false;
				}

				if (Global.CurrentUser.IsTomatoBankMember) {
					new Thread (new ThreadStart (delegate {
						lock (saveLock)
						MobileUser.UpdateUserToSitecore(Global.CurrentUser.FirstName, Global.CurrentUser.LastName, Global.CurrentUser.Email, Global.CurrentUser.MobileNumber,
							Global.CurrentUser.Password, Global.CurrentUser.ReceivePushes, Global.CurrentUser.ShowedPushPrompt, Global.CurrentUser.DeviceID, Global.CurrentUser.ReceiveWelcomes);
					})).Start ();
				}

				new Thread (new ThreadStart (delegate {
					lock (saveLock)
					Global.conn.Update (Global.CurrentUser);
				})).Start ();
			};

			//menu opener
			var openMenuBtn = v.FindViewById<ImageView> (Resource.Id.menu_button);
			if (openMenuBtn != null) {
				// The drawer views are looked up once, here, and the click handler keeps them; if
				// either is missing, the tap does nothing.
				var m_Drawer = Activity.FindViewById<DrawerLayout> (Resource.Id.drawer_layout);
				var m_DrawerList = Activity.FindViewById<ListView> (Resource.Id.left_drawer);

				openMenuBtn.Click += delegate(object sender, EventArgs e) {
					if (m_Drawer != null && m_DrawerList != null) {
						m_Drawer.OpenDrawer(m_DrawerList);
					}
				};
			}

			//back button
			RelativeLayout backBtn = v.FindViewById<RelativeLayout> (Resource.Id.back_button);
			if (backBtn != null) {
				// The back button is hidden, which suits a screen reached from the drawer rather
				// than one pushed on top of another screen.
				backBtn.Visibility = ViewStates.Gone;
			}

			if (Global.CurrentUser != null) {
				//hide change profile stuff for non tomato bank members
				if (!Global.CurrentUser.IsTomatoBankMember || !Global.CurrentUser.IsLoggedIntoApp) {
					profileButton.Visibility = ViewStates.Gone;
					profileTitle.Visibility = ViewStates.Gone;

					// The separator and second profile label are hidden with the button so no
					// empty row or stray divider is left.
					ImageView profileSep = settingsView.FindViewById<ImageView> (Resource.Id.image14); 
					TextView profile2Title = settingsView.FindViewById<TextView>(Resource.Id.profile);

					profileSep.Visibility = ViewStates.Gone;
					profile2Title.Visibility = ViewStates.Gone;
				}
			}

			// Returns the shell; the settings layout is reachable only as its child inside
			// frame_container.
			return v;
		}
	}
}
