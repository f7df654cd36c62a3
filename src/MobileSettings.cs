using RestSharp;

namespace ObviTia
{
	/// <summary>
	/// The app's settings kept on the server, as Settings.asmx/GetMobileSettings returns them.
	/// </summary>
	public class MobileSettings
	{
		public bool ShowPromo { get; set; }
		public string PromoDealContent { get; set; }
		public string TBSignupBonusPoints { get; set; }
		public string MobileFAQPageUrl { get; set; }
		public string AndroidDownloadLink { get; set; }

		static MobileSettings settings;

		/// <summary>
		/// Fetched once; null while the web service can't be reached.
		/// </summary>
		public static MobileSettings CurrentSettings {
			get {
				if (settings == null) {
					var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/Settings.asmx/GetMobileSettings");
					var request = new RestRequest(Method.POST);
					request.RequestFormat = DataFormat.Xml;
					settings = client.Execute<MobileSettings>(request).Data;
				}
				return settings;
			}
		}
	}
}
