/*
 * Builds the home screen. OnCreateView loads the store's deals, inflates the home layout and a
 * separate deal-of-the-week layout, styles and wires their tiles, and inserts the week layout at
 * the front of the home content frame. LoadActionForWeek picks the store's running action and
 * fills its tile. Its save button keeps Global.SavedDeals, the UserDeal table and the expiry
 * notification in step. LoadTomatoBankPoints shows either a points tile or a signup entry. A
 * one-second timer drives an optional countdown and is disposed in OnDestroyView, and a nested
 * dialog asks each user once about push notifications.
 */
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using System.Linq;
using Android.Support.V4.App;
using System.Threading;
using System.Timers;
using SQLite;
using PushSharp.ClientSample.MonoForAndroid;
using PushSharp.Client;


using UrlImageViewHelper;


namespace ObviTia
{
	/// <summary>
	/// Each tap on its tiles replaces content_frame with a detail, store, saved-deals or points
	/// fragment and adds the change to the back stack. The signup tap is the one exception and
	/// replaces the points tile instead.
	/// </summary>
	public class HomeFragment : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// Fetched in OnCreate. Android runs OnCreate before OnCreateView, so the click handlers
		/// that call Vibrate(50) can expect this field to be set.
		/// </summary>
		Android.OS.Vibrator myVib; 
		// The deal of the week's countdown, stopped when this fragment's view is destroyed.
		System.Timers.Timer countdownTimer;
		/// <summary>
		/// Set to true by ExpirationHeader and ExpirationImage when less than 24 hours remain.
		/// Nothing in this class sets it back to false.
		/// </summary>
		bool showCountdown = false;
		/// <summary>
		/// Reads Global.CurrentUser on every access instead of holding a copy, so it is null
		/// whenever no user is set.
		/// </summary>
		private static MobileUser ThisUser
		{
			get { return Global.CurrentUser; }
		}

		public override void OnActivityCreated (Android.OS.Bundle savedInstanceState)
		{
			base.OnActivityCreated (savedInstanceState);
		}

		public override void OnCreate (Android.OS.Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
			myVib = (Vibrator)Activity.GetSystemService (Android.Content.Context.VibratorService);

		}
			
		/// <summary>
		/// Typed as MobileDeal but assigned a MobileAction in LoadActionForWeek. The save and
		/// countdown lambdas read this property when they run, not when they were created, so they
		/// always act on the latest loaded action.
		/// </summary>
		MobileDeal CurrentAction { get; set; }

		/// <summary>
		/// Static, so it is shared by every instance. It is set in OnCreateView and read later by
		/// the store-deals tap and the deal-count worker.
		/// </summary>
		static List<MobileDeal> CurrentDeals { get; set; }

		void updateView ()
		{
			string rID = PushClient.GetRegistrationId(Activity); 
		}

