/*
 * Shows the store locator list in the frame template, with a sub-toolbar of two tabs: stores
 * ordered by proximity, and all stores with the adapter's flag set to true. Unlike the other
 * screens, the list goes into MasterPavilionWrapper, while PavilionWrapper is made invisible. Each
 * tab tap builds a fresh StoreListAdapter and swaps the selected and default tab images. The menu
 * icon opens the navigation drawer, and the badge shows the saved-deal count.
 */
using System;
using System.Collections.Generic;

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

namespace ObviTia
{
	public class StoresFragment : Android.Support.V4.App.Fragment
	{

		ListView listView;

		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			
		}
		/// <summary>
		/// Adapter for the initial proximity list; later tab taps put new adapters on listView
		/// without changing this field.
		/// </summary>
		StoreListAdapter listAdapter;
		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			// build view
			View view = inflater.Inflate (Resource.Layout.FrameTemplate, container, false);

			View subToolbar = inflater.Inflate (Resource.Layout.SubToolbar, container, false);
			View v = inflater.Inflate (Resource.Layout.Storelocator, container, false);
			View frameContents = view.FindViewById (Resource.Id.PavilionWrapper);
			frameContents.Visibility = ViewStates.Invisible;
			View baseLayout = view.FindViewById (Resource.Id.MasterPavilionWrapper);
			baseLayout.Visibility = ViewStates.Visible;
			(baseLayout as ViewGroup).AddView(v, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent ));
			listView = v.FindViewById<ListView> (Resource.Id.listViewStores);
			// The proximity list is read once here and reused by the nearby tab, so tapping that
			// tab does not fetch the list again.
			List<MobileStore> stores = MobileStore.AllStoresByProximity;
			listAdapter = new StoreListAdapter (Activity, stores, false);
			listView.Adapter = listAdapter;

			// The sub-toolbar holding the two tab buttons is added at the top of the toolbar, as
			// tall as its content.
			View toolbar = view.FindViewById (Resource.Id.toolbar);
			toolbar.Visibility = ViewStates.Visible;
			(toolbar as ViewGroup).AddView(subToolbar, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent ));
			View middleText = view.FindViewById (Resource.Id.middleText);

			if (middleText != null) { middleText.Visibility = ViewStates.Gone; };
			ImageView btnStoreNearby = subToolbar.FindViewById<ImageView>(Resource.Id.btnStoreNearBy);
			ImageView btnStoreByState = subToolbar.FindViewById<ImageView>(Resource.Id.btnStoreByState);
			
			btnStoreNearby.Clickable = true;
			btnStoreNearby.Click += (sender, e)=>{
				Console.WriteLine("clicked stores nearby");
				listView.Adapter = new StoreListAdapter(Activity, stores, false);
				(listView.Adapter as BaseAdapter).NotifyDataSetChanged();
				btnStoreNearby.SetImageResource(Resource.Drawable.tab_by_proximity_selected);
				btnStoreByState.SetImageResource(Resource.Drawable.tab_by_state_default);
				
				
				
			};
			btnStoreByState.Clickable = true;
			btnStoreByState.Click += (sender, e)=>{
				Console.WriteLine("clicked stores by state");
				// The by-state tab reads MobileStore.AllStores on every tap and passes true as the
				// adapter's third argument, where the nearby tab passes false.
				listView.Adapter = new StoreListAdapter(Activity, MobileStore.AllStores, true);
				(listView.Adapter as BaseAdapter).NotifyDataSetChanged();
				btnStoreNearby.SetImageResource(Resource.Drawable.tab_by_proximity_default);
				btnStoreByState.SetImageResource(Resource.Drawable.tab_by_state_selected);
				
			};

			ImageView menu = view.FindViewById<ImageView> (Resource.Id.menu);

			if(menu != null)
			{
				DrawerLayout m_Drawer = Activity.FindViewById<DrawerLayout> (Resource.Id.drawer_layout);
				ListView m_DrawerList = Activity.FindViewById<ListView> (Resource.Id.left_drawer);
				menu.Click += (sender, e) => {
					if(m_Drawer != null && m_DrawerList != null)
					{
						m_Drawer.OpenDrawer(m_DrawerList);
					}
				};
			}

			// The badge count is taken when the view is built and does not change while the list
			// is open.
			RelativeLayout savedDealContainer = view.FindViewById<RelativeLayout> (Resource.Id.savedDealCountContainer);
			if (savedDealContainer != null) {
				savedDealContainer.Visibility = ViewStates.Visible;
				TextView txtSavedDealCount = view.FindViewById<TextView> (Resource.Id.savedDealCount);
				if (txtSavedDealCount != null) {
					txtSavedDealCount.Text = Global.SavedDeals.Count.ToString();
					txtSavedDealCount.SetTextSize (ComplexUnitType.Sp, 16);
					txtSavedDealCount.Typeface = Global.FontMuseoSans700 (Activity);
					txtSavedDealCount.SetTextColor (Android.Graphics.Color.White);
				}
			}
			return view;
		}
		


	}
}
