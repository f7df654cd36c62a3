/*
 * Offers four ways to share one deal: Facebook and Twitter through Xamarin.Social share screens,
 * an SMS compose intent and an email send intent. The deal passed to the constructor supplies the
 * title and expiry for a single message text. That text is built once in OnCreateView and reused
 * by every button. A transparent surface in the layout closes the screen through the activity's
 * back handling when tapped.
 */
using System;
using Android.OS;
using Android.Support.V4.App;
using Android.Views;
using Android.Widget;
using Android.App;
using Android.Graphics;
using Android.Content;
using Android.Net;
using Android.Util;

namespace ObviTia
{
	public class ShareFragment : Android.Support.V4.App.Fragment
	{
		MobileDeal ThisDealItem;
		/// <summary>
		/// The deal is held only in this field; the class has no parameterless constructor, so it
		/// must be created with a deal.
		/// </summary>
		public ShareFragment(MobileDeal deal)
		{
			ThisDealItem=deal;
		}
		public override void OnCreate (Bundle savedInstanceState)
		{
			base.OnCreate (savedInstanceState);
		}

		public override View OnCreateView (LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			View v = inflater.Inflate (Resource.Layout.Share, container, false);
			SurfaceView txtSurface = v.FindViewById<SurfaceView> (Resource.Id.SurfaceFacebookSTW);
			txtSurface.SetBackgroundColor(Color.Transparent);

			txtSurface.Click += (object sender, EventArgs e) => {
					Activity.OnBackPressed();
			};

			// The expiry is formatted with ToShortDateString, so its layout follows the current
			// culture.
			string MessageText="I got a deal with the DortaNo App! "+ThisDealItem.Title+"\n"+"Expires:"+ThisDealItem.Expiration.ToShortDateString();

			// The download line is added only when the setting is non-empty; in that case the link
			// attached to the social posts below falls back to a fixed site address instead.
			if(!string.IsNullOrEmpty(Global.SitecoreSettings.AndroidDownloadLink))
			{
				MessageText = MessageText+"\nDownload app at "+Global.SitecoreSettings.AndroidDownloadLink;
			}

			TextView txtTitle = v.FindViewById<TextView>(Resource.Id.TextShare);
			txtTitle.SetTextSize(ComplexUnitType.Sp,25);
			txtTitle.Typeface = Global.FontMyriadProBold(Activity);
			txtTitle.SetTextColor(Color.White);

			ImageView facebookShareBTN = v.FindViewById<ImageView> (Resource.Id.buttonSendFacebook);
			facebookShareBTN.Click += (object sender, EventArgs e) => {

				var service = new Xamarin.Social.Services.FacebookService {
					ClientId = "YOUR_FACEBOOK_APP_ID"
				};

				var item = new Xamarin.Social.Item {
					Text = MessageText
				};

				item.Links.Add(new System.Uri(string.IsNullOrEmpty(Global.SitecoreSettings.AndroidDownloadLink)? "http://dortano.com" : Global.SitecoreSettings.AndroidDownloadLink));

				// The share result callback is empty, so nothing here reacts to whether the post
				// was sent or cancelled; the returned intent is started with request code 42.
				var ui = service.GetShareUI(Activity, item, result => {


				});

				StartActivityForResult(ui,42);


			};

			ImageView TwitterShareBTN = v.FindViewById<ImageView> (Resource.Id.buttonSendTwitter);
			TwitterShareBTN.Click += (object sender, EventArgs e) => {
				var service = new Xamarin.Social.Services.TwitterService {
					ConsumerKey = "YOUR_TWITTER_CONSUMER_KEY",
					ConsumerSecret = "YOUR_TWITTER_CONSUMER_SECRET"
				};

				var item = new Xamarin.Social.Item {
					Text = MessageText
				};
				item.Links.Add(new System.Uri(string.IsNullOrEmpty(Global.SitecoreSettings.AndroidDownloadLink)? "http://dortano.com" : Global.SitecoreSettings.AndroidDownloadLink));
				var ui = service.GetShareUI(Activity, item, result => {

				});

				StartActivityForResult(ui,42);
			};

			ImageView TextMessageShareBTN = v.FindViewById<ImageView> (Resource.Id.buttonSendMessage);
			TextMessageShareBTN.Click += (object sender, EventArgs e) => {
				// smsto: with no number opens a compose screen with the message filled in through
				// the sms_body extra, leaving the user to pick the recipient.
				var uri = Android.Net.Uri.Parse("smsto:");
				var intent = new Intent(Intent.ActionSendto, uri);
				intent.PutExtra("sms_body", MessageText);
				StartActivity(intent);
			};

			ImageView EmailShareBTN = v.FindViewById<ImageView> (Resource.Id.buttonSendEmail);
			EmailShareBTN.Click += (object sender, EventArgs e) => {
				// The message/rfc822 type asks for apps that handle email; the recipient array
				// holds one empty string, so the To field starts blank.
				Intent intent = new Intent (Intent.ActionSend);
				intent.PutExtra (Intent.ExtraEmail, new string[]{""});
				intent.PutExtra (Intent.ExtraSubject, "I got a deal with the DortaNo App!");
				intent.PutExtra (Intent.ExtraText, MessageText);
				intent.SetType ("message/rfc822");
				StartActivity(intent);
				};

				return v;
			}

	}
}
