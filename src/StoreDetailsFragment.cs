/*
 * Shows one store's details inside the shared frame template: its city as the toolbar title, its
 * name, phone, address, map link and opening hours, plus the saved-deal count badge. The store is
 * passed to the constructor and must be set before OnCreateView, which reads it throughout. The
 * toolbar's menu icon becomes a back arrow that calls the activity's OnBackPressed. Tapping the
 * phone number opens the nested PhoneAlert dialog to call the store, and tapping the map link
 * opens the store's MapLink in a maps app.
 */
using System;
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


namespace ObviTia
{
	public class StoreDetailsFragment : Android.Support.V4.App.Fragment
	{
		/// <summary>
		/// The store shown by this fragment, set only by the constructor.
		/// </summary>
		MobileStore Store;


		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

			
		}

		public StoreDetailsFragment (MobileStore store)
		{
			Store = store;
		}

		public override Android.Views.View OnCreateView (Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			Console.WriteLine ("loaded details fragment" + Store.DisplayName);
			// build view
			View view = inflater.Inflate (Resource.Layout.FrameTemplate, container, false);

			View v = inflater.Inflate (Resource.Layout.StoreSingle, container, false);
			View frameContents = view.FindViewById (Resource.Id.PavilionWrapper);
			frameContents.Visibility = ViewStates.Visible;
			(frameContents as ViewGroup).AddView(v, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent ));
			View middleText = view.FindViewById (Resource.Id.middleText);
			middleText.Visibility = ViewStates.Gone;

			TextView txtTitle = view.FindViewById<TextView> (Resource.Id.toolbar_title_text);
			txtTitle.Text = Store.City;
			txtTitle.SetTextSize (ComplexUnitType.Sp, 21);
			txtTitle.Typeface = Global.FontMuseoSans700 (Activity);
			txtTitle.SetTextColor (Android.Graphics.Color.White);
			// Draws a 1-pixel dark grey shadow, offset up and to the left, behind the white title.
			txtTitle.SetShadowLayer (1, -1, -1, Android.Graphics.Color.Rgb(57,57,57));
			ImageView menu = view.FindViewById<ImageView> (Resource.Id.menu);
			// On this screen the menu icon is a back arrow, and its tap leaves through the
			// activity's back handling instead of opening the drawer.
			menu.SetImageResource (Resource.Drawable.back_arrow);
			menu.Click += (sender, e) => {
				Console.WriteLine("menu clicked from sd");
				Activity.OnBackPressed();
			};

