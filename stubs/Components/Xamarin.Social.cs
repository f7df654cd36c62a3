// Stand-in for Xamarin.Social (share and sign-in services, not rebuilt): GetShareUI gives an
// intent with no component, which the device records as an external share naming the service,
// the text and the links.
using System;
using System.Collections.Generic;
using Android.App;
using Android.Content;

namespace Xamarin.Social
{
	public enum ShareResult { Cancelled, Done }

	public class Item
	{
		public string Text { get; set; }
		public List<Uri> Links { get; set; } = new List<Uri>();
	}

	public abstract class Service
	{
		public string Title { get; private set; }

		protected Service(string title)
		{
			Title = title;
		}

		public virtual Intent GetShareUI(Activity activity, Item item, Action<ShareResult> completionHandler)
		{
			var intent = new Intent("share");
			intent.PutExtra("service", Title);
			intent.PutExtra("text", item.Text);
			intent.PutExtra("links", string.Join(" ", item.Links));
			return intent;
		}
	}
}

namespace Xamarin.Social.Services
{
	public class FacebookService : Service
	{
		public FacebookService() : base("Facebook") { }
		public string ClientId { get; set; }
	}

	public class TwitterService : Service
	{
		public TwitterService() : base("Twitter") { }
		public string ConsumerKey { get; set; }
		public string ConsumerSecret { get; set; }
	}
}
