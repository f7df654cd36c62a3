/*
 * Fills each row of a deal list with a recycled row view: title, subtitle, image, saved icon,
 * expiry badge and, for deals due within 24 hours, a live countdown. GetView binds a row. It
 * stores the row's position in the Tag of its image and save icon, so the shared click handlers
 * can find the deal again. rowTimers ties each row view to its one running countdown.
 * ToggleSavedDeal is static so other screens can reuse it. It keeps the in-memory
 * Global.SavedDeals list, the UserDeal table, expiry notifications and the saved-count widgets in
 * step.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Linq;

using Android.App;
using Android.Content;
using Android.Net;
using Android.OS;
using Android.Support.V4.App;
using Android.Support.V4.Widget;
using Android.Util;
using Android.Graphics;
using Android.Views;
using Android.Widget;

using UrlImageViewHelper;

using SQLite;

namespace ObviTia
{
	public class DealListAdapter : BaseAdapter<MobileDeal> 
	{
		// The countdown each row view runs, stopped when the row is bound again.
		private Dictionary<View, System.Timers.Timer> rowTimers = new Dictionary<View, System.Timers.Timer>();
		private List<MobileDeal> deals;
		private FragmentActivity context;
		/// <summary>
		/// Set on each bind so the saved-state lookup in GetView compares against the deal being
		/// bound.
		/// </summary>
		private MobileDeal ThisDealItem;
		/// <summary>
		/// A fresh UserDeal is made on each bind. HandleSaveClick passes whichever one was made
		/// last, and ToggleSavedDeal overwrites its ID and expiration from the clicked deal before
		/// saving it.
		/// </summary>
		private UserDeal thisDeal;
		private bool isSaved;
		public DealListAdapter(FragmentActivity context, List<MobileDeal> Deals) 
		{
			this.context = context;
			deals = Deals;
		}
			
		/// <summary>
		/// Ids are list positions, so they change when the list is filtered or replaced.
		/// </summary>
		public override long GetItemId(int position)
		{
			return position;
		}
		public override MobileDeal this[int position]
		{
			get { return deals[position]; }
		}
		public override int Count
		{
			get { return deals.Count; }
		}
		/// <summary>
		/// Also true for deals already past their expiration, since their negative span is under 24
		/// hours.
		/// </summary>
		public static Boolean ShowCountdownTimer(MobileDeal d)
		{
			if ((d.Expiration - DateTime.Now).TotalHours < 24)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Uses whole days, so 30 hours gives Days 1 and "1 DAY", and 50 hours gives "2 DAYS". A
		/// span of exactly 24 hours matches neither branch and yields an empty string.
		/// </summary>
		public static string ExpirationHeader(MobileDeal d)
		{
			var dtm = d.Expiration - DateTime.Now;
			if (dtm.TotalHours < 24)
				return "TODAY";
			else if (dtm.TotalHours > 24)
			{
				if (dtm.Days < 2)
					return "1 DAY";
				else
					return dtm.Days.ToString() + " DAYS";
			}
			else
				return "";
		}
		/// <summary>
		/// Under 24 hours is red and 24 to 48 hours is yellow. Anything else, including exactly 24
		/// hours or exactly 2 days, falls through to grey.
		/// </summary>
		public static int ExpirationImage(MobileDeal d)
		{
			var dtm = d.Expiration - DateTime.Now;
			if (dtm.TotalHours < 24)
				return Resource.Drawable.bg_home_deal_expiration_red;
			else if (dtm.TotalHours > 24 && dtm.TotalDays < 2)
				return Resource.Drawable.bg_home_deal_expiration_yellow;
			else if (dtm.TotalDays > 2)
				return Resource.Drawable.bg_home_deal_expiration_grey;
			else
				return Resource.Drawable.bg_home_deal_expiration_grey;
		}			
		public override View GetView(int position, View convertView, ViewGroup parent)
		{
			System.Console.WriteLine("DealListAdapter: GetView");
			// re-use an existing view, if one is available
			// otherwise create a new one
			var view = convertView;
			if (view == null)
			{
				view = context.LayoutInflater.Inflate(Resource.Layout.DealsListContent, null);
			}

			var header = context.LayoutInflater.Inflate(Resource.Layout.PageLayout, null);
			ThisDealItem = deals[position];
			thisDeal = new UserDeal();
			
			TextView dealTitle = view.FindViewById<TextView>(Resource.Id.deal_title);
			// ShortTitle wins when present; a null or empty one falls back to Title.
			dealTitle.Text = String.IsNullOrEmpty(deals[position].ShortTitle) ? deals[position].Title : deals[position].ShortTitle;
			TextView dealSubTitle = view.FindViewById<TextView>(Resource.Id.deal_subtitle);
			dealSubTitle.Text = deals[position].Subtitle;
			dealTitle.SetTextSize (Android.Util.ComplexUnitType.Dip, 24);
			dealTitle.Typeface = Global.FontAppleBerry (context);
			dealTitle.SetTextColor (Android.Graphics.Color.White);
			dealSubTitle.SetTextSize (Android.Util.ComplexUnitType.Dip, 18);
			dealSubTitle.Typeface = Global.FontMuseoSans900 (context);
			dealSubTitle.SetTextColor (Android.Graphics.Color.White);

			var mobileElement = view.FindViewById<ImageView>(Resource.Id.deal_type_element);
			// Action deals replace the subtitle just set with their point value and switch the
			// title font.
			if (deals[position].IsAction) 
			{
				mobileElement.SetImageResource(Resource.Drawable.element_challenge);
				dealSubTitle.Text = "EARN:"+deals[position].TomataBankPointValue.ToString() + " TB Points";
				dealTitle.Typeface = Global.FontMuseoSans900 (context);
			}
			else
				mobileElement.SetImageResource(0);
			var dealImage = view.FindViewById<ImageView>(Resource.Id.deal_image);
			dealImage.SetUrlDrawable (Global.WebServiceRoot + deals[position].DealImageURL, Resource.Drawable.deal_image_default);
			// The click handler reads this Tag back as the index into deals.
			dealImage.Tag = position;
			// Removing before adding keeps a recycled view from collecting one handler per bind.
			// The removal matches because both delegates point at the same method on this adapter.
			dealImage.Click -= new EventHandler (HandleDetailsClick);
			dealImage.Click += HandleDetailsClick;

			var dealSaveIcon = view.FindViewById<ImageView>(Resource.Id.deal_image_save);
			dealSaveIcon.SetBackgroundColor (Android.Graphics.Color.Transparent);				
			// Matching is by SitecoreID against the global saved list, not by object identity.
			isSaved = Global.SavedDeals.Exists(a => a.SitecoreID == ThisDealItem.SitecoreID);

			if (isSaved) 
			{
				dealSaveIcon.SetImageResource(Resource.Drawable.deal_image_saved);
			} 
			else 
			{
				dealSaveIcon.SetImageResource(Resource.Drawable.deal_image_unsaved);
			}

			dealSaveIcon.Tag = position;
			dealSaveIcon.Click -= new EventHandler (HandleSaveClick);
			dealSaveIcon.Click += HandleSaveClick;

			var dealExpiryHeader = view.FindViewById<TextView>(Resource.Id.deal_expiry_header_text); 
			dealExpiryHeader.Text = ExpirationHeader (deals [position]);
			var dealExpiryIcon = view.FindViewById<ImageView>(Resource.Id.deal_expiration_image);
			dealExpiryIcon.SetImageResource (ExpirationImage (deals [position]));
			dealExpiryHeader.SetTextSize (Android.Util.ComplexUnitType.Dip, 16);
			dealExpiryHeader.Typeface = Global.FontMuseoSans900 (context);
			dealExpiryHeader.SetTextColor (Android.Graphics.Color.White);

			var txtDealExpiryCountdown = view.FindViewById<TextView>(Resource.Id.deal_expiration_countdown_text);
			// A recycled row first stops the countdown it ran for the deal it showed before; a new
			// timer is started each time a row within the 24-hour window is bound.
			System.Timers.Timer rowTimer;
			// Runs before the visibility check, so a recycled row that now shows a far-off deal
			// also loses its old timer.
			if (rowTimers.Remove(view, out rowTimer))
				rowTimer.Dispose();
			if (ShowCountdownTimer(deals[position])) 
			{
				txtDealExpiryCountdown.Visibility = ViewStates.Visible;
				txtDealExpiryCountdown.SetTextSize (Android.Util.ComplexUnitType.Dip, 16);
				txtDealExpiryCountdown.Typeface = Global.FontMuseoSans900 (context);
				txtDealExpiryCountdown.SetTextColor (Android.Graphics.Color.White);
				// Only decides when the timer stops, one decrement per tick. The displayed value
				// is recomputed from the clock each tick. For a past expiration it starts
				// negative, so the first tick stops the timer.
				double countSeconds = (deals[position].Expiration - DateTime.Now).TotalSeconds;
	            var timer = new System.Timers.Timer();
	            rowTimers[view] = timer;
	            timer.Interval = 1000;
	            // System.Timers.Timer raises Elapsed on a pool thread, which is why the view
	            // changes below are posted with RunOnUiThread.
	            timer.Elapsed += (sender, e) =>
	            {
	                countSeconds--;
	                TimeSpan theTimeSpan = deals[position].Expiration - DateTime.Now;

	                // Hours rather than TotalHours is enough because only spans under 24 hours
	                // reach here. For example, 3h 5m 9s left shows as "03:05:09".
	                string tsHours = theTimeSpan.Hours.ToString();
	                string tsMins = theTimeSpan.Minutes.ToString();
	                string tsSeconds = theTimeSpan.Seconds.ToString();

	                if (theTimeSpan.Hours < 10)
	                    tsHours = "0" + tsHours;
	                if (theTimeSpan.Minutes < 10)
	                    tsMins = "0" + tsMins;
	                if (theTimeSpan.Seconds < 10)
	                    tsSeconds = "0" + tsSeconds;

	                context.RunOnUiThread(() => {
	                    txtDealExpiryCountdown.Text = tsHours + ":" + tsMins + ":" + tsSeconds; });

	                // Hides the countdown once every component has reached zero or gone below it.
	                if ((theTimeSpan.Hours <= 0) && (theTimeSpan.Minutes <= 0) && (theTimeSpan.Seconds <= 0))
	                    context.RunOnUiThread(() => txtDealExpiryCountdown.Visibility = ViewStates.Gone);
	                
	                if (countSeconds <= 0)
	                    timer.Stop();
	            };

	            timer.Start();
			}

			else
				txtDealExpiryCountdown.Visibility = ViewStates.Gone;
				
			return view;
		}
		void HandleDetailsClick(object sender, EventArgs e)
		{
			ImageView detailsbutton = (ImageView)sender;
			// The Tag set in GetView is the position in this adapter's current deals list.
			var posid = (int)detailsbutton.Tag;
			// The details fragment is committed from a worker thread and the loading dialog is
			// dismissed afterwards on the UI thread.
			ProgressDialog loadingDialog = ProgressDialog.Show (context, "Loading Deal...", "Hang on just a sec...", true);
			System.Threading.Thread thread = new System.Threading.Thread(delegate(object obj)
			{
				Console.WriteLine("starting new thread for " + deals[posid].Title);
				// Hands the whole list and the index to the details fragment rather than the
				// single deal.
				context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new DealDetailsFragment(posid, deals, false)).AddToBackStack("AddingFragmentDealDetails").Commit();
				context.RunOnUiThread(()=>loadingDialog.Dismiss());
			});
			thread.Start();
		}
		void HandleSaveClick(object sender, EventArgs e)
		{
			ImageView saveDeal = (ImageView)sender;
			// Resolves the clicked deal from the Tag set during the last bind of this view.
			var posid = (int)saveDeal.Tag;
			var d = deals[posid];
			ToggleSavedDeal(context, d, saveDeal, thisDeal);
			isSaved = false;
		}
		/// <summary>
		/// The body of HandleSaveClick, shared with DealDetailsFragment's save button.
		/// </summary>
		public static void ToggleSavedDeal(FragmentActivity context, MobileDeal d, ImageView saveDeal, UserDeal thisDeal)
		{
			// Recomputed from Global.SavedDeals because this method is static and callers' own
			// flags may be stale.
			bool isSaved;
			isSaved = Global.SavedDeals.Exists(a => a.SitecoreID == d.SitecoreID);
			thisDeal.SitecoreItemID = d.SitecoreID;
			thisDeal.Expiration = d.Expiration;
			if (isSaved)
			{
				// Unsaving needs a matching row in the table. If none is found, nothing changes
				// and isSaved stays true, so the icon stays in the saved state.
				var t = Global.conn.Table<UserDeal>().Where(v => v.SitecoreItemID == d.SitecoreID);
				if (t.Count() > 0)
				{
					var u = t.FirstOrDefault();
					Global.conn.Delete(u);
					isSaved = false;
					// The in-memory list, the table row and the scheduled notification are removed
					// together.
					Global.SavedDeals.Remove(d);
					Global.CancelLocalNotification(context, d);
				}
			} else {
				// Saving first makes sure the UserDeal table exists, creating it if needed. It
				// then adds the deal in memory, inserts the row and schedules an expiry
				// notification.
				if (Global.TableExists ("UserDeal", Global.sqlConn)) {
					if (!isSaved) {
						Global.SavedDeals.Add (d);
						Global.conn.Insert (thisDeal);
					}
					isSaved = true;
				} else {
					Global.conn.CreateTable<UserDeal> ();
					if (!isSaved) {
						Global.conn.Insert (thisDeal);
						Global.SavedDeals.Add (d);
					}
					isSaved = true;
				}
				Global.AddDealExpirationNotifcation (context, d);
			}
			// The icon follows the outcome above, not the state before the click.
			if (isSaved) 
			{
				saveDeal.SetImageResource (Resource.Drawable.deal_image_saved);
			} 
			else 
			{
				saveDeal.SetImageResource (Resource.Drawable.deal_image_unsaved);
			}
			
			//bottom right nav bar refresh of saved deals count
			var saveItemButton = context.FindViewById<RelativeLayout>(Resource.Id.save_item_button);
			// These widgets are looked up on the activity and may be absent on the current screen,
			// hence the null checks.
			if (saveItemButton != null)
			{
				saveItemButton.Visibility = ViewStates.Visible;
				var savedItemsCount = context.FindViewById<TextView> (Resource.Id.save_item_count);
				if (savedItemsCount != null)
					savedItemsCount.Text = Global.SavedDeals.Count.ToString();
				// The button's click handler comes from StoreDealsFragment, once per view.
			}
			//left side nav bar refresh of saved deals count
			var m_Drawer = context.FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
			var m_DrawerList = context.FindViewById<ListView>(Resource.Id.left_drawer);
			// Rebuilds the drawer's adapter from MenuItem.All after every toggle.
			if ((m_Drawer != null) && (m_DrawerList != null))
			{
				var drawerItems = ObviTia.MenuItem.All(context);
				var itemsAdapter = new MenuListAdapter(context, drawerItems);
				m_DrawerList.Adapter = itemsAdapter;
				System.Console.WriteLine ("drawer repopped");
			}
		}
	}
}
