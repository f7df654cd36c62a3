/*
 * Builds the rows of a navigation drawer list and turns taps on them into fragment swaps.
 * MenuItem.All makes the ordered item list and picks the points entry or the sign-up entry from
 * the current user's state. MenuListAdapter renders that list: GetView inflates a row or reuses
 * one, fills in its text, icon and fonts, and shows extra labels (a name or log-in link, a points
 * total, store and saved deal counts) only on the positions they belong to. Row clicks switch on
 * the row's position, so the order built by All must match the cases in the click handler. User
 * and saved-deal state comes from Global and is read when a row is drawn.
 */
using System;
using System.Collections.Generic;

using Android.Support.V4.App;
using Android.Widget;
using Android.Views;
using Android.App;
using System.Threading;
using Android.Util;
using Android.Graphics;
using Android.Support.V4.Widget;

namespace ObviTia
{
	/// <summary>
	/// Adapter over the MenuItem list. A row's id is its position, and the rows react through Click
	/// events rather than through this listener.
	/// </summary>
	public class MenuListAdapter : BaseAdapter<MenuItem>, View.IOnClickListener
	{		
		/// <summary>
		/// Ordered as built by MenuItem.All. Indexes here are the same positions the click switch
		/// in GetView reads.
		/// </summary>
		List<MenuItem> menuitems;
		/// <summary>
		/// Supplies the layout inflater, the assets, the fragment manager and the drawer lookups,
		/// so it must be the activity that hosts the drawer.
		/// </summary>
		FragmentActivity context;

		/// <summary>
		/// Keeps a reference to the caller's list, not a copy.
		/// </summary>
		public MenuListAdapter(FragmentActivity context, List<MenuItem> MenuItems)
		{
			this.context = context;
			menuitems = MenuItems;
		}

		/// <summary>
		/// The id is the position, so it changes if the items are reordered.
		/// </summary>
		public override long GetItemId(int position)
		{
            return position;
		}

        /// <summary>
        /// Explicit interface implementation, reachable only through View.IOnClickListener; it only
        /// logs.
        /// </summary>
        void View.IOnClickListener.OnClick(View v)
        {
            System.Console.WriteLine("something was clciked");
        }

		/// <summary>
		/// A position outside the list throws, as List indexing does.
		/// </summary>
		public override MenuItem this[int position]
		{
            get
            {
                    return menuitems[position];
            }
		}


		public override int Count
		{
			get { return menuitems.Count; } 
		}

        /// <summary>
        /// Swaps f into frameLayout1, not the content_frame that the drawer rows use. It records
        /// the swap on the back stack under f.ToString(), so Back returns to the previous fragment.
        /// </summary>
        public static void HandleMenuClick(FragmentActivity a, Android.Support.V4.App.Fragment f)
        {
            System.Console.WriteLine("store specific deals clicked");
            Android.Support.V4.App.FragmentTransaction ft = a.SupportFragmentManager.BeginTransaction();
            ft.Replace(Resource.Id.frameLayout1, f);
            ft.AddToBackStack(f.ToString());
            ft.Commit();
        }
        