			#region selectedStore layout
			TextView txtStoreName = v.FindViewById<TextView>(Resource.Id.storename);
			txtStoreName.SetTextSize(ComplexUnitType.Sp, 28);
			txtStoreName.Typeface = Global.FontMyriadProSemibold(Activity);
			txtStoreName.SetTextColor(Android.Graphics.Color.Rgb(181, 145, 1));
			txtStoreName.Text = Store.DisplayName;
			TextView txtHeaderMyStore = v.FindViewById<TextView>(Resource.Id.myStoreHeader);
			txtHeaderMyStore.SetTextSize(ComplexUnitType.Sp, 22);
			txtHeaderMyStore.Typeface = Global.FontMyriadProBold(Activity);
			txtHeaderMyStore.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));

			TextView txtPhone = v.FindViewById<TextView>(Resource.Id.phoneNumber);
			txtPhone.SetTextSize(ComplexUnitType.Sp, 22);
			txtPhone.Typeface = Global.FontMyriadProSemibold(Activity);
			txtPhone.SetTextColor(Android.Graphics.Color.Rgb(23, 105, 181));
			txtPhone.Text = Store.Phone;
			txtPhone.Click+= (sender, e)=>{
				// The dialog is shown through a new transaction from this fragment's
				// FragmentManager under the tag dialog_fragment, and Show commits that
				// transaction.
				var transaction = FragmentManager.BeginTransaction();
				var phoneAlert = new PhoneAlert (Store);
				phoneAlert.Show(transaction, "dialog_fragment");
			};

			TextView txtHeaderAddress = v.FindViewById<TextView>(Resource.Id.addressHeader);
			txtHeaderAddress.SetTextSize(ComplexUnitType.Sp, 22);
			txtHeaderAddress.Typeface = Global.FontMyriadProBold(Activity);
			txtHeaderAddress.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));

			TextView txtAddress = v.FindViewById<TextView>(Resource.Id.storeAddress);
			txtAddress.SetTextSize(ComplexUnitType.Sp, 22);
			txtAddress.Typeface = Global.FontMyriadProRegular(Activity);
			txtAddress.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));
			// The parts are joined with single spaces and a comma after the city; an empty or null
			// Address2 leaves two spaces between the address and the city.
			string addText = Store.Address + " " + (string.IsNullOrEmpty(Store.Address2) ? "" : Store.Address2) + " " + Store.City + ", " + Store.StateShort + " " + Store.Zip;
			// Address data may carry HTML line breaks, so the three spellings of br handled here
			// become newlines.
			txtAddress.Text = addText.Replace ("<br>", "\n").Replace ("<br/>", "\n").Replace ("<br />", "\n");
			TextView txtStoreMapLink = v.FindViewById<TextView>(Resource.Id.storeMapLink);
			txtStoreMapLink.SetTextSize(ComplexUnitType.Sp, 22);
			txtStoreMapLink.Typeface = Global.FontMyriadProSemibold(Activity);
			txtStoreMapLink.SetTextColor(Android.Graphics.Color.Rgb(23, 105, 181));
			txtStoreMapLink.Click += (sender, e)=>{
				Android.Net.Uri geoLocation = Android.Net.Uri.Parse(Store.MapLink);
				Intent mapIntent = new Intent(Intent.ActionView, geoLocation);
				try{
				// The Google Maps activity is targeted by class name first; if starting it throws,
				// for example when that app is absent, the catch retries with a plain view intent
				// so any app that handles the URI can open it.
				mapIntent.SetClassName("com.google.android.apps.maps", "com.google.android.maps.MapsActivity");
				this.StartActivity(mapIntent);
				} catch {
					
					Intent mapIntent2 = new Intent(Intent.ActionView, geoLocation);
					this.StartActivity (mapIntent2);
				}

			};
			TextView txtHeaderStoreHours = v.FindViewById<TextView>(Resource.Id.storeHoursHeader);
			txtHeaderStoreHours.SetTextSize(ComplexUnitType.Sp, 22);
			txtHeaderStoreHours.Typeface = Global.FontMyriadProBold(Activity);
			txtHeaderStoreHours.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));

			TextView txtStoreHours = v.FindViewById<TextView>(Resource.Id.storeHours);
			txtStoreHours.SetTextSize(ComplexUnitType.Sp, 22);
			txtStoreHours.Typeface = Global.FontMyriadProRegular(Activity);
			txtStoreHours.SetTextColor(Android.Graphics.Color.Rgb(57, 57, 57));
			// Hours are set only when present; otherwise the view keeps the text from its layout.
			if (!string.IsNullOrEmpty (Store.StoreHours)) {
				txtStoreHours.Text = Store.StoreHours.Replace ("<br>", "\n").Replace ("<br/>", "\n").Replace ("<br />", "\n");
			}
			#endregion
			RelativeLayout savedDealContainer = view.FindViewById<RelativeLayout> (Resource.Id.savedDealCountContainer);
			// The badge shows how many deals are saved when the view is built and is not updated
			// while this screen stays open.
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
		/// <summary>
		/// Confirmation dialog for calling the store, built from the store given to its
		/// constructor.
		/// </summary>
		public class PhoneAlert : Android.Support.V4.App.DialogFragment
		{
			private MobileStore ThisStore;

			public override Dialog OnCreateDialog (Bundle savedInstanceState)
			{
				var builder = new AlertDialog.Builder(Activity);
				builder.SetMessage("Would you like to call this store?")
					   .SetPositiveButton("OK", (sender, args) =>
				               {
							// Dashes, dots and spaces are stripped before the number goes into a
							// tel: URI, e.g. 555-010.0000 becomes 5550100000; other characters,
							// such as parentheses, stay. The URI is handed to whatever app views
							// tel: links.
							var uri = Android.Net.Uri.Parse("tel:" + this.ThisStore.Phone.Replace("-", "").Replace(".","").Replace(" ",""));
							var intent = new Intent(Intent.ActionView, uri);
							StartActivity(intent);
								})
				               .SetTitle("Calling " + ThisStore.City)
					   .SetNegativeButton("Cancel", (sender, args) =>
				               {
										// Cancel only logs a line; the dialog closes on its own.
										Console.WriteLine("cancelled");
								});
				return builder.Create();
			}

			public PhoneAlert (MobileStore store)
			{
				this.ThisStore = store;
			}
		}
	}
}
