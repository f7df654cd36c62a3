/*
 * Runs a two-screen account signup. The first activity styles its form and, on Next, copies the
 * non-empty name, email and password text into Global.CurrentUser, checks every field and opens
 * the second screen only when no check failed. The second activity takes Global.CurrentUser as its
 * working user and checks for a ten-digit number. It then fills in membership flags and bonus
 * points, registers the user through MobileUser.AddUserToSitecore and saves it locally on a
 * background thread. It may store the current promo deal, then posts a bonus notification, makes
 * the new user current and opens HomeActivity.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.Graphics;
using System.Threading;
using RestSharp;
using Android.Net;
using System.Runtime;
using Android.Support.V4.App;
using Android.Content.PM;

namespace ObviTia
{
	[Activity (Label = "SignupAskScreen", Theme="@android:style/Theme.Holo.Light.NoActionBar", ScreenOrientation = ScreenOrientation.Portrait)]	
	public class TBSignupActivity : FragmentActivity
	{
		/// <summary>
		/// Sets the layout, applies fonts and colors, then wires the Next button; that button's
		/// handler holds all the checks for this step.
		/// </summary>
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);


			//Check to see if we have a connection
			var connectivityManager = (ConnectivityManager) GetSystemService(Context.ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;
			// Without an active connection, NoNetwork is started with this activity's name as
			// ReturnActivity; the method does not return there, so the layout below is still set
			// up behind it.
			if ((activeConnection != null) && activeConnection.IsConnected)
			{
				//do nothing
			}
			else 
			{
				Intent newIntent = new Intent(this, typeof(NoNetwork));
				newIntent.PutExtra("ReturnActivity","TBSignupActivity");
				this.StartActivity (newIntent);
			}
			SetContentView (Resource.Layout.TomatoBankSignupLayout);

			//Back Button Set up
			View buttonBack = FindViewById<View>(Resource.Id.backButton);
			buttonBack.SetBackgroundColor(Color.Transparent);
			buttonBack.Click += (sender, e) => {OnBackPressed();};	           


			//Textview Set Up
			var h1 = FindViewById<TextView>(Resource.Id.h1);
			h1.Typeface = Global.FontAppleBerry(this);
			h1.SetTextColor(Color.Rgb(253, 203, 5));
			h1.SetTextSize(Android.Util.ComplexUnitType.Sp, 26);

			var h2= FindViewById<TextView>(Resource.Id.h2);
			h2.Typeface = Global.FontMyriadProRegular(this);
			h2.SetTextColor(Color.White);
			h2.SetTextSize(Android.Util.ComplexUnitType.Sp, 20);

			var txtFirstName = FindViewById<TextView>(Resource.Id.textView1);
			txtFirstName.Typeface = Global.FontMyriadProBold(this);
			txtFirstName.SetTextColor(Color.Rgb(57, 57, 57));
			txtFirstName.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var txtLastName = FindViewById<TextView>(Resource.Id.TextView01);
			txtLastName.Typeface = Global.FontMyriadProBold(this);
			txtLastName.SetTextColor(Color.Rgb(57, 57, 57));
			txtLastName.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var TBSUPasswordTextView1 = FindViewById<TextView>(Resource.Id.TextView02);
			TBSUPasswordTextView1.Typeface = Global.FontMyriadProBold(this);
			TBSUPasswordTextView1.SetTextColor(Color.Rgb(57, 57, 57));
			TBSUPasswordTextView1.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var TBSUPasswordTextView2 = FindViewById<TextView>(Resource.Id.TextView03);
			TBSUPasswordTextView2.Typeface = Global.FontMyriadProBold(this);
			TBSUPasswordTextView2.SetTextColor(Color.Rgb(57, 57, 57));
			TBSUPasswordTextView2.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var txtEmail = FindViewById<TextView>(Resource.Id.TextView04);
			txtEmail.Typeface = Global.FontMyriadProBold(this);
			txtEmail.SetTextColor(Color.Rgb(57, 57, 57));
			txtEmail.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			//More Editable Text Views Set up
			var etFirstName = FindViewById<EditText>(Resource.Id.editText1);
			etFirstName.Typeface = Global.FontMyriadProSemibold(this);
			etFirstName.SetTextColor(Color.Rgb(123, 123, 123));
			etFirstName.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var etLastName = FindViewById<EditText>(Resource.Id.editText2);
			etLastName.Typeface = Global.FontMyriadProSemibold(this);
			etLastName.SetTextColor(Color.Rgb(123, 123, 123));
			etLastName.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var etTBSUPassword1 = FindViewById<EditText>(Resource.Id.EditText01);
			etTBSUPassword1.Typeface = Global.FontMyriadProSemibold(this);
			etTBSUPassword1.SetTextColor(Color.Rgb(123, 123, 123));
			etTBSUPassword1.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var etTBSUPassword2 = FindViewById<EditText>(Resource.Id.EditText02);
			etTBSUPassword2.Typeface = Global.FontMyriadProSemibold(this);
			etTBSUPassword2.SetTextColor(Color.Rgb(123, 123, 123));
			etTBSUPassword2.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			var etTBSUEmail = FindViewById<EditText>(Resource.Id.EditText03);
			etTBSUEmail.Typeface = Global.FontMyriadProSemibold(this);
			etTBSUEmail.SetTextColor(Color.Rgb(123, 123, 123));
			etTBSUEmail.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);

			//Next button Logic
			var buttonTBNext = FindViewById<ImageButton>(Resource.Id.buttonNextTBSU);
			buttonTBNext.SetBackgroundColor(Color.Transparent);
			// Values are copied into Global.CurrentUser before any check runs, so even a tap that
			// fails leaves the non-empty fields stored; a field showing the "required" marker is
			// copied as that text too.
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

				// The literal "required" counts as empty: the error path writes it into the field,
				// so a second tap without editing still fails.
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

				// Empty password fields are only colored red, with no marker text written into
				// them.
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

				// A mismatch is only tested when both fields are filled, so empty fields get the
				// red marking instead of this dialog.
				if(!string.IsNullOrEmpty(etTBSUPassword1.Text) && !string.IsNullOrEmpty(etTBSUPassword2.Text) && etTBSUPassword1.Text != etTBSUPassword2.Text)
				{
					errorFlag = true;

					var builder = new Android.App.AlertDialog.Builder(this);
					builder.SetTitle("Password Error");
					builder.SetMessage("Please make sure your passwords match");
					builder.SetCancelable(false);
					builder.SetPositiveButton("OK", delegate {return;});
					builder.Show();
				}

				// Length is checked on the first field only and apart from the match test, so one
				// tap can show two dialogs; for example "abc" and "abd" fail both and raise the
				// mismatch dialog and the length dialog.
				if(etTBSUPassword1.Text == null || etTBSUPassword1.Text.Length < 6)
				{
					errorFlag = true;

					var builder = new Android.App.AlertDialog.Builder(this);
					builder.SetTitle("Password Error");
					builder.SetMessage("Please make sure you enter at least 6 characters");
					builder.SetCancelable(false);
					builder.SetPositiveButton("OK", delegate {return;});
					builder.Show();
					etTBSUPassword1.SetTextColor(Color.Red);

				}

				// Any failed check above sets the flag; the second screen opens only when every
				// check passed.
				if(!errorFlag)
				{
					StartActivity(typeof(SignupScreenSecond));
				}
			};			
			
		}

	}

	[Activity (Label = "DortaNo Get Deals", Theme="@android:style/Theme.Holo.Light.NoActionBar", ScreenOrientation = ScreenOrientation.Portrait)]	
	public class SignupScreenSecond : FragmentActivity
	{

		/// <summary>
		/// Assigned in OnCreate and read later by CreateAccount when Done is tapped.
		/// </summary>
		private EditText etTBSUTBID;
		private ToggleButton toggleButtonTBSU;

		/// <summary>
		/// Set from Global.CurrentUser in OnCreate, so it carries the names, email and password
		/// entered on the first screen.
		/// </summary>
		private MobileUser NewUser {
			get;
			set;
		}

		/// <summary>
		/// Checks the number, then fills NewUser, registers and saves it, handles the promo deal
		/// and the notification, and opens HomeActivity; on a failed check it only marks the field
		/// and returns.
		/// </summary>
		private void CreateAccount ()
		{           
			bool errorFlag = false;
			
			// Both checks run in turn: an empty field first gets "required" (8 characters), which
			// the length test below then replaces with the ten-digit message, so that is the text
			// the user sees.
			if (etTBSUTBID.Text.Length < 1) {
				errorFlag = true;
				etTBSUTBID.Text = "required";
				etTBSUTBID.SetTextColor (Color.Red);
			}

			// Exactly 10 digits pass. The error text is then put into the field, so the next tap
			// fails again unless the user clears it.
			if (etTBSUTBID.Text.Length != 10 || !etTBSUTBID.Text.All(char.IsDigit))
			{
				errorFlag = true;
				etTBSUTBID.Text = "10 digit number required";
				etTBSUTBID.SetTextColor (Color.Red);
			}
			
			if (!errorFlag) {
				// The same entered number is stored both as the mobile number and as the
				// membership ID.
				NewUser.ReceiveFreebies = toggleButtonTBSU.Checked;
				NewUser.MobileNumber = etTBSUTBID.Text;
				NewUser.TomatoBankID = etTBSUTBID.Text;
				NewUser.IsFirstTimeUser = false;
				NewUser.IsLoggedIn = true;
				NewUser.IsLoggedIntoApp = true;
				NewUser.IsTomatoBankMember = true;			
				// Bonus points come from the shared settings and are converted to int here;
				// CreateLocalNote shows the same setting in its text.
				NewUser.Points = Convert.ToInt32(Global.SitecoreSettings.TBSignupBonusPoints);					
				// Registration runs on the click thread before the local save, and its return
				// value becomes the profile ID.
				NewUser.UserProfileID = MobileUser.AddUserToSitecore (NewUser);			
				NewUser.id = 1;
				// NewUser, with its id fixed at 1, is written by Global.conn.Update on a new
				// thread; the code below goes on without waiting for that write.
				new Thread (delegate() {
					Global.conn.Update(NewUser);				
				})
						.Start ();
					

				// A promo deal is stored only when the settings enable it and a current deal
				// exists.
				if (Global.SitecoreSettings.ShowPromo)
				{
					MobileDeal currentPromoDeal = MobileDeal.CurrentPromoDeal;
					if (currentPromoDeal != null)
					{
						UserDeal newUserDeal = new UserDeal();
						newUserDeal.ActionIsUnlocked = false;
						newUserDeal.Expiration = currentPromoDeal.Expiration;
						newUserDeal.SitecoreItemID = currentPromoDeal.SitecoreID;
						newUserDeal.StoreId = Global.CurrentUser.LocalStoreID;

						// If the table exists, its old rows are deleted first, so the new deal is
						// the only UserDeal row; otherwise the table is created so the insert has
						// a target. Both branches add the deal to Global.SavedDeals.
						if (Global.TableExists("UserDeal", Global.sqlConn))
						{
							Global.SavedDeals.Add(currentPromoDeal);
							Global.conn.DeleteAll<ObviTia.UserDeal>();
							Global.conn.Insert(newUserDeal);
						}
						else
						{
							Global.conn.CreateTable<ObviTia.UserDeal>();
							Global.conn.Insert(newUserDeal);
							Global.SavedDeals.Add(currentPromoDeal);
						}						
					}
				}

				// The notification is posted before Global.CurrentUser is replaced and
				// HomeActivity starts.
				CreateLocalNote();
				Global.CurrentUser = NewUser;
				StartActivity(typeof(HomeActivity));
			}
		}

		/// <summary>
		/// Posts a notification reporting the bonus points; tapping it opens HomeActivity through
		/// the back stack built by TaskStackBuilder.
		/// </summary>
		private void CreateLocalNote ()
		{			
			// Intent for opening HomeActivity
			Intent resultIntent = new Intent(this, typeof(HomeActivity));

			// Create stack builder and add result intent
			Android.Support.V4.App.TaskStackBuilder stackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(this);
			stackBuilder.AddNextIntent(resultIntent);

			// Create result PendingIntent and get notification manager
			PendingIntent resultPendingIntent =
				stackBuilder.GetPendingIntent(0, (int)PendingIntentFlags.UpdateCurrent);

			// UpdateCurrent makes a repeat call reuse the existing PendingIntent with this
			// intent's data, and auto-cancel removes the notification once it is tapped.
			NotificationCompat.Builder builder = new NotificationCompat.Builder(this)				
					.SetAutoCancel(true)
					.SetContentIntent(resultPendingIntent)
					.SetContentTitle("Tomato Bank Bonus Points!")
					.SetSmallIcon(Resource.Drawable.iconv3)				
					.SetContentText("Thanks for registering with Tomato Bank! As a thank you, we have given you a credit of " + Global.SitecoreSettings.TBSignupBonusPoints.ToString() + " points!");

			// Build notification and issue it
			NotificationManager notificationMgr = (NotificationManager)GetSystemService(NotificationService);
			// The fixed ID 1000 means a later call replaces this notification instead of adding a
			// second one.
			notificationMgr.Notify(1000, builder.Build());
			
		}


		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);
			
			// Taken before anything else so that CreateAccount works on the user the first screen
			// filled in.
			NewUser = Global.CurrentUser;
			
			//Check to see if we have a connection
			var connectivityManager = (ConnectivityManager)GetSystemService(Context.ConnectivityService);
			var activeConnection = connectivityManager.ActiveNetworkInfo;
			// Same connection check as the first screen, with this activity's name passed as
			// ReturnActivity.
			if ((activeConnection != null) && activeConnection.IsConnected)
			{
				//do nothing
			}
			else 
			{
				Intent newIntent = new Intent(this, typeof(NoNetwork));
				newIntent.PutExtra("ReturnActivity","SignupScreenSecond");
				this.StartActivity (newIntent);
			}
			
			SetContentView (Resource.Layout.TomatoBankSignupStep2Layout);
			
			//Back Button Set up
			View buttonBack = FindViewById<View>(Resource.Id.backButton);
			buttonBack.SetBackgroundColor(Color.Transparent);
			buttonBack.Click += (sender, e) => {OnBackPressed();};
			
			
			//Text views Set Up
			var h1 = FindViewById<TextView>(Resource.Id.h1);
			h1.Typeface = Global.FontAppleBerry(this);
			h1.SetTextColor(Color.Rgb(253, 203, 5));
			h1.SetTextSize(Android.Util.ComplexUnitType.Sp, 28);
			
			var h2= FindViewById<TextView>(Resource.Id.h2);
			h2.Typeface = Global.FontMyriadProRegular(this);
			h2.SetTextColor(Color.White);
			h2.SetTextSize(Android.Util.ComplexUnitType.Sp, 22);
			// The layout text of h2 serves as a format string whose {0} placeholder receives the
			// bonus points.
			h2.Text = string.Format(h2.Text,Global.SitecoreSettings.TBSignupBonusPoints.ToString());
			
			etTBSUTBID = FindViewById<EditText>(Resource.Id.editTextTBID);
			etTBSUTBID.Typeface = Global.FontMyriadProBold(this);
			etTBSUTBID.SetTextColor(Color.Rgb(57, 57, 57));
			etTBSUTBID.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);		
			
			var checkArea = FindViewById<TextView>(Resource.Id.textView2);
			checkArea.Typeface = Global.FontMyriadProRegular(this);
			checkArea.SetTextColor(Color.Rgb(57, 57, 57));
			checkArea.SetTextSize(Android.Util.ComplexUnitType.Sp, 18);
			
			toggleButtonTBSU = FindViewById<ToggleButton>(Resource.Id.toggleButtonTBSU);
			
			//"Done" Button Logic
			var buttonTBDone = FindViewById<ImageButton>(Resource.Id.buttonDone);
			// All checks and account creation happen in CreateAccount.
			buttonTBDone.Click += delegate 
			{
				CreateAccount();
			};		
			
			
		}		
	}
}
