// Stand-in for the UrlImageViewHelper component: SetUrlDrawable shows the default drawable at once,
// then the image that the URL answers with, decoded through BitmapFactory, when there is one.
using System;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Android.Graphics;
using Android.Widget;

namespace UrlImageViewHelper
{
	public static class UrlImageViewHelperExtensions
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

		public static void SetUrlDrawable(this ImageView imageView, string url, int defaultResource)
		{
			imageView.SetImageResource(defaultResource);
			var ui = SynchronizationContext.Current;
			Task.Run(async () => {
				Bitmap bitmap = null;
				try {
					var bytes = await client.GetByteArrayAsync(url);
					bitmap = BitmapFactory.DecodeByteArray(bytes, 0, bytes.Length);
				} catch (Exception) { }
				if (bitmap == null)
					return;
				if (ui != null)
					ui.Post(_ => imageView.SetImageBitmap(bitmap), null);
				else
					imageView.SetImageBitmap(bitmap);
			});
		}
	}
}
