/*
 * Adapter that lists stores by DisplayName, one per row, in the platform's built-in single-text
 * list item. Rows are recycled through convertView, and each item's id is its position.
 */
using System.Collections.Generic;

using Android.App;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Text.Style;
using Android.Util;
using Android.Views;
using Android.Views.Animations;
using Android.Widget;
using Android.Support.V4.App;

using UrlImageViewHelper;


namespace ObviTia
{
	public class StoreDropdownListAdapter : BaseAdapter<MobileStore> {

		private List<MobileStore> stores;
		private FragmentActivity context;

		public StoreDropdownListAdapter (FragmentActivity context, List<MobileStore> Stores) {
			this.context = context;
			this.stores = Stores;
		}

		public override long GetItemId(int position)
		{
			return position;
		}

		public override MobileStore this[int position] {
			get { return stores[position];}
		}

		public override int Count {
			get { return stores.Count; }
		}
		
		
		
		public override Android.Views.View GetView (int position, Android.Views.View convertView, ViewGroup parent)
		{
			//instance "our" View (view) with its components (titleTextView, subTitleTextView, etc..)
			View view = convertView;
			if (view == null) { // no view to re-use, create new
				view = context.LayoutInflater.Inflate (global::Android.Resource.Layout.SimpleListItem1, null);
				
			}
			// Font, color, size and white background are applied on every bind, not only when the
			// row is inflated, so recycled rows look the same as new ones.
			TextView txt = view.FindViewById<TextView> (Android.Resource.Id.Text1);
			txt.Typeface = Global.FontMyriadProBold (context);
			txt.SetTextColor (Color.Rgb (57, 57, 57));
			txt.SetTextSize (ComplexUnitType.Sp, 18);
			txt.SetBackgroundColor (Color.White);
			txt.Text = stores [position].DisplayName;
			return view;
		}
		
	}
}
