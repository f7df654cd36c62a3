/*
 * Shows the user's saved deals in two lists: the ones still running, ordered by soonest
 * expiration, and the expired ones under their own header, which appear only when any exist. Both
 * lists are filled from Global.SavedDeals when the view is built, through SavedDealListAdapter.
 * Each row shows a title, a subtitle or register code, a thumbnail, an expiry label and image, and
 * a per-second countdown for deals that qualify. Tapping a row's container or picture replaces the
 * content frame with a DealDetailsFragment on the back stack. Each adapter keeps one timer per row
 * view, and OnDestroyView stops them all when the fragment's view goes away.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Util;
using Android.Support.V4.App;
using Android.Support.V4.Content;
using Android.Support.V4.Widget;

using UrlImageViewHelper;

namespace ObviTia
{
	public class SavedDealsFragment : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// List of deals not yet expired; its adapter is always set in OnCreateView, so
		/// OnDestroyView casts it without a check.
		/// </summary>
		private ListView listStoreDeals;

		private ListView listSavedExpiredStoreDeals;
		
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			
		}
		/// <summary>
		/// Expired saved deals found by the last OnCreateView; the header and the second list are
		/// shown only when this is non-empty.
		/// </summary>
		List<MobileDeal> ExpiredDeals;
		/// <summary>
		/// Each read queries the deals for the current user's store again and logs a line each
		/// time; the empty setter discards assignments.
		/// </summary>
		private static List<MobileDeal> deals {
			get {
				Console.WriteLine("fetching deals");
				return MobileDeal.MobileDealsByStore(Global.CurrentUser.GetStore().StoreNumber);
			} 
			set {}
		}
		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			// build view
			View view = inflater.Inflate (Resource.Layout.FrameTemplate, container, false);

			View subToolbar = inflater.Inflate (Resource.Layout.extra_text_subtoolbar, container, false);

			// The saved-deals layout is placed at index 0 of the frame's PavilionWrapper, filling
			// it in both directions.
			View v = inflater.Inflate (Resource.Layout.SavedDeals, container, false);
			View frameContents = view.FindViewById (Resource.Id.PavilionWrapper);
			frameContents.Visibility = ViewStates.Visible;
			(frameContents as ViewGroup).AddView(v, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent ));
			Console.WriteLine(Id);
			v.SetBackgroundColor (Android.Graphics.Color.Transparent);
			View middleText = view.FindViewById (Resource.Id.middleText);
			middleText.Visibility = ViewStates.Gone;
			TextView txtTitle = view.FindViewById<TextView> (Resource.Id.toolbar_title_text);
			if (txtTitle != null) {
				txtTitle.Text = "Saved Deals";
				txtTitle.SetTextSize (ComplexUnitType.Sp, 21);
				txtTitle.Typeface = Global.FontMuseoSans700 (Activity);
				txtTitle.SetTextColor (Android.Graphics.Color.White);
			}
			
			listStoreDeals = v.FindViewById<ListView> (Resource.Id.listStoreDealsDetails);
			// Active deals are the ones not expired, ordered by Expiration ascending so the one
			// ending soonest comes first.
			listStoreDeals.Adapter = new SavedDealListAdapter (Activity, (from d in Global.SavedDeals where !d.IsExpired orderby d.Expiration select d).ToList());
			
			listSavedExpiredStoreDeals = v.FindViewById<ListView> (Resource.Id.listExpiredSavedDeals);
			ExpiredDeals = (from d in Global.SavedDeals where d.IsExpired select d).ToList();
			// The expired header and the expired list share this flag, so both appear together or
			// both are gone.
			bool expired = ExpiredDeals.Count > 0;
			TextView txtExpiredHeader = v.FindViewById<TextView> (Resource.Id.savedExpiredDealsHeader);
			if (expired) {
				txtExpiredHeader.Visibility = ViewStates.Visible;
				txtExpiredHeader.SetTextSize (ComplexUnitType.Sp, 21);
				txtExpiredHeader.Typeface = Global.FontMuseoSans700 (Activity);
				txtExpiredHeader.SetTextColor (Android.Graphics.Color.White);

			} else {
				txtExpiredHeader.Visibility = ViewStates.Gone;
				
			}
			if (expired) {
				listSavedExpiredStoreDeals.Visibility = ViewStates.Visible;
				// The expired list gets an adapter only here, so it has none when there are no
				// expired deals.
				listSavedExpiredStoreDeals.Adapter = new SavedDealListAdapter (Activity, ExpiredDeals);
			} else {
				listSavedExpiredStoreDeals.Visibility = ViewStates.Gone;
			}

			ImageView menu = view.FindViewById<ImageView> (Resource.Id.menu);
			if(menu != null)
			{
				// The drawer and its list are looked up on the hosting activity once, when the
				// view is built; a tap opens the drawer only if both were found.
				DrawerLayout m_Drawer = Activity.FindViewById<DrawerLayout> (Resource.Id.drawer_layout);
				ListView m_DrawerList = Activity.FindViewById<ListView> (Resource.Id.left_drawer);
				menu.Click += (sender, e) => {
					if(m_Drawer != null && m_DrawerList != null)
					{
						m_Drawer.OpenDrawer(m_DrawerList);
					}
				};
			}

			RelativeLayout savedDealContainer = view.FindViewById<RelativeLayout> (Resource.Id.savedDealCountContainer);
			if (savedDealContainer != null) {
				// The saved-deal count badge is hidden on this screen, while the store screens
				// show it.
				savedDealContainer.Visibility = ViewStates.Gone;
			}
			return view;
		}

		public override void OnDestroyView ()
		{
			base.OnDestroyView ();
			// The rows' countdowns stop with the view; a new view starts them again.
			((SavedDealListAdapter)listStoreDeals.Adapter).StopTimers ();
			// The expired list may have no adapter, because OnCreateView sets one only when
			// expired deals exist.
			if (listSavedExpiredStoreDeals.Adapter != null)
				((SavedDealListAdapter)listSavedExpiredStoreDeals.Adapter).StopTimers ();
		}
	}


	/// <summary>
	/// Binds a fixed list of MobileDeal rows; the item id is the position, and the list passed in
	/// is held by reference.
	/// </summary>
	public class SavedDealListAdapter : BaseAdapter<MobileDeal> {

		private List<MobileDeal> deals;
		private FragmentActivity context;
		// The countdown each row view runs, stopped when the row is bound again or its list is left.
		private Dictionary<View, System.Timers.Timer> rowTimers = new Dictionary<View, System.Timers.Timer>();

		public SavedDealListAdapter (FragmentActivity context, List<MobileDeal> Deals) {
			this.context = context;
			this.deals = Deals;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override MobileDeal this[int position] {
			get { return deals[position];}
		}

		public override int Count {
			get { return deals.Count; }
		}
		
		/// <summary>
		/// Builds a label from the time left until Expiration: under 24 hours and positive gives
		/// TODAY; over 24 hours gives whole days, so 30 hours is 1 DAY and 50 hours is 2 DAYS;
		/// negative gives EXPIRED. Exactly 24 or exactly 0 hours matches no branch and gives an
		/// empty string.
		/// </summary>
		public static string ExpirationHeader(MobileDeal d)
		{
			var timeToExpiring = d.Expiration - DateTime.Now;
			if(timeToExpiring.TotalHours < 24 && timeToExpiring.TotalHours > 0){
				return "TODAY";
			}else if(timeToExpiring.TotalHours > 24) {
				if(timeToExpiring.Days < 2){
					return "1 DAY";
				}else {
					return timeToExpiring.Days.ToString() + " DAYS";
				}
			}else if(timeToExpiring.TotalHours < 0)
			{
				return "EXPIRED";
			}else {
				return "";
			}
			
		}
		/// <summary>
		/// Picks the drawable by time left: under 24 hours, including already expired, gets the
		/// today image. Over 24 hours and under 2 days, e.g. 30 hours (1.25 days), gets the
		/// tomorrow image. Everything else, including exactly 24 hours, gets the generic one.
		/// </summary>
		public static int ExpirationImage(MobileDeal d)
		{
			var timeToExpiring = d.Expiration - DateTime.Now;
			if(timeToExpiring.TotalHours < 24){
				return Resource.Drawable.deal_expiring_today;
			}else if(timeToExpiring.TotalHours > 24 && timeToExpiring.TotalDays < 2){
				return Resource.Drawable.deal_expiring_tomorrow;
			}else if(timeToExpiring.TotalDays > 2) {
				return Resource.Drawable.deal_expiring_generic;
			}else {
				return Resource.Drawable.deal_expiring_generic;
			}
			
		}
		/// <summary>
		/// Opens the details screen for the tapped position, passing the whole list along with the
		/// position; the named back stack entry lets Back return to the saved deals.
		/// </summary>
		private void HandleDealClick(int position)
		{
			var progress = ProgressDialog.Show (context, "Loading Deal...", "Hang on just a sec...", true);
			// The fragment transaction is built and committed here on the UI thread, where the
			// tap arrives, and the progress dialog is dismissed after it.
			
			var dealDetails = new DealDetailsFragment (position, deals, true);
			var trans = context.SupportFragmentManager.BeginTransaction();
			trans.Replace (Resource.Id.PavilionWrapper, dealDetails);
			trans.AddToBackStack ("AddingFragmentDealDetails");
			trans.Commit ();
			
			progress.Dismiss ();
		}
		public override Android.Views.View GetView (int position, Android.Views.View convertView, ViewGroup parent)
		{
			//instance "our" View (view) with its components (titleTextView, subTitleTextView, etc..)
			View view = convertView;
			if (view == null) { // no view to re-use, create new
				view = context.LayoutInflater.Inflate (Resource.Layout.SavedDealItem, null);
			}
			RelativeLayout container = view.FindViewById<RelativeLayout > (Resource.Id.savedDealRowContainer);
			// The handlers are added once, when the row is made; a recycled row keeps them, and the
			// tag tells them which position the row shows now.
			container.Tag = position;
			if (convertView == null)
			container.Click += (sender, e) => {
				HandleDealClick((int)container.Tag);
			};

			MobileDeal deal = deals [position];
			UserDeal userDeal = new UserDeal ();
			TextView titleTextView = view.FindViewById<TextView > (Resource.Id.savedDealRowtitleTextView);
			// The title prefers ShortTitle and falls back to Title when ShortTitle is null or
			// empty.
			titleTextView.Text = String.IsNullOrEmpty (deals [position].ShortTitle) ? deals [position].Title : deals [position].ShortTitle;
			TextView subTitleTextView = view.FindViewById<TextView > (Resource.Id.savedDealRowsubTitleTextView);
			subTitleTextView.Text = deals [position].Subtitle;

			titleTextView.SetTextSize (ComplexUnitType.Sp, 18);
			titleTextView.Typeface = Global.FontAppleBerry(context);
			titleTextView.SetTextColor (Android.Graphics.Color.Rgb (57, 57, 57));
			subTitleTextView.SetTextSize (ComplexUnitType.Sp, 16);
			subTitleTextView.Typeface = Global.FontMuseoSans700(context);
			subTitleTextView.SetTextColor (Android.Graphics.Color.Rgb (57, 57, 57));
			ImageView imgView = view.FindViewById<ImageView > (Resource.Id.dealmainpic);
			// The thumbnail URL is the web service root plus the deal's path, and the placeholder
			// drawable shows while it loads.
			imgView.SetUrlDrawable (Global.WebServiceRoot + deals [position].DealThumbURL, Resource.Drawable.savedporkshoulder);
			if (convertView == null)
			imgView.Click += (ss, e) => {
				HandleDealClick((int)container.Tag);
			};

			//if the deal has a register code, show it
			if (!string.IsNullOrEmpty (deals [position].RegisterCode)) {
				subTitleTextView.Text = "Use code";
			} 

			// The register code text is set on every bind, so a recycled row shows this deal's
			// code or none, never an earlier deal's.
			TextView startTextView = view.FindViewById<TextView > (Resource.Id.dealregistercode);
			startTextView.SetTextSize(ComplexUnitType.Sp, 16);
			startTextView.Typeface = Global.FontMuseoSans700( context );
			startTextView.SetTextColor(Android.Graphics.Color.Rgb(28, 114, 193));
			startTextView.Text = deals[position].RegisterCode;
			// This replaces the title typeface set a few lines above, so the title ends up in
			// MuseoSans 900.
			titleTextView.Typeface = Global.FontMuseoSans900( context );
			
			TextView expirationTextView = view.FindViewById<TextView > (Resource.Id.savedDealRowexpirationTextView);
			expirationTextView.Text = SavedDealListAdapter.ExpirationHeader(deals[position]);
			
			ImageView expirationImageView = view.FindViewById<ImageView > (Resource.Id.expirationimage);
			expirationImageView.SetImageResource(SavedDealListAdapter.ExpirationImage(deals[position]));
			
			expirationTextView.SetTextSize(ComplexUnitType.Sp, 14);
			expirationTextView.Typeface = Global.FontMuseoSans900(context);
			expirationTextView.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));

			TextView txtDealExpiryCountdown = view.FindViewById<TextView > (Resource.Id.savedDealRowexpirationCountdownTextView);
			System.Timers.Timer rowTimer;
			// Any timer already tied to this recycled view is removed and disposed first, so only
			// the current deal's countdown writes into this row.
			if (rowTimers.Remove(view, out rowTimer))
				rowTimer.Dispose();
			
			if(DealListAdapter.ShowCountdownTimer(deals[position]))
			{
				txtDealExpiryCountdown.Visibility = ViewStates.Visible;
				txtDealExpiryCountdown.SetTextSize(ComplexUnitType.Sp, 14);
				txtDealExpiryCountdown.Typeface = Global.FontMuseoSans900(context);
				txtDealExpiryCountdown.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));
				// countSeconds starts at the seconds left at bind time and drops by one each tick
				// to decide when to stop; e.g. with 90.5 seconds left, the 91st tick reaches -0.5
				// and stops the timer.
				var time = deals[position].Expiration - DateTime.Now;
				double countSeconds = time.TotalSeconds;
				// A new timer starts every time this row is bound; a recycled view's earlier timer was
				// stopped above.
				var timer = new System.Timers.Timer();
				rowTimers[view] = timer;
				timer.Interval = 1000;
				// Elapsed fires on a thread-pool thread, so changes to the views are posted to the
				// UI thread; the shown time is recomputed from the clock on each tick rather than
				// taken from countSeconds.
				timer.Elapsed += (sender, e) =>
				{
					countSeconds--;
					TimeSpan ts = deals[position].Expiration - DateTime.Now;
					// Each part is padded to two digits, e.g. 5 h 3 min 7 s left shows 05:03:07;
					// only the hours component of the span is used, so whole days do not appear.
					string tsHours = ts.Hours.ToString();
					string tsMins = ts.Minutes.ToString();
					string tsSeconds = ts.Seconds.ToString();
					
					if( ts.Hours < 10 )
					{ tsHours = "0" + tsHours; }
					if( ts.Minutes < 10 )
					{ tsMins = "0" + tsMins; }
					if( ts.Seconds < 10 )
					{ tsSeconds = "0" + tsSeconds; }
					
					context.RunOnUiThread(
						() => {txtDealExpiryCountdown.Text = tsHours+":"+tsMins+":"+tsSeconds;}
						);
					
					// This visibility change runs through RunOnUiThread like the text update above.
					if(ts.Hours <= 0 && ts.Minutes <= 0 && ts.Seconds <= 0 )
					{ context.RunOnUiThread(() => txtDealExpiryCountdown.Visibility = ViewStates.Gone); }
					
					if (countSeconds <= 0)
					{
						timer.Stop();
					}
				};
				timer.Start();
			}
			else
			{
				// Rows without a countdown hide the field, which a recycled row may have shown
				// before.
				txtDealExpiryCountdown.Visibility = ViewStates.Gone;
			}	
			return view;
		}

		/// <summary>
		/// Stops every row's countdown, for a list that is left.
		/// </summary>
		public void StopTimers()
		{
			// Disposing stops each timer, and clearing the map keeps a later bind from disposing
			// the same timers again.
			foreach (var t in rowTimers.Values)
				t.Dispose();
			rowTimers.Clear();
		}
	}
}