		void LoadActionForWeek (Android.Views.View view)
		{
			// With a user whose LocalStoreID is 12, this is "12". The same string is used to fetch
			// the actions and to match each action's Stores list.
			string StoreNumber = (Global.CurrentUser == null ? "0" : Global.CurrentUser.LocalStoreID.ToString());

			// Keeps actions with DealStartDate <= now < Expiration that list this store number,
			// then takes the first in the order returned. An action that started yesterday,
			// expires tomorrow and lists "12" is kept. If nothing matches, the method returns and
			// leaves the tile as inflated.
			MobileAction action = MobileAction.MobileActionsByStore (StoreNumber).Where (i => i.DealStartDate <= DateTime.Now && i.Expiration > DateTime.Now && i.Stores.Exists(s => s.StoreNumber == StoreNumber)).FirstOrDefault ();
			if (action != null) {

				CurrentAction = action;

				RelativeLayout actionsForWeekLayout = view.FindViewById<RelativeLayout> (Resource.Id.ActionsForWeekLayout);
				bool isActionSaved = false;
				List<MobileDeal> TargetDeals;
				int startIndex = 0;
		
				// If the action is already saved, the detail view pages through the saved deals,
				// starting at the action's position, and shows it as saved. Otherwise it pages
				// through the store's unexpired deals.
				if (Global.SavedDeals.Exists (a => a.SitecoreID == CurrentAction.SitecoreID))
				{
					startIndex = Global.SavedDeals.FindIndex (a => a.SitecoreID == CurrentAction.SitecoreID);
					TargetDeals = Global.SavedDeals;
					isActionSaved = true;
				}
				else
				{
					// StoreNumber is "0" with no current user, as above.
					TargetDeals = MobileDeal.MobileDealsByStore(StoreNumber).FindAll(dee=>!dee.IsExpired);
					if (ThisUser == null) 
					{
					    startIndex = 0;
					}
					else
					{
						// FindIndex gives -1 when the action is not among the store's unexpired
						// deals.
						startIndex = TargetDeals.FindIndex (a => a.SitecoreID == CurrentAction.SitecoreID);
					}
				}

				// Only the store-deal branch can produce -1, because the saved branch checked
				// Exists first. The detail view then opens at the first deal.
				if (startIndex == -1) {
					isActionSaved = false;
					startIndex = 0;
				}

				// Captures startIndex, TargetDeals and isActionSaved as computed here. Saving or
				// unsaving through the button below does not change what this tap passes to
				// DealDetailsFragment.
				actionsForWeekLayout.Click += (sender, e) => {
					myVib.Vibrate (50);
					System.Console.WriteLine ("home action clicked");
					DealDetailsFragment dealDetailsFragment = new DealDetailsFragment (startIndex, TargetDeals,isActionSaved);  
					var fragmentTransaction1 = Activity.SupportFragmentManager.BeginTransaction ();
					fragmentTransaction1.Replace (Resource.Id.content_frame, dealDetailsFragment);
					fragmentTransaction1.AddToBackStack ("AddingFragmentDealDetails");
					fragmentTransaction1.Commit ();
				};

				TextView txtHomeExpiryText = view.FindViewById<TextView> (Resource.Id.txtHomeExpiryText);
				if (txtHomeExpiryText != null) {
					// ExpirationHeader also sets showCountdown when under 24 hours remain.
					txtHomeExpiryText.Text = ExpirationHeader (action);
					txtHomeExpiryText.Typeface = Global.FontMuseoSans900 (Activity);
					txtHomeExpiryText.SetTextColor (Color.White);
					txtHomeExpiryText.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);
				}
				ImageView imgHomeFoodDays = view.FindViewById<ImageView> (Resource.Id.imgHomeFoodDays);
				if (imgHomeFoodDays != null) {
					imgHomeFoodDays.SetImageResource (ExpirationImage (action));
				}
				ImageView imgHomeActionImage = view.FindViewById<ImageView> (Resource.Id.imgHomeActionImage);
				// The image URL is relative and is prefixed with Global.WebServiceRoot. The
				// placeholder drawable shows while it loads. The image and its border become
				// visible only when a URL exists.
				if (!String.IsNullOrEmpty (CurrentAction.DealImageURL)) {
					imgHomeActionImage.SetUrlDrawable (Global.WebServiceRoot + CurrentAction.DealImageURL, Resource.Drawable.deal_placeholder);
					imgHomeActionImage.Visibility = ViewStates.Visible;
					imgHomeActionImage.SetBackgroundColor (Color.Transparent);
					ImageView imgHomeActionBorder = view.FindViewById<ImageView> (Resource.Id.imgHomeActionBorder);
					imgHomeActionBorder.Visibility = ViewStates.Visible;
				}

				TextView txtHomeActionPriceValue = view.FindViewById<TextView> (Resource.Id.txtHomeActionPriceValue);
				txtHomeActionPriceValue.Visibility = ViewStates.Visible;
				txtHomeActionPriceValue.Typeface = Global.FontMuseoSans900 (Activity);
				txtHomeActionPriceValue.SetTextColor (Color.White);
				txtHomeActionPriceValue.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);

