/*
 * Finishes a signup for the user already held in Global.CurrentUser by collecting a 10-digit
 * member number and an opt-in toggle. CreateAccount validates the number, sets the user's flags
 * and bonus points, and registers the user through MobileUser's add-user call. It then saves the
 * user to the local database and, if enabled, stores the current promo deal as the only saved user
 * deal. Finally it posts a notification and shows HomeFragment. OnCreateView must run first, since
 * it sets NewUser and the two controls that CreateAccount reads.
 */
using System;
using System.Linq;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Util;

namespace ObviTia
{
	public class TBSignupStep2Fragment : Android.Support.V4.App.Fragment
	{
		EditText etTBSUTBID;
		ToggleButton toggleButtonTBSU;
		/// <summary>
		/// Holds the same reference as Global.CurrentUser, so the changes made in CreateAccount
		/// apply to the global user directly.
		/// </summary>
		MobileUser NewUser { get; set; }
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);

		}

		/// <summary>
		/// The two checks run in order and both write into the input. An empty field first becomes
		/// "required", which is 8 characters long, so the second check also fails and overwrites it
		/// with the 10-digit message. For example, 12345 fails on length, 12345abcde has length 10
		/// but fails All(char.IsDigit), and 0123456789 passes.
		/// </summary>
		void CreateAccount()
		{
			bool errorFlag = false;

			if (etTBSUTBID.Text.Length < 1) {
				errorFlag = true;
				etTBSUTBID.Text = "required";
				etTBSUTBID.SetTextColor(Color.Red);
			}

			if (etTBSUTBID.Text.Length != 10 || !etTBSUTBID.Text.All(char.IsDigit)) {
				errorFlag = true;
				etTBSUTBID.Text = "10 digit number required";
				etTBSUTBID.SetTextColor(Color.Red);
			}

			if (!errorFlag) {
				NewUser.ReceiveFreebies = toggleButtonTBSU.Checked;
				// The validated number is stored as both the mobile number and the member id.
				NewUser.MobileNumber = etTBSUTBID.Text;
				NewUser.TomatoBankID = etTBSUTBID.Text;
				NewUser.IsFirstTimeUser = false;
				NewUser.IsLoggedIn = true;
				NewUser.IsLoggedIntoApp = true;
				NewUser.IsTomatoBankMember = true;
				NewUser.Points = Convert.ToInt32 (Global.SitecoreSettings.TBSignupBonusPoints);
				// Remote registration runs before the local save, so the stored record already
				// carries the returned profile id; the id of 1 makes the Update target the same
				// local record that the login screen writes.
				NewUser.UserProfileID = MobileUser.AddUserToSitecore(NewUser);
				NewUser.id = 1;
				Global.conn.Update (NewUser);
				// The promo is stored only when ShowPromo is on and a current promo deal exists;
				// otherwise no user deal is written.
				if(Global.SitecoreSettings.ShowPromo){
				MobileDeal promoDeal = MobileDeal.CurrentPromoDeal;

				if(promoDeal!=null){
				// make it a user deal.
				UserDeal ud = new UserDeal();
				ud.ActionIsUnlocked=false;
				ud.Expiration = promoDeal.Expiration;
				ud.SitecoreItemID = promoDeal.SitecoreID;
				// The store id is read from Global.CurrentUser, which OnCreateView also used as
				// the source of NewUser.
				ud.StoreId = Global.CurrentUser.LocalStoreID;

				// If the UserDeal table exists, all its rows are deleted before the insert, so the
				// promo becomes the only saved user deal; otherwise the table is created first. In
				// both branches the deal is also added to Global.SavedDeals in memory.
				if (Global.TableExists("UserDeal", Global.sqlConn))
				{
					Global.SavedDeals.Add(promoDeal);
					Global.conn.DeleteAll<UserDeal>();
					Global.conn.Insert(ud);
				}
				else
				{
					Global.conn.CreateTable<UserDeal>();
					Global.conn.Insert(ud);
					Global.SavedDeals.Add(promoDeal);
				}

				}

				}



				// The notification is posted first; then Global.CurrentUser is set to NewUser,
				// which was read from it in OnCreateView, and the home screen replaces this one.
				CreateLocalNote();

				Global.CurrentUser = NewUser;
				Activity.SupportFragmentManager.BeginTransaction ().Replace (Resource.Id.content_frame, new HomeFragment ()).Commit ();
			}

		}

		/// <summary>
		/// Builds a notification whose tap opens HomeActivity through a back stack made by
		/// TaskStackBuilder; UpdateCurrent reuses an existing pending intent with request code 0
		/// and replaces its extras.
		/// </summary>
		void CreateLocalNote()
		{

			Intent resultIntent = new Intent(Activity, typeof(HomeActivity));
			Android.Support.V4.App.TaskStackBuilder stackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(Activity);
			stackBuilder.AddNextIntent(resultIntent);
			PendingIntent resultPendingIntent =
				stackBuilder.GetPendingIntent(0,(int)PendingIntentFlags.UpdateCurrent);

			Android.Support.V4.App.NotificationCompat.Builder builder = new Android.Support.V4.App.NotificationCompat.Builder (Activity)
					.SetAutoCancel(true)
					.SetContentIntent(resultPendingIntent)
					.SetContentTitle("Tomato Bank Bonus Points!")
				.SetSmallIcon(Resource.Drawable.logo)
				.SetContentText("Thanks for registering with Tomato Bank! As a thank you, we have given you a credit of "+Global.SitecoreSettings.TBSignupBonusPoints.ToString()+" points!");

				// Notify uses the fixed id 1000, so a repeat posting replaces the earlier
				// notification instead of adding a second one; any exception is only written to
				// the console.
				NotificationManager notificationMgr;
				try {
					notificationMgr =
						(NotificationManager) Activity.GetSystemService(Context.NotificationService);
					notificationMgr.Notify(1000, builder.Build());

				} catch (Exception c) {
					Console.WriteLine (c.Message);
				}
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// Read here rather than in a constructor, so each view creation picks up the current
			// global user.
			NewUser = Global.CurrentUser;



			View view = inflater.Inflate (Resource.Layout.Container, container, false);
			View viewLogin = inflater.Inflate (Resource.Layout.TBSignup, container, false);

			var llCont = view.FindViewById(Resource.Id.llContainer);
			llCont.Visibility = ViewStates.Visible;
			((ViewGroup)llCont).AddView(viewLogin, 0,new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent,ViewGroup.LayoutParams.MatchParent));

			LinearLayout loginarea = viewLogin.FindViewById<LinearLayout>(Resource.Id.llcoords);
			loginarea.Visibility = ViewStates.Gone;

			TextView phoneAreaTitle = view.FindViewById<TextView>(Resource.Id.phoneAreaTitle);
			if(phoneAreaTitle!=null)
				phoneAreaTitle.Visibility=ViewStates.Gone;

			ImageView ivFollow = view.FindViewById<ImageView>(Resource.Id.TextButtonFollow);
			if (ivFollow!=null)
				ivFollow.Visibility=ViewStates.Gone;

			TextView txtThanks = viewLogin.FindViewById<TextView> (Resource.Id.TextViewSignupFinishedThank);
			txtThanks.Typeface = Global.FontAppleBerry(Activity);
			txtThanks.SetTextColor(Color.Rgb(253,203,5));
			txtThanks.SetTextSize(ComplexUnitType.Sp,28);

			TextView txtSignupFinishedDesc = viewLogin.FindViewById<TextView> (Resource.Id.TextViewSignupFinishedDesc);
			txtSignupFinishedDesc.Typeface = Global.FontMyriadProRegular(Activity);
			txtSignupFinishedDesc.SetTextColor(Color.White);
			txtSignupFinishedDesc.SetTextSize(ComplexUnitType.Sp,22);
			// The layout's description text serves as a format string, with the bonus points
			// filling its placeholder.
			txtSignupFinishedDesc.Text = string.Format(txtSignupFinishedDesc.Text, Global.SitecoreSettings.TBSignupBonusPoints.ToString());


			etTBSUTBID = viewLogin.FindViewById<EditText> (Resource.Id.TextSignupTBSUTBID);
			etTBSUTBID.Typeface = Global.FontMyriadProBold(Activity);
			etTBSUTBID.SetTextColor(Color.Rgb(57,57,57));
			etTBSUTBID.SetTextSize(ComplexUnitType.Sp,18);
			TextView etFirstname = viewLogin.FindViewById<TextView> (Resource.Id.TextViewSignupTBSUFirst);
			etFirstname.Typeface = Global.FontMyriadProRegular(Activity);
			etFirstname.SetTextColor(Color.Rgb(57,57,57));
			etFirstname.SetTextSize(ComplexUnitType.Sp,18);
			toggleButtonTBSU = viewLogin.FindViewById<ToggleButton> (Resource.Id.ToggleButtonTBSU);

			ImageButton ibNext = viewLogin.FindViewById<ImageButton> (Resource.Id.ImageButtonTBSUDone);
			ibNext.SetBackgroundColor(Color.Transparent);
			ibNext.Click += (object sender, EventArgs e) => {
				CreateAccount();
			};

			ImageView ivMenu = view.FindViewById<ImageView>(Resource.Id.TextButtonMenu);

			if(ivMenu!=null)
			{
				Android.Support.V4.Widget.DrawerLayout m_Drawer =
					Activity.FindViewById<Android.Support.V4.Widget.DrawerLayout>(Resource.Id.drawer_layout);

				Android.Widget.ListView m_DrawerList =
					Activity.FindViewById<Android.Widget.ListView>(Resource.Id.left_drawer);

					ivMenu.Click += (object sender, EventArgs e) => {
						if (m_Drawer != null && m_DrawerList != null)
							m_Drawer.OpenDrawer (m_DrawerList);
					};
			}

			RelativeLayout rl = view.FindViewById<RelativeLayout> (Resource.Id.HeaderBarControls);
			if (rl != null) {
				rl.Visibility = ViewStates.Gone;
			}

			return view;
		}

	}
}