		/// <summary>
		/// Reuses convertView when one is given. A recycled row keeps the handlers attached when it
		/// was first made, so on reuse only texts, visibility, the icon and the position tag are
		/// refreshed.
		/// </summary>
		public override View GetView(int position, View convertView, ViewGroup parent)
		{

            View view = convertView;
			if (view == null)
			{
				view = context.LayoutInflater.Inflate(Resource.Layout.NavItem, null);
			}

            context.LayoutInflater.Inflate(Resource.Layout.LoginAsLink, null);
            context.LayoutInflater.Inflate(Resource.Layout.NavPointsLink, null);
			
            TextView menutext = view.FindViewById<TextView>(Resource.Id.NavItemText);
            if (menutext != null && menuitems[position] != null)
            {
				// Text is replaced only when the item has some, so an empty MenuText leaves
				// whatever a recycled row showed before.
				if (!String.IsNullOrEmpty(menuitems[position].MenuText))
                {
					menutext.Text = menuitems[position].MenuText;
                }
            }
            

			View linearLayout = view.FindViewById(Resource.Id.NavItemLinearLayout);
			
            // Looked up on the activity, not on the row, and captured by the click handlers so
            // they can close the drawer after navigating.
            ListView m_DrawerList = context.FindViewById<ListView>(Resource.Id.left_drawer);
            DrawerLayout m_Drawer = context.FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
			
			var linearLayoutParams = (LinearLayout.LayoutParams)linearLayout.LayoutParameters;

            // The handler is added once, when the row is made; a recycled row keeps it, and the
            // tag tells it which position the row shows now.
            linearLayout.Tag = position;
            if (convertView == null)
            linearLayout.Click += delegate
            {
                // Cases follow the order from MenuItem.All: 0 home, 1 points or sign-up, 2 store
                // deals, 3 saved deals, 4 stores, 5 settings. Any other position does nothing.
                switch ((int)linearLayout.Tag)
                {
                    case 0:
                        context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new HomeFragment()).AddToBackStack("AddingHomeFragment").Commit();
                        m_Drawer.CloseDrawer(m_DrawerList);
                        break;
                    case 1:
                        // With no user the points screen opens. With a user, only a logged-in
                        // member reaches it and everyone else goes to sign-up; for example, a
                        // member who is not logged in gets TBSignupFragment.
                        if (Global.CurrentUser != null)
                        {
                            if (Global.CurrentUser.IsTomatoBankMember && Global.CurrentUser.IsLoggedIntoApp)
                            {
                                context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new TBPointsFragment()).AddToBackStack("AddingPointsFragment").Commit();
                            }
                            else
                            {
                                context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new TBSignupFragment()).AddToBackStack("AddingSignupFragment").Commit();
                            }
                        }
                        else
                        {
                            context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new TBPointsFragment()).AddToBackStack("AddingPointsFragment").Commit();
                        }
                        m_Drawer.CloseDrawer(m_DrawerList);
                        break;
                    case 2:
                        m_Drawer.CloseDrawer(m_DrawerList);
                        // The drawer is closed and the dialog shown on the UI thread first. The
                        // new thread posts the fragment swap back to the UI thread, and the dialog
                        // is dismissed there right after Commit.
                        ProgressDialog progressDialog = ProgressDialog.Show(context, "Fetching Deals...", "Hang on just a sec...", true);
                        new Thread(new ThreadStart(delegate
                            {
                                context.RunOnUiThread(() =>
                                    {
                                        context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new StoreDealsFragment(MobileDeal.prMobileDealsByStore)).AddToBackStack("AddingStoreDealsFragment").Commit();
                                        progressDialog.Dismiss();
                                    });
                            })).Start();
                        break;
                    case 3:
                        m_Drawer.CloseDrawer(m_DrawerList);
                        // Same pattern as case 2: close the drawer, show the dialog, then swap in
                        // the saved deals screen and dismiss the dialog from the UI thread.
                        ProgressDialog pd = ProgressDialog.Show(context, "Fetching Saved Deals...", "Hang on just a sec...", true);
                        new Thread(new ThreadStart(delegate
                            {
                                context.RunOnUiThread(() =>
                                    {
                                        context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SavedDealsFragment()).AddToBackStack("AddingSavedDealsFragment").Commit();
                                        pd.Dismiss();
                                    });
                            })).Start();
                        break;
                    case 4:
                        context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new StoresFragment()).AddToBackStack("AddingStoresFragment").Commit();
                        m_Drawer.CloseDrawer(m_DrawerList);
                        break;
                    case 5:
                        context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new SettingsFragment()).AddToBackStack("AddingSettingsFragment").Commit();
                        m_Drawer.CloseDrawer(m_DrawerList);
                        break;
                    default:
                        break;
                }
            };
            
            int menuicon = menuitems[position].MenuIcon;
            ImageView image = view.FindViewById<ImageView>(Resource.Id.NavItemImage);
            image.SetImageResource(menuicon);
            
			// Starts as the default typeface, so a failed asset load still leaves a usable font.
			// The catch retries with the assets of the row's own context.
			Typeface contextFontBold = Android.Graphics.Typeface.Default;
			try
			{
				contextFontBold = Android.Graphics.Typeface.CreateFromAsset(this.context.Assets, "fonts/ProximaNovaSbold.ttf");
			}
			catch
			{
				var h = (HomeActivity)view.Context;
				if (h != null)
					contextFontBold = Android.Graphics.Typeface.CreateFromAsset(h.Assets, "fonts/ProximaNovaSbold.ttf");
			}
	        
            // MENU BUTTON
            menutext.SetTextSize(ComplexUnitType.Sp, 22);
			menutext.Typeface = contextFontBold;

			TextView txtNavTBLogin = view.FindViewById<TextView>(Resource.Id.NavTBLogin);
            txtNavTBLogin.SetTextSize(ComplexUnitType.Sp, 18);
			// Only a member gets a name, built as FirstName, a space, then LastName. Anyone else
			// starts with empty text.
			txtNavTBLogin.Text = Global.CurrentUser != null && Global.CurrentUser.IsTomatoBankMember
				? Global.CurrentUser.FirstName + " " + Global.CurrentUser.LastName
				: "";

			// A user who is not a member sees "Log In" in place of a name; with no user the text
			// stays empty. The log-in handler is added once, when the row is made.
			if (Global.CurrentUser != null && !Global.CurrentUser.IsTomatoBankMember)
			{
				txtNavTBLogin.Text = "Log In";
				if (convertView == null)
				txtNavTBLogin.Click += delegate 
                {
                    context.SupportFragmentManager.BeginTransaction().Replace(Resource.Id.content_frame, new LoginFragment()).AddToBackStack("AddingLoginFragment").Commit();
                    m_Drawer.CloseDrawer(m_DrawerList);
                };
			}
			
			// The name or log-in text shows only on the first row. Every other row hides it, which
			// also clears what a recycled first row showed.
			if (position > 0)
			{
				txtNavTBLogin.Visibility = ViewStates.Gone;
			}
			else
			{
				txtNavTBLogin.Visibility = ViewStates.Visible;
			}
				

			TextView txtNavPointsMenu = view.FindViewById<TextView>(Resource.Id.NavPointsMenu);   
            // Points show only on position 1 and only for a logged-in member. The format "#,##0"
            // groups thousands and drops decimals, so under an English culture 12345 becomes
            // "12,345 Points".
            if (Global.CurrentUser != null && Global.CurrentUser.IsLoggedIntoApp && Global.CurrentUser.IsTomatoBankMember && position == 1)
            {
                txtNavPointsMenu.Text = Global.CurrentUser.Points.ToString("#,##0") + " Points";
                txtNavPointsMenu.Typeface = Global.FontMuseoSans500(context);
			    txtNavPointsMenu.SetTextSize(ComplexUnitType.Sp, 16);
                txtNavPointsMenu.Visibility = ViewStates.Visible;
            }
            else
            {
				txtNavPointsMenu.Visibility = ViewStates.Gone;
            }
            

            TextView txtNavStoreDealCount = view.FindViewById<TextView>(Resource.Id.NavStoreDealCount);
            // The label is made visible at once, but its text keeps its previous value until the
            // background count arrives.
            if (position == 2)
            {
                txtNavStoreDealCount.Typeface = Global.FontMuseoSans500(context);
                txtNavStoreDealCount.SetTextSize(ComplexUnitType.Sp, 16);
                txtNavStoreDealCount.Visibility = ViewStates.Visible;
                // The count is worked out off the UI thread and written back on it; by then the
                // row may have been recycled for another position. With no user there is no store
                // to count, and the count is left as it is.
                ThreadPool.QueueUserWorkItem(o =>
                    {
						if (Global.CurrentUser == null)
							return;
						// Counts deals for the user's local store that are neither expired nor
						// promotional. For example, 10 deals with 2 expired and 1 other
						// promotional gives "7".
						var count = MobileDeal.MobileDealsByStore(Global.CurrentUser.LocalStoreID.ToString()).FindAll(d => !d.IsExpired && !d.IsPromoDeal).Count.ToString();
                        context.RunOnUiThread(() =>
                        {
						
                            txtNavStoreDealCount.Text = count;
                        });
                    });
            }
            else
            {
                txtNavStoreDealCount.Visibility = ViewStates.Gone;
            }
			
            TextView txtNavSavedDealCount = view.FindViewById<TextView>(Resource.Id.NavSavedDealCount);
            if (position == 3)
            {
                txtNavSavedDealCount.Typeface = Global.FontMuseoSans500(context);
                txtNavSavedDealCount.SetTextSize(ComplexUnitType.Sp, 16);
                // Read synchronously from Global.SavedDeals, so it reflects the list at draw time.
                txtNavSavedDealCount.Text = Global.SavedDeals.Count.ToString();
                txtNavSavedDealCount.Visibility = ViewStates.Visible;
            }
            else
            {
                txtNavSavedDealCount.Visibility = ViewStates.Gone;
            }
			
			return view;

		}
	}

	/// <summary>
	/// Plain data for one drawer entry: a drawable resource id, a label and a MenuId. The click
	/// switch goes by position, not by MenuId.
	/// </summary>
	public class MenuItem
	{
		public MenuItem()
		{
			
		}
		
		public int MenuIcon
		{ get; set; }
		
		public string MenuText
		{ get; set; }
		
		public int MenuId 
		{ get; set; }

		/// <summary>
		/// Builds six items in drawer order. The second slot is the points item for a logged-in
		/// member and the sign-up item otherwise; both carry MenuId 2.
		/// </summary>
		public static List<MenuItem> All(FragmentActivity context)
		{
			List<MenuItem> all = new List<MenuItem>();
			
			MenuItem home = new MenuItem();
			home.MenuIcon = Resource.Drawable.icon_home_white_lg;
			home.MenuText = "Home";
			home.MenuId = 1;
			
			MenuItem member = new MenuItem();
			member.MenuIcon = Resource.Drawable.icon_tb_white;
			member.MenuText = "Tomato Bank Points";
			member.MenuId = 2;

			MenuItem signup = new MenuItem();
			signup.MenuIcon = Resource.Drawable.icon_tb_white;
			signup.MenuText = "Sign up for Tomato Bank";
			signup.MenuId = 2;
			
			MenuItem storedeals = new MenuItem();
			storedeals.MenuIcon = Resource.Drawable.icon_deal_white;
			// With a user, the label is the city of the user's store followed by " Deals".
			// GetStore is called each time the list is built.
			storedeals.MenuText = Global.CurrentUser == null ? "Store Deals" : Global.CurrentUser.GetStore().City + " Deals";
			storedeals.MenuId = 3;
			
			MenuItem saveddeals = new MenuItem();
			saveddeals.MenuIcon = Resource.Drawable.nav_SavedDeals;
			saveddeals.MenuText = "Saved Deals";
			saveddeals.MenuId = 4;
			
			MenuItem stores = new MenuItem();
			stores.MenuIcon = Resource.Drawable.icon_store_white;
			stores.MenuText = "DortaNo Stores";
			stores.MenuId = 5;

			MenuItem settings = new MenuItem();
			settings.MenuIcon = Resource.Drawable.icon_gear_white;
			settings.MenuText = "Settings";
			settings.MenuId = 6;

			all.Add(home);

            // Same condition as the points label in GetView. When the user's state changes, the
            // list must be rebuilt to swap this slot.
            if (Global.CurrentUser != null && Global.CurrentUser.IsLoggedIntoApp && Global.CurrentUser.IsTomatoBankMember)
            {
                all.Add(member);
            }
            else
            {
                all.Add(signup);
            }

			all.Add(storedeals);
			all.Add(saveddeals);
			all.Add(stores);
			all.Add(settings);

			return all;
		}
		
	}

}
