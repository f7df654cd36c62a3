/*
 * Builds the profile-editing screen and saves what the user changes. The form layout is placed
 * inside a second, shell layout, whose title and footer are hidden, and its fields are filled from
 * Global.CurrentUser. The freebies toggle saves at once on a worker thread: it writes the local
 * database row and, for bank members, also calls MobileUser.UpdateUserToSitecore. The save button
 * checks every field and marks the failures in red or with alerts. Only when all checks pass does
 * it copy the values into Global.CurrentUser, update the local row and post them to the UpdateUser
 * web service, which opens Settings on a true reply.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Text.Method;
using Android.Graphics;
using Android.Util;
using SQLite;
using Android.Net;
using Android.Support.V4.App;

namespace ObviTia
{
	public class ChangeProfileFragment : Android.Support.V4.App.Fragment
	{
		public override void OnCreate(Bundle savedInstanceState)
		{
			base.OnCreate(savedInstanceState);
		}

		#region IsNumeric
		/// <summary>
		/// int.TryParse accepts optional surrounding whitespace and a sign, and rejects overflow
		/// and null. For example, " -7 " gives true, while "1.5" and "99999999999" give false.
		/// </summary>
		public static bool IsNumeric(string stringToTest)
		{
			int result;
			return int.TryParse(stringToTest, out result);
		}
		#endregion

		#region IsValidEmail
		private bool IsValidEmail(string strIn)
		{
			return Regex.IsMatch(strIn, @"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
		}
		#endregion

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			// The form is inflated on its own and added at index 0 of the shell's
			// MainFragmentContainer. The shell v is what gets returned, so its title, back button
			// and footer are looked up on v and the form's widgets on view.
			var view = inflater.Inflate(Resource.Layout.TestProfile, container, false);
			var v = inflater.Inflate(Resource.Layout.MainLayout, container, false);
			var vg = v.FindViewById(Resource.Id.MainFragmentContainer);
			vg.Visibility = ViewStates.Visible;
			((ViewGroup)vg).AddView(view, 0, new ViewGroup.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent));
			// The shell's title text and image are hidden because the form supplies its own title
			// label.
			var txtTitle = v.FindViewById<TextView>(Resource.Id.txtTitle);
			if (txtTitle != null)
			{
				txtTitle.Visibility= (ViewStates.Gone);
			}
			var imgTitle = v.FindViewById<ImageView>(Resource.Id.imgTitle);
			if (imgTitle != null)
			{
				imgTitle.Visibility= (ViewStates.Gone);
			}
				

			var titleLabel = view.FindViewById<TextView> (Resource.Id.titleEditProfile);
					if (titleLabel != null)
					{
						titleLabel.Text = "Edit Your Profile";
						titleLabel.Visibility= (ViewStates.Visible);
						titleLabel.SetTextSize (ComplexUnitType.Sp, 28);
						titleLabel.Typeface = Global.FontAppleBerry (Activity);
						titleLabel.SetTextColor(Color.Rgb (253, 203, 5));
					}

			var backBtn = v.FindViewById<ImageView>(Resource.Id.btnback);

					if (backBtn != null)
					{
						backBtn.SetImageResource(Resource.Drawable.btn_back);
						// The keyboard is hidden before going back so it does not stay open over
						// the previous screen.
						backBtn.Click += (sender, e) =>
						{
							Activity.HideSoftKeyboard ();
							Activity.OnBackPressed();
						};
					}

			var hideKeyboardButton = view.FindViewById<LinearLayout> (Resource.Id.formlayout);
					if (hideKeyboardButton != null) {
						// Tapping the form's background layout dismisses the soft keyboard.
						hideKeyboardButton.Click += delegate {
							Activity.HideSoftKeyboard ();
						};
					}

			// Labels use bold dark grey at 18sp, and edit fields use semibold lighter grey. The
			// freebies label alone is 16sp.
			var lblFirstName = view.FindViewById<TextView> (Resource.Id.lblCPFirstName);
					lblFirstName.Typeface = Global.FontMyriadProBold(Activity);
					lblFirstName.SetTextColor(Color.Rgb (57, 57, 57));
					lblFirstName.SetTextSize (ComplexUnitType.Sp, 18);

			var lblLastName = view.FindViewById<TextView> (Resource.Id.lblCPLastName);
					lblLastName.Typeface = Global.FontMyriadProBold(Activity);
					lblLastName.SetTextColor(Color.Rgb (57, 57, 57));
					lblLastName.SetTextSize (ComplexUnitType.Sp, 18);

			var lblCPTBSUPassword1 = view.FindViewById<TextView> (Resource.Id.lblCPTBSUPassword1);
					lblCPTBSUPassword1.Typeface = Global.FontMyriadProBold(Activity);
					lblCPTBSUPassword1.SetTextColor(Color.Rgb (57, 57, 57));
					lblCPTBSUPassword1.SetTextSize (ComplexUnitType.Sp, 18);

			var lblCPTBSUPassword2 = view.FindViewById<TextView> (Resource.Id.lblCPTBSUPassword2);
					lblCPTBSUPassword2.Typeface = Global.FontMyriadProBold(Activity);
					lblCPTBSUPassword2.SetTextColor(Color.Rgb (57, 57, 57));
					lblCPTBSUPassword2.SetTextSize (ComplexUnitType.Sp, 18);

			var lblCPTBSUEmail = view.FindViewById<TextView> (Resource.Id.lblCPTBSUEmail);
					lblCPTBSUEmail.Typeface = Global.FontMyriadProBold(Activity);
					lblCPTBSUEmail.SetTextColor(Color.Rgb (57, 57, 57));
					lblCPTBSUEmail.SetTextSize (ComplexUnitType.Sp, 18);

			var etFirstName = view.FindViewById<EditText> (Resource.Id.etCPFirstName);
					etFirstName.Typeface = Global.FontMyriadProSemibold(Activity);
					etFirstName.SetTextColor(Color.Rgb (123, 123, 123));
					etFirstName.SetTextSize (ComplexUnitType.Sp, 18);

			var etLastName = view.FindViewById<EditText> (Resource.Id.etCPLastName);
					etLastName.Typeface = Global.FontMyriadProSemibold(Activity);
					etLastName.SetTextColor(Color.Rgb (123, 123, 123));
					etLastName.SetTextSize (ComplexUnitType.Sp, 18);

			var etTBSUPassword1 = view.FindViewById<EditText> (Resource.Id.etCPTBSUPassword1);
					etTBSUPassword1.Typeface = Global.FontMyriadProSemibold(Activity);
					etTBSUPassword1.SetTextColor(Color.Rgb (123, 123, 123));
					etTBSUPassword1.SetTextSize (ComplexUnitType.Sp, 18);

			var etTBSUPassword2 = view.FindViewById<EditText> (Resource.Id.etCPTBSUPassword2);
					etTBSUPassword2.Typeface = Global.FontMyriadProSemibold(Activity);
					etTBSUPassword2.SetTextColor(Color.Rgb (123, 123, 123));
					etTBSUPassword2.SetTextSize (ComplexUnitType.Sp, 18);

			var etTBSUEmail = view.FindViewById<EditText> (Resource.Id.etCPTBSUEmail);
					etTBSUEmail.Typeface = Global.FontMyriadProSemibold(Activity);
					etTBSUEmail.SetTextColor(Color.Rgb (123, 123, 123));
					etTBSUEmail.SetTextSize (ComplexUnitType.Sp, 18);

			var lblTBSUID = view.FindViewById<TextView> (Resource.Id.lblCPTBSUID);
					lblTBSUID.Typeface = Global.FontMyriadProBold(Activity);
					lblTBSUID.SetTextColor(Color.Rgb (57, 57, 57));
					lblTBSUID.SetTextSize (ComplexUnitType.Sp, 18);
			
			var etTBID = view.FindViewById<EditText>(Resource.Id.etCPTBSUID);
					etTBID.Typeface = Global.FontMyriadProSemibold(Activity);
					etTBID.SetTextColor(Color.Rgb (123, 123, 123));
					etTBID.SetTextSize (ComplexUnitType.Sp, 18);
					etTBID.Text = Global.CurrentUser.TomatoBankID;

			var lblFreebiesLabel = view.FindViewById<TextView>(Resource.Id.lblCPFreebies);
					lblFreebiesLabel.Typeface = Global.FontMyriadProBold(Activity);
					lblFreebiesLabel.SetTextColor(Color.Rgb (57, 57, 57));
					lblFreebiesLabel.SetTextSize (ComplexUnitType.Sp, 16);

			// The toggle saves on its own, apart from the save button, so leaving with Cancel
			// still keeps a changed freebies choice.
			var toggleFreebies = view.FindViewById<ToggleButton>(Resource.Id.tbToggleFreebies);
					toggleFreebies.Checked = Global.CurrentUser.ReceiveFreebies;
					toggleFreebies.Click += (object o, EventArgs e) =>
						{
							//Dialog
							ProgressDialog pd = ProgressDialog.Show(Activity, "Saving...", "Hang on just a sec...", true);
							new System.Threading.Thread(new System.Threading.ThreadStart(delegate
							{
								Global.CurrentUser.ReceiveFreebies  = toggleFreebies.Checked;

								// Only bank members get the remote update here; the local row
								// below is written for every user.
								if (Global.CurrentUser.IsTomatoBankMember)
								{
									MobileUser.UpdateUserToSitecore(Global.CurrentUser.FirstName, Global.CurrentUser.LastName, Global.CurrentUser.Email, Global.CurrentUser.MobileNumber, 
											Global.CurrentUser.Password, Global.CurrentUser.ReceivePushes, Global.CurrentUser.ShowedPushPrompt, Global.CurrentUser.DeviceID, Global.CurrentUser.ReceiveWelcomes);
								}

								//update to database
								Global.conn.Update(Global.CurrentUser);

								Activity.RunOnUiThread(() =>
									{
										//Dialog
										pd.Dismiss();
									});
							})).Start();
						};

				etFirstName.Text = Global.CurrentUser.FirstName;
				etLastName.Text = Global.CurrentUser.LastName;
				// Both password boxes start with the stored password, so an unchanged profile
				// passes the match check.
				etTBSUPassword1.Text = Global.CurrentUser.Password;
				etTBSUPassword2.Text = Global.CurrentUser.Password;
				etTBSUEmail.Text = Global.CurrentUser.Email;


				#region Save and Cancel
			var btnSaveChanges = view.FindViewById<ImageButton> (Resource.Id.btnCPSave);
					btnSaveChanges.SetBackgroundColor(Color.Transparent);
					btnSaveChanges.Click += delegate {
						// Every check runs even after one fails, so all bad fields are marked in a
						// single press.
						var hasErrors = false;

						#region REQUIREDS
						// The "required" text is written into the field itself, so a field still
						// showing it counts as empty on the next press.
						if(string.IsNullOrEmpty(etFirstName.Text) || etFirstName.Text == "required")
						{
							hasErrors = true;
							etFirstName.Text = "required";
							etFirstName.SetTextColor(Color.Red);
						}
						if(string.IsNullOrEmpty(etLastName.Text) || etLastName.Text == "required")
						{
							hasErrors = true;
							etLastName.Text = "required";
							etLastName.SetTextColor(Color.Red);
						}
						if(string.IsNullOrEmpty(etTBSUEmail.Text) || etTBSUEmail.Text == "required")
						{
							hasErrors = true;
							etTBSUEmail.Text = "required";
							etTBSUEmail.SetTextColor(Color.Red);
						}
						// The password boxes are only turned red. Their text is left as it is.
						if(string.IsNullOrEmpty(etTBSUPassword1.Text))
						{
							hasErrors = true;
							etTBSUPassword1.SetTextColor(Color.Red);
						}
						if(string.IsNullOrEmpty(etTBSUPassword2.Text))
						{
							hasErrors = true;
							etTBSUPassword2.SetTextColor(Color.Red);
						}

						// The match check runs only when both boxes have text. Empty passwords are
						// reported by the red marks and the length alert instead.
						if(!string.IsNullOrEmpty(etTBSUPassword1.Text) && !string.IsNullOrEmpty(etTBSUPassword2.Text))
						{
							if(etTBSUPassword1.Text != etTBSUPassword2.Text)
							{
								hasErrors = true;
								AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
								alert.SetTitle("Password Error");
								alert.SetMessage("Please make sure your passwords match");
								alert.SetCancelable(false);
								alert.SetPositiveButton("OK",
									(object sender, DialogClickEventArgs e) =>
									{
										//do nothing
									});
								alert.Show();
							}
						}

						// This check is separate from the match check, so "abc" and "abd" raise
						// two alerts: one for the mismatch and one because 3 is under 6
						// characters.
						if(etTBSUPassword1.Text == null || etTBSUPassword1.Text.Length < 6)
						{
							hasErrors = true;
							AlertDialog.Builder alert = new AlertDialog.Builder(Activity);
							alert.SetTitle("Password Error");
							alert.SetMessage("Please make sure you enter at least 6 characters");
							alert.SetCancelable(false);
							alert.SetPositiveButton("OK",
								(object sender, DialogClickEventArgs e) =>
								{
									//do nothing
								});
							alert.Show();
							etTBSUPassword1.SetTextColor(Color.Red);
						}

						// An empty ID is set to "required" here. That text is 8 characters long,
						// so the next check then overwrites it with the 10-digit message.
						if(etTBID.Text.Length<1)
						{
							hasErrors = true;
							etTBID.Text = "required";
							etTBID.SetTextColor(Color.Red);
						}

						// The ID must be exactly 10 characters and all char.IsDigit, so "12345"
						// and "12345678901" both fail. Once it fails, the field holds the message
						// text, which keeps failing until the user replaces it.
						if(etTBID.Text.Length != 10 || !etTBID.Text.All(char.IsDigit))
						{
							hasErrors = true;
							etTBID.Text = "10 digit number required";
							etTBID.SetTextColor(Color.Red);
						}
						#endregion

						if(!hasErrors)
						{
							var pdog = ProgressDialog.Show(Activity, "Saving...", "Hang on just a sec...", true);
							// Activity is read here, on the UI thread. The worker and its callback
							// use this reference instead of the fragment's property.
							var activity = Activity;
							new System.Threading.Thread(new System.Threading.ThreadStart(delegate
								{
								// Values are trimmed before they are stored, so leading or
								// trailing spaces typed into the fields are dropped.
								Global.CurrentUser.FirstName = etFirstName.Text.Trim();
								Global.CurrentUser.LastName = etLastName.Text.Trim();
								Global.CurrentUser.Email = etTBSUEmail.Text.Trim();
								Global.CurrentUser.Password = etTBSUPassword1.Text.Trim();
								var tbid = etTBID.Text.Trim();
								if(etTBID.Text.Contains(","))
								{
									string[] theID = etTBID.Text.Split(',');
									tbid = theID[0];
								}
								Global.CurrentUser.TomatoBankID = tbid.Trim();
								Global.CurrentUser.ReceiveFreebies = toggleFreebies.Checked;
								// The local row is written before the web call, so the device
								// keeps the new values whatever the service replies.
								Global.conn.Update(Global.CurrentUser);

									// Name, email and password are sent from the trimmed fields.
									// The other form parameters come from Global.CurrentUser,
									// including LocalStoreID as storeID.
									var client = new RestSharp.RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx" + ("/UpdateUser"));
									var request = new RestSharp.RestRequest(RestSharp.Method.POST);
									request.RequestFormat = RestSharp.DataFormat.Json;
									request.AddParameter("UserProfileID", Global.CurrentUser.UserProfileID);
									request.AddParameter("firstName", etFirstName.Text.Trim());
									request.AddParameter("lastName", etLastName.Text.Trim());
									request.AddParameter("email", etTBSUEmail.Text.Trim());
									request.AddParameter("password", etTBSUPassword1.Text.Trim());
									request.AddParameter("mobilePhone", Global.CurrentUser.MobileNumber);
									request.AddParameter("receiveFreebies", Global.CurrentUser.ReceiveFreebies);
									request.AddParameter("storeID", Global.CurrentUser.LocalStoreID);
									request.AddParameter("tomatoBankID", Global.CurrentUser.TomatoBankID);
									request.AddParameter("receivePushes", Global.CurrentUser.ReceivePushes);
									request.AddParameter("showedPushPrompt", Global.CurrentUser.ShowedPushPrompt);
									request.AddParameter("deviceID", Global.CurrentUser.DeviceID);
									request.AddParameter("ReceiveWelcomes", Global.CurrentUser.ReceiveWelcomes);

									Console.WriteLine(Global.CurrentUser.UserProfileID);

									// Execute blocks this worker thread until the reply arrives,
									// and the reply is deserialized as MobileUser.Reply for
									// MobileUser.IsTrue.
									var resp = client.Execute<MobileUser.Reply>(request);

									// Settings opens only once the service answers true; the transaction runs on
									// the UI thread, through the activity this screen was saved from.
									activity.RunOnUiThread(() =>
										{
											// On any other reply the form stays open with no
											// message. The dialog is dismissed in both cases.
											if (MobileUser.IsTrue(resp)) {
												Console.WriteLine("User was updated to Sitecore DB");

												var settingsFragment = new SettingsFragment ();
												var fragmentTransaction = activity.SupportFragmentManager.BeginTransaction ();
												fragmentTransaction.Replace(Resource.Id.MainFragmentContainer, settingsFragment);
												fragmentTransaction.Commit();
											}

											pdog.Dismiss();
										});
								})).Start();

						}


					};	// End btnSaveChanges.Click
				
				#endregion
			var btnCancel = view.FindViewById<ImageButton> (Resource.Id.btnCPCancel);
			btnCancel.SetBackgroundColor(Color.Transparent);
			// Cancel saves nothing itself and leaves the same way as the shell's back button.
			btnCancel.Click += delegate {
				Activity.HideSoftKeyboard ();
				Activity.OnBackPressed();
			};
				
			// The shell's footer is hidden on this screen.
			var footer = v.FindViewById<RelativeLayout>(Resource.Id.footer);

					if (footer != null)
					{
						footer.Visibility = ViewStates.Gone;
					}

			// The shell layout is returned, with the form nested inside it.
			return v;
		}

	}

}
