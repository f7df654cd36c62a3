/*
 * Builds the first signup step as a fragment inside a shared overlay frame. The signup layout is
 * inflated and placed into the overlay's body. Search widgets and the header button bar are
 * hidden, fonts and colors are applied, and the menu icon is wired to open the activity's left
 * drawer. The Next handler copies the entered values into Global.CurrentUser, checks them the way
 * TBSignupActivity does, and on success replaces the overlay content frame with
 * TBSignupStep2Fragment on the back stack.
 */
using System;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Support.V4.App;
using Android.App;
using Android.Graphics;
using Android.Support.V4.Widget;

namespace ObviTia
{
	public class TBSignupFragment : Android.Support.V4.App.Fragment
	{
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);         
		}

		/// <summary>
		/// Two layouts are inflated without attaching; the signup one is added as the first child
		/// of defaultBodyLayout and fills it.
		/// </summary>
		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			//Inflate this fragments main window
			View defaultMainView = inflater.Inflate(Resource.Layout.DefaultOverlayMainLayout, container, false);

			//Inflate this fragments layout
			View view = inflater.Inflate(Resource.Layout.TomatoBankSignupLayout, container, false);

			//Place this fragments main layout into the Default layout frame
			var MainFrameLayout = defaultMainView.FindViewById(Resource.Id.defaultBodyLayout);
			// The body frame is made visible so that the inserted signup layout shows.
			MainFrameLayout.Visibility = ViewStates.Visible;
			((ViewGroup)MainFrameLayout).AddView(view, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));

			// searchLayout is looked up in the signup layout and used without a null check, so
			// that layout has to contain it; the two search widgets below are optional and are
			// checked.
			var searchFrame = view.FindViewById<LinearLayout>(Resource.Id.searchLayout);
			searchFrame.Visibility = ViewStates.Gone;

			var txtNoSearch = defaultMainView.FindViewById<TextView>(Resource.Id.txtNoSearch);
			if (txtNoSearch != null) 
			{
				txtNoSearch.Visibility = ViewStates.Gone;
			}

			var imageSearch = defaultMainView.FindViewById<ImageView>(Resource.Id.ImageSearch);
			if (imageSearch != null) 
			{
				imageSearch.Visibility = ViewStates.Gone;
			}

			var h1 = view.FindViewById<TextView>(Resource.Id.h1);
			h1.Typeface = Global.FontAppleBerry(Activity);
			h1.SetTextColor(Color.Rgb(253, 203, 5));
			h1.SetTextSize(Android.Util.ComplexUnitType.Sp, 28);

			var h2= view.FindViewById<TextView>(Resource.Id.h2);
			h2.Typeface = Global.FontMyriadProRegular(Activity);
			h2.SetTextColor(Color.White);
			h2.SetTextSize(Android.Util.ComplexUnitType.Sp, 22);

			var txtFirstName = view.FindViewById<TextView>(Resource.Id.textView1);
			txtFirstName.Typeface = Global.FontMyriadProBold(Activity);
			txtFirstName.SetTextColor(Color.Rgb(57, 57, 57));
			txtFirstName.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var txtLastName = view.FindViewById<TextView>(Resource.Id.TextView01);
			txtLastName.Typeface = Global.FontMyriadProBold(Activity);
			txtLastName.SetTextColor(Color.Rgb(57, 57, 57));
			txtLastName.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var TBSUPasswordTextView1 = view.FindViewById<TextView>(Resource.Id.TextView02);
			TBSUPasswordTextView1.Typeface = Global.FontMyriadProBold(Activity);
			TBSUPasswordTextView1.SetTextColor(Color.Rgb(57, 57, 57));
			TBSUPasswordTextView1.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var TBSUPasswordTextView2 = view.FindViewById<TextView>(Resource.Id.TextView03);
			TBSUPasswordTextView2.Typeface = Global.FontMyriadProBold(Activity);
			TBSUPasswordTextView2.SetTextColor(Color.Rgb(57, 57, 57));
			TBSUPasswordTextView2.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var txtEmail = view.FindViewById<TextView>(Resource.Id.TextView04);
			txtEmail.Typeface = Global.FontMyriadProBold(Activity);
			txtEmail.SetTextColor(Color.Rgb(57, 57, 57));
			txtEmail.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			//More Editable Text Views Set up
			var etFirstName = view.FindViewById<EditText>(Resource.Id.editText1);
			etFirstName.Typeface = Global.FontMyriadProSemibold(Activity);
			etFirstName.SetTextColor(Color.Rgb(123, 123, 123));
			etFirstName.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var etLastName = view.FindViewById<EditText>(Resource.Id.editText2);
			etLastName.Typeface = Global.FontMyriadProSemibold(Activity);
			etLastName.SetTextColor(Color.Rgb(123, 123, 123));
			etLastName.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var etTBSUPassword1 = view.FindViewById<EditText>(Resource.Id.EditText01);
			etTBSUPassword1.Typeface = Global.FontMyriadProSemibold(Activity);
			etTBSUPassword1.SetTextColor(Color.Rgb(123, 123, 123));
			etTBSUPassword1.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var etTBSUPassword2 = view.FindViewById<EditText>(Resource.Id.EditText02);
			etTBSUPassword2.Typeface = Global.FontMyriadProSemibold(Activity);
			etTBSUPassword2.SetTextColor(Color.Rgb(123, 123, 123));
			etTBSUPassword2.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var etTBSUEmail = view.FindViewById<EditText>(Resource.Id.EditText03);
			etTBSUEmail.Typeface = Global.FontMyriadProSemibold(Activity);
			etTBSUEmail.SetTextColor(Color.Rgb(123, 123, 123));
			etTBSUEmail.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			//Next button Logic
			var buttonTBNext = view.FindViewById<ImageButton>(Resource.Id.buttonNextTBSU);
			buttonTBNext.SetBackgroundColor(Color.Transparent);
			// The checks match TBSignupActivity: values are stored first, the "required" marker
			// counts as empty, and a mismatch and a short first password can both raise dialogs on
			// the same tap.
			buttonTBNext.Click += delegate 
			{
				if(!string.IsNullOrEmpty(etFirstName.Text))
				{
					Global.CurrentUser.FirstName = etFirstName.Text;
				}

				if(!string.IsNullOrEmpty(etLastName.Text))
				{
					Global.CurrentUser.LastName = etLastName.Text;
				}

				if(!string.IsNullOrEmpty(etTBSUEmail.Text))
				{
					Global.CurrentUser.Email = etTBSUEmail.Text;
				}

				if(!string.IsNullOrEmpty(etTBSUPassword1.Text))
				{
					Global.CurrentUser.Password = etTBSUPassword1.Text;
				}

				//Error Flags
				bool errorFlag = false;

				if(string.IsNullOrEmpty(etFirstName.Text) || etFirstName.Text == "required")
				{
					errorFlag = true;
					etFirstName.Text = "required";
					etFirstName.SetTextColor(Color.Red);
				}

				if(string.IsNullOrEmpty(etLastName.Text) || etLastName.Text == "required")
				{
					errorFlag = true;
					etLastName.Text = "required";
					etLastName.SetTextColor(Color.Red);
				}

				if(string.IsNullOrEmpty(etTBSUEmail.Text) || etTBSUEmail.Text == "required")
				{
					errorFlag = true;
					etTBSUEmail.Text = "required";
					etTBSUEmail.SetTextColor(Color.Red);
				}

				if(string.IsNullOrEmpty(etTBSUPassword1.Text))
				{
					errorFlag = true;
					etTBSUPassword1.SetTextColor(Color.Red);
				}

				if(string.IsNullOrEmpty(etTBSUPassword2.Text))
				{
					errorFlag = true;
					etTBSUPassword2.SetTextColor(Color.Red);
				}

				if(!string.IsNullOrEmpty(etTBSUPassword1.Text) && !string.IsNullOrEmpty(etTBSUPassword2.Text) && etTBSUPassword1.Text != etTBSUPassword2.Text)
				{
					errorFlag = true;

					var builder = new Android.App.AlertDialog.Builder(Activity);
					builder.SetTitle("Password Error");
					builder.SetMessage("Please make sure your passwords match");
					builder.SetCancelable(false);
					builder.SetPositiveButton("OK", delegate {return;});
					builder.Show();
				}

				if(etTBSUPassword1.Text == null || etTBSUPassword1.Text.Length < 6)
				{
					errorFlag = true;

					var builder = new Android.App.AlertDialog.Builder(Activity);
					builder.SetTitle("Password Error");
					builder.SetMessage("Please make sure you enter at least 6 characters");
					builder.SetCancelable(false);
					builder.SetPositiveButton("OK", delegate {return;});
					builder.Show();

					etTBSUPassword1.SetTextColor(Color.Red);

				}

				if(!errorFlag)
				{
					// Replaces the overlay content frame with step two and records it on the back
					// stack, so Back returns to this step.
					Android.Support.V4.App.FragmentTransaction ft = Activity.SupportFragmentManager.BeginTransaction();

					Android.Support.V4.App.Fragment TBSignupFragmentStep2 = new TBSignupStep2Fragment();

					ft.Replace(Resource.Id.LinearLayoutOverlayContentFrame, TBSignupFragmentStep2);
					ft.AddToBackStack("AddingStep2SignupFragment");
					ft.Commit();

				}

			};//End Buttin Next Click


			//Left side Slide menu logic
			var ImageMenu2 = defaultMainView.FindViewById<ImageView>(Resource.Id.ImageMenu);
			if(ImageMenu2 != null)
			{
				// The drawer and its list are looked up once in the host activity when the view is
				// created; the click opens the drawer only if both were found.
				DrawerLayout m_Drawer = Activity.FindViewById<DrawerLayout>(Resource.Id.drawer_layout);
				ListView m_DrawerList = Activity.FindViewById<ListView>(Resource.Id.left_drawer);

				ImageMenu2.Click += delegate
				{
					if(m_Drawer != null && m_DrawerList != null)
						m_Drawer.OpenDrawer(m_DrawerList);
				};
			}

			//Hide Bottom Panel
			var linearLayoutButtons = defaultMainView.FindViewById<RelativeLayout>(Resource.Id.linearLayout_headerButtons);
			// The header button bar is hidden only when the overlay contains it.
			if(linearLayoutButtons != null)
			{
				linearLayoutButtons.Visibility = ViewStates.Gone;
			}

			// The wrapper is returned instead of the signup layout, so the host shows the overlay
			// frame with the signup form inside it.
			return defaultMainView;
		}
	}
}