				TextView txtHomeActionPriceText = view.FindViewById<TextView> (Resource.Id.txtHomeActionPriceText);
				txtHomeActionPriceText.Visibility = ViewStates.Visible;
				txtHomeActionPriceText.Typeface = Global.FontMuseoSans700 (Activity);
				txtHomeActionPriceText.SetTextColor (Color.White);
				txtHomeActionPriceText.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);
				txtHomeActionPriceText.Text = CurrentAction.Title;

				TextView txtHomeTBPtValueText = view.FindViewById<TextView> (Resource.Id.txtHomeTBPtValueText);
				txtHomeTBPtValueText.Visibility = ViewStates.Visible;
				txtHomeTBPtValueText.Typeface = Global.FontMuseoSans900 (Activity);
				txtHomeTBPtValueText.SetTextColor (Color.White);
				txtHomeTBPtValueText.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);

				TextView txtHomeTBPtValue = view.FindViewById<TextView> (Resource.Id.txtHomeTBPtValue);
				txtHomeTBPtValue.Visibility = ViewStates.Visible;
				txtHomeTBPtValue.Typeface = Global.FontMuseoSans700 (Activity);
				txtHomeTBPtValue.SetTextColor (Color.White);
				txtHomeTBPtValue.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);
				// A point value of 25 shows as "25 TB Points".
				txtHomeTBPtValue.Text = Convert.ToString (CurrentAction.TomataBankPointValue) + " TB Points"; 

				TextView txtCurrentWeek = view.FindViewById<TextView> (Resource.Id.txtCurrentWeek);
				txtCurrentWeek.Visibility = ViewStates.Visible;
				txtCurrentWeek.Typeface = Global.FontAppleBerry (Activity);
				txtCurrentWeek.SetTextColor (Color.Rgb (253, 203, 5));
				txtCurrentWeek.SetTextSize (Android.Util.ComplexUnitType.Sp, 21);

				TextView txtHomeExpiresSoon = view.FindViewById<TextView>(Resource.Id.txtHomeExpiresSoon);
				if (txtHomeExpiresSoon != null) {
					// Counts saved deals with under 24 hours left that are not IsExpired. A deal
					// expiring in 5 hours is counted, and one expiring in 30 hours is not.
					var expiringDeals = Global.SavedDeals.Where ( d => (d.Expiration - DateTime.Now).TotalHours < 24 && !d.IsExpired).ToList();
					if (expiringDeals.Count > 0) {
						foreach (var d in expiringDeals) {
							System.Console.WriteLine ("expiration:" + d.Expiration);
							System.Console.WriteLine ("remaining:" + (d.Expiration - DateTime.Now).TotalHours);
						}
						// One deal gives "(1 EXPIRES SOON)" and three give "(3 EXPIRE SOON)". With
						// none, the label is hidden.
						string s = expiringDeals.Count == 1 ? " EXPIRES" : " EXPIRE";
						txtHomeExpiresSoon.Text = "(" + expiringDeals.Count.ToString() + s + " SOON)";
						txtHomeExpiresSoon.Visibility = ViewStates.Visible;
						txtHomeExpiresSoon.Typeface = Global.FontMuseoSans900 (Activity);
						txtHomeExpiresSoon.SetTextColor (Color.White);
						txtHomeExpiresSoon.SetTextSize (Android.Util.ComplexUnitType.Sp, 14);
					} else {
						txtHomeExpiresSoon.Visibility = ViewStates.Gone;
					}
				}

				// The view with id imgHomeTBPtsValue serves as the save toggle. Its first icon
				// reflects isActionSaved as computed above.
				ImageButton btnSaveHomeAction = view.FindViewById<ImageButton> (Resource.Id.imgHomeTBPtsValue);
				if (isActionSaved) {
					btnSaveHomeAction.SetImageResource (Resource.Drawable.saved);
				} else {
					btnSaveHomeAction.SetImageResource (Resource.Drawable.save);
				}
				btnSaveHomeAction.Visibility = ViewStates.Visible;
				btnSaveHomeAction.SetBackgroundColor (Color.Transparent);

				// Each tap re-reads the saved state from Global.SavedDeals instead of using
				// isActionSaved, so repeated taps alternate between saving and unsaving. The new
				// UserDeal row carries the action's SitecoreID and Expiration.
				btnSaveHomeAction.Click += (sender, e) => {
					UserDeal saveOrExpireThisUserDeal = new UserDeal ();
					saveOrExpireThisUserDeal.SitecoreItemID = CurrentAction.SitecoreID;
					saveOrExpireThisUserDeal.Expiration = CurrentAction.Expiration;

					bool alreadySaved = Global.SavedDeals.Exists (a => a.SitecoreID == CurrentAction.SitecoreID);
					System.Console.WriteLine ("already saved:" + alreadySaved);
					System.Console.WriteLine (CurrentAction.SitecoreID);
					if (alreadySaved) {
						//delete it
						var query = Global.conn.Table<UserDeal> ().Where (v => v.SitecoreItemID == CurrentAction.SitecoreID);

						// Unsaving happens only when the table holds a matching row. If the list
						// says saved but no row exists, the list, icon and notification stay as
						// they were.
						if (query.Count () > 0) {
							UserDeal saveddeal = query.FirstOrDefault ();
							Global.conn.Delete (saveddeal);
							alreadySaved = false;
							Global.SavedDeals.Remove (CurrentAction);
							btnSaveHomeAction.SetImageResource (Resource.Drawable.save);
							Global.CancelLocalNotification (Activity, CurrentAction);
						}
					} else {
						// The existence check goes through Global.sqlConn, while inserts go
						// through Global.conn. When the table is missing, it is created first.
						// Both paths end with the action in SavedDeals, one row inserted and the
						// saved icon shown.
						if (Global.TableExists ("UserDeal", Global.sqlConn)) {
							if (!Global.SavedDeals.Exists (a => a.SitecoreID == CurrentAction.SitecoreID)) {
								if(!alreadySaved)
								{
									Global.SavedDeals.Add (CurrentAction);
									Global.conn.Insert (saveOrExpireThisUserDeal);
								}
								alreadySaved = true;
								btnSaveHomeAction.SetImageResource (Resource.Drawable.saved);
							}
						} else {
							Global.conn.CreateTable<UserDeal> ();
							if(!alreadySaved)
							{
								Global.conn.Insert (saveOrExpireThisUserDeal);
								Global.SavedDeals.Add (CurrentAction);
							}
							alreadySaved = true;
							btnSaveHomeAction.SetImageResource (Resource.Drawable.saved);
						}	

						// Runs on every save path after the row is inserted, so a saved action has
						// a scheduled expiry notification. Unsaving cancels it above.
						Global.AddDealExpirationNotifcation (Activity, CurrentAction);

					}

					// After either toggle, the drawer's list gets a new MenuListAdapter over
					// MenuItem.All(Activity), built after SavedDeals has changed. This is skipped
					// when the activity has no drawer or list.
					var drawerLayout = Activity.FindViewById<Android.Support.V4.Widget.DrawerLayout> (Resource.Id.drawer_layout);
					var list = Activity.FindViewById<ListView> (Resource.Id.left_drawer);

					if (drawerLayout != null && list != null) {
						List<MenuItem> items = MenuItem.All (Activity);
						MenuListAdapter adapter = new MenuListAdapter (Activity, items);
						list.Adapter = adapter;
						System.Console.WriteLine ("drawer repopped");
					}
				};
				TextView txtHomeExpiryTextCountdown = view.FindViewById<TextView> (Resource.Id.txtHomeExpiryTextCountdown);

		
				// The countdown appears only when DealListAdapter.ShowCountdownTimer approves this
				// action. Otherwise the label is hidden.
				if (DealListAdapter.ShowCountdownTimer (CurrentAction)) {
					txtHomeExpiryTextCountdown.Visibility = ViewStates.Visible;

					txtHomeExpiryTextCountdown.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);
					txtHomeExpiryTextCountdown.Typeface = Global.FontMuseoSans900 (Activity);
					txtHomeExpiryTextCountdown.SetTextColor (Color.White);


					TimeSpan ts = CurrentAction.Expiration - DateTime.Now;

					// Starts at the seconds left when loaded; 90 minutes gives 5400. Each tick
					// subtracts one, and the timer stops once this reaches zero, about 5400 ticks
					// later.
					double countSeconds = ts.TotalSeconds;
					// System.Timers.Timer raises Elapsed on a thread-pool thread, which is why
					// every view change below goes through RunOnUiThread. The timer is kept in
					// countdownTimer so OnDestroyView can dispose it.
					System.Timers.Timer timer = new System.Timers.Timer();
					countdownTimer = timer;
					timer.Interval = 1000;
					timer.Elapsed += delegate {
						countSeconds = countSeconds -1;

						// The text is recomputed from the clock on each tick, so a late tick does
						// not shift the display. Hours is the TimeSpan component, which drops
						// whole days: 1 day 2 h 5 min 9 s shows as "02:05:09".
						TimeSpan thists = CurrentAction.Expiration - DateTime.Now;
						string tsHours = thists.Hours.ToString();
						string tsMins = thists.Minutes.ToString();
						string tsSeconds = thists.Seconds.ToString();
						if(thists.Hours < 10)
						{
							tsHours = "0"+tsHours;
						}
						if(thists.Minutes < 10)
						{
							tsMins = "0"+tsMins;
						}
						if(thists.Seconds < 10)
						{
							tsSeconds = "0"+tsSeconds;
						}
						Activity.RunOnUiThread(() => 
						    {
								txtHomeExpiryTextCountdown.Text = tsHours +":"+tsMins+":"+tsSeconds;
						   });

						// Hides the label once the hours, minutes and seconds components are all
						// zero or negative, as at or after expiry.
						if(thists.Hours <= 0 && thists.Minutes <= 0 && thists.Seconds <= 0)
						{
							Activity.RunOnUiThread(() => txtHomeExpiryTextCountdown.Visibility = ViewStates.Gone);
						}

						if(countSeconds <= 0)
						{
							timer.Stop();
						}

					};
					timer.Start();

				} else {
					txtHomeExpiryTextCountdown.Visibility = ViewStates.Gone;
				}
			}
		}

		/// <summary>
		/// Under 24 hours gives "TODAY", also after expiry. Over 24 hours uses whole days: 30 hours
		/// gives "1 DAY" and 50 hours gives "2 DAYS". Exactly 24.0 hours matches neither test and
		/// gives "".
		/// </summary>
		private string ExpirationHeader (MobileAction a)
		{
			TimeSpan ts = a.Expiration - DateTime.Now;
			if (ts.TotalHours < 24) {
				showCountdown = true;
				return "TODAY";
			}
			if (ts.TotalHours > 24) {
				if (ts.Days < 2) {
					return "1 DAY";
				} else {
					return ts.Days.ToString () + " DAYS";
				}
			}
			return "";
		}

		void LoadTomatoBankPoints (Android.Views.View view)
		{
			var tomatoBankPointsLayout = view.FindViewById<RelativeLayout> (Resource.Id.tomatoBankPointsLayout);
			tomatoBankPointsLayout.Visibility = ViewStates.Visible;

			var imgTomatoBankMemberStatus = view.FindViewById<ImageView> (Resource.Id.imgTomatoBankMemberStatus);
			imgTomatoBankMemberStatus.SetBackgroundColor (Color.Transparent);
			var imgTomatoBankTBImage = view.FindViewById<ImageView> (Resource.Id.imgTomatoBankTBImage);
			var txtTomatoBankPointValue = view.FindViewById<TextView> (Resource.Id.txtTomatoBankPointValue);
			var txtTomatoBankPointText = view.FindViewById<TextView> (Resource.Id.txtTomatoBankPointText);

			// The points view needs a user who is both logged into the app and a member. Any other
			// case gets the signup image and hides the points views.
			if (Global.CurrentUser != null && Global.CurrentUser.IsLoggedIntoApp && Global.CurrentUser.IsTomatoBankMember) {
				imgTomatoBankMemberStatus.SetImageResource (Resource.Drawable.tbmember);

				imgTomatoBankMemberStatus.Click += (object sender, EventArgs e) => {
					myVib.Vibrate (50);
					System.Console.WriteLine ("send to tb points screen");
					TBPointsFragment tbPointsFragment = new TBPointsFragment ();
					// Uses this fragment's own FragmentManager, while the deal tiles use
					// Activity.SupportFragmentManager.
					var fragmentTransaction1 = FragmentManager.BeginTransaction ();
					fragmentTransaction1.Replace (Resource.Id.content_frame, tbPointsFragment);
					fragmentTransaction1.AddToBackStack ("AddingFragmentPoints");
					fragmentTransaction1.Commit ();
				};

				imgTomatoBankTBImage.Visibility = ViewStates.Visible;
				txtTomatoBankPointValue.Visibility = ViewStates.Visible;
				// Formatted with a thousands separator and no decimals: 12345 shows as "12,345",
				// and 0 shows as "0".
				txtTomatoBankPointValue.Text = Global.CurrentUser.Points.ToString ("#,##0");
				txtTomatoBankPointValue.Typeface = Global.FontAppleBerry (Activity);
				txtTomatoBankPointValue.SetTextColor (Color.White);
				txtTomatoBankPointValue.SetTextSize (Android.Util.ComplexUnitType.Sp, 44);

				txtTomatoBankPointText.Visibility = ViewStates.Visible;
				txtTomatoBankPointText.Typeface = Global.FontMuseoSans900 (Activity);
				txtTomatoBankPointText.SetTextColor (Color.White);
				txtTomatoBankPointText.SetTextSize (Android.Util.ComplexUnitType.Sp, 18);
			} else {
				imgTomatoBankMemberStatus.SetImageResource (Resource.Drawable.tbnotmember);
				txtTomatoBankPointText.Visibility = ViewStates.Gone;
				txtTomatoBankPointValue.Visibility = ViewStates.Gone;
				imgTomatoBankTBImage.Visibility = ViewStates.Gone;


				imgTomatoBankMemberStatus.Click += (object sender, EventArgs e) => {
					
					myVib.Vibrate (50);
					System.Console.WriteLine ("send to tb signup screen");
					TBSignupFragment tbsignupFragment = new TBSignupFragment ();
					var fragmentTransaction1 = FragmentManager.BeginTransaction ();
					// Replaces into tomatoBankPointsLayout inside the week layout rather than
					// content_frame, so signup appears in place of the points tile. It shares the
					// back stack name used by the member path.
					fragmentTransaction1.Replace (Resource.Id.tomatoBankPointsLayout, tbsignupFragment);
					fragmentTransaction1.AddToBackStack ("AddingFragmentPoints");
					fragmentTransaction1.Commit ();
				};

			}
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Android.OS.Bundle savedInstanceState)
		{
			System.Console.WriteLine ("in home fragment");
		
			// If the store has no deals, the cached store list is cleared and the base list is
			// loaded instead. With no current user the store is "0", as LoadActionForWeek takes it.
			int id = ThisUser == null ? 0 : ThisUser.LocalStoreID;
			CurrentDeals = MobileDeal.MobileDealsByStore(id.ToString());
			if (CurrentDeals == null || CurrentDeals.Count < 1) {
				MobileDeal.prMobileDealsByStore = null;
				CurrentDeals = MobileDeal.BaseMobileDealsByStore(id.ToString());
			}
							
			// Both layouts are inflated without attaching them to container. weekLayout is added
			// by hand near the end, after its tiles are filled.
			base.OnCreateView (inflater, container, savedInstanceState);
			var view = inflater.Inflate (Resource.Layout.Home, container, false);
			var weekLayout = inflater.Inflate (Resource.Layout.actionsforweek, container, false);

			// The prompt is offered once per user. The flag is set in memory at once, whatever the
			// answer, and Global.conn.Update runs on a new thread so the write does not block view
			// creation.
			if (ThisUser != null && !ThisUser.ShowedPushPrompt) {

				var trans = this.FragmentManager.BeginTransaction();
				PushAlert pushPrompt = new PushAlert();
				pushPrompt.Show(trans,"dialog_fragment");
				//persist that the user has been asked for push notifications.
				ThisUser.ShowedPushPrompt = true;
				new System.Threading.Thread(new System.Threading.ThreadStart(()=>Global.conn.Update(ThisUser))).Start();
			}

			inflater.Inflate (Resource.Layout.dealitemlistview, container, false);

			ImageView btnDrawer = view.FindViewById<ImageView> (Resource.Id.drawerButton);
			if (btnDrawer != null) {
				// The drawer and its list are looked up once when the view is built. A tap opens
				// the drawer only if both were found.
				var drawerLayout = Activity.FindViewById<Android.Support.V4.Widget.DrawerLayout> (Resource.Id.drawer_layout);
				var list = Activity.FindViewById<ListView> (Resource.Id.left_drawer);
				btnDrawer.Click += (object sender, EventArgs e) => {
					if (drawerLayout != null && list != null) {

						drawerLayout.OpenDrawer (list);
					}
				};
			}

			View actionsForWeekBorder = view.FindViewById (Resource.Id.actionsForWeekBorder);
			actionsForWeekBorder.Visibility = ViewStates.Visible;

			ImageView imgActionsForWeekTitle = weekLayout.FindViewById<ImageView> (Resource.Id.imgActionsForWeekTitle);
			ImageView imgHomeRecipesBanner = weekLayout.FindViewById<ImageView> (Resource.Id.imgHomeRecipesBanner);
			imgActionsForWeekTitle.Visibility = ViewStates.Visible;
			imgHomeRecipesBanner.Visibility = ViewStates.Visible;

			imgActionsForWeekTitle.Click += delegate {
                ProgressDialog progressDialog = ProgressDialog.Show(Activity, "Fetching Deals...", "Hang on just a sec...", true);
                // The fragment transaction runs on a worker thread while the progress dialog is
                // shown, and the dialog is dismissed on the UI thread once the commit has been
                // queued.
                new Thread(new ThreadStart(delegate {
                    // Passes the static CurrentDeals as it stands at tap time.
                    Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new StoreDealsFragment(CurrentDeals)).AddToBackStack("AddingStoreDealsFragment").Commit();
                    Activity.RunOnUiThread(() => progressDialog.Dismiss());
                })).Start();

			};

			imgHomeRecipesBanner.Click += delegate {
                ProgressDialog pd = ProgressDialog.Show(Activity, "Fetching Deals...", "Hang on just a sec...", true);
                // Same pattern as the store-deals tap: the commit runs on a worker thread, and the
                // dialog is dismissed on the UI thread afterward.
                new Thread(new ThreadStart(delegate {
                    Activity.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SavedDealsFragment()).AddToBackStack("AddingSavedDealsFragment").Commit();
                    Activity.RunOnUiThread(() => pd.Dismiss());
                })).Start();
			};

			TextView txtActionsForWeek = weekLayout.FindViewById<TextView> (Resource.Id.txtActionsForWeek);
			TextView txtHomeStoreDealsCount = weekLayout.FindViewById<TextView> (Resource.Id.txtHomeStoreDealsCount);
			TextView txtHomeRecipesTilesCountText = weekLayout.FindViewById<TextView> (Resource.Id.txtHomeRecipesTilesCountText);
			TextView txtHomeStoreDealCount = weekLayout.FindViewById<TextView> (Resource.Id.txtHomeStoreDealCount);
			txtActionsForWeek.Visibility = ViewStates.Visible;
			txtHomeStoreDealsCount.Visibility = ViewStates.Visible;
			txtHomeRecipesTilesCountText.Visibility = ViewStates.Visible;
			txtHomeStoreDealCount.Visibility = ViewStates.Visible;

			txtActionsForWeek.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);
			txtActionsForWeek.Typeface = Global.FontFGMatilda (Activity);
			txtActionsForWeek.SetTextColor (Color.Rgb (253, 203, 5));

			txtHomeStoreDealsCount.SetTextSize (Android.Util.ComplexUnitType.Sp, 46);
			txtHomeStoreDealsCount.Typeface = Global.FontAppleBerry (Activity);
			txtHomeStoreDealsCount.SetTextColor (Color.White);

			txtHomeRecipesTilesCountText.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);
			txtHomeRecipesTilesCountText.Typeface = Global.FontFGMatilda (Activity);
			txtHomeRecipesTilesCountText.SetTextColor (Color.Rgb (253, 203, 5));

			txtHomeStoreDealCount.SetTextSize (Android.Util.ComplexUnitType.Sp, 46);
			txtHomeStoreDealCount.Typeface = Global.FontAppleBerry (Activity);
			txtHomeStoreDealCount.SetTextColor (Color.White);

			if (Global.CurrentUser != null) {
                // The count runs on the thread pool and is posted to the UI thread. With 10 deals,
                // 2 expired and 1 promo, it shows "7". Without a user, the label keeps its
                // inflated text.
                ThreadPool.QueueUserWorkItem(o =>
                {
                    var count = CurrentDeals.FindAll(d => !d.IsExpired && !d.IsPromoDeal).Count.ToString();
                    Activity.RunOnUiThread(() => txtHomeStoreDealCount.Text = count);
                });
			}

			// The saved-deal count is shown here and again in myRecipesText below.
			txtHomeStoreDealsCount.Text = Global.SavedDeals.Count.ToString ();
			if (Global.CurrentUser != null) {
				// Labels the store tile with the user's store city, for example "Springfield
				// Deals".
				txtHomeRecipesTilesCountText.Text = Global.CurrentUser.GetStore ().City + " Deals";
			}

			// The deal of the week is loaded into every build of this view, also when Back
			// returns to this fragment with CurrentAction already set.
			LoadActionForWeek (weekLayout);

			// Fills the points tile inside weekLayout before it is attached to the page.
			LoadTomatoBankPoints (weekLayout);

			// The home content frame is used as a ViewGroup, and weekLayout goes in at index 0,
			// filling its parent.
			var homeContent = view.FindViewById (Resource.Id.homePageContentFrame);
			homeContent.Visibility = ViewStates.Visible;
			((ViewGroup)homeContent).AddView (weekLayout, 0, new ViewGroup.LayoutParams (ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

			RelativeLayout bottomRecipesLayout = view.FindViewById<RelativeLayout> (Resource.Id.recipesFrame);
			if (bottomRecipesLayout != null) {
				bottomRecipesLayout.Visibility = ViewStates.Visible;

				TextView myRecipesText = view.FindViewById<TextView> (Resource.Id.myRecipesText);
				if (myRecipesText != null) {
					myRecipesText.Text = Global.SavedDeals.Count.ToString ();
					myRecipesText.SetTextSize (Android.Util.ComplexUnitType.Sp, 16);
					myRecipesText.Typeface = Global.FontMuseoSans700 (Activity);
					myRecipesText.SetTextColor (Color.White);
				}

				bottomRecipesLayout.Click += (object s, EventArgs eee) => {
					myVib.Vibrate (50);
					// Opens the same SavedDealsFragment under the same back stack name as the
					// banner, but directly on the UI thread with no progress dialog.
					Activity.SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, new SavedDealsFragment ()).AddToBackStack ("AddingSavedDealsFragment").Commit ();
				};
			}

			return view;
		}

		/// <summary>
		/// Disposing the timer stops its ticks, so they no longer post updates to the old layout's
		/// countdown label. The next view build creates a new timer.
		/// </summary>
		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			if (countdownTimer != null)
				countdownTimer.Dispose ();
		}

		/// <summary>
		/// Under 24 hours gives oneday (and sets showCountdown), 36 hours gives twodays, and 72
		/// hours gives sevendays. Exactly 24 hours or exactly 2 days matches none of the tests and
		/// returns 0.
		/// </summary>
		int ExpirationImage (MobileAction a)
		{
			int i = 0;

			TimeSpan ts = a.Expiration - DateTime.Now;
			if (ts.TotalHours < 24) {
				showCountdown = true;
				return Resource.Drawable.oneday;
			}
			if (ts.TotalHours > 24 && ts.TotalDays < 2) {
				return Resource.Drawable.twodays;
			}
			if (ts.TotalDays > 2) {
				return Resource.Drawable.sevendays;
			}

			return i;	
		}

		/// <summary>
		/// Shown from OnCreateView with the tag "dialog_fragment". OK registers the device, and
		/// Cancel only writes to the console.
		/// </summary>
		public class PushAlert : Android.Support.V4.App.DialogFragment
		{
			public override Android.App.Dialog OnCreateDialog (Android.OS.Bundle savedInstanceState)
			{
				var builder = new Android.App.AlertDialog.Builder (this.Activity);
				builder.SetMessage ("Would you like to receive push notifications?");
				builder.SetPositiveButton ("OK", (sender, args) => Register());
				builder.SetTitle ("Push Notifications");
				builder.SetNegativeButton ("Cancel", (sender, args) => System.Console.WriteLine ("cancelled"));
				return builder.Create ();
			}

			private void Register ()
			{
				// Runs the device check and the manifest check, then registers with the sender ids
				// from PushHandlerBroadcastReceiver.
				PushClient.CheckDevice (Activity);
				PushClient.CheckManifest (Activity);
				PushClient.Register (Activity, PushHandlerBroadcastReceiver.SENDER_IDS); 

			}
		}

	}
}
