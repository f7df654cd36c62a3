using System;
using System.Collections.Generic;
using System.Linq;
using RestSharp;

namespace ObviTia
{
	/// <summary>
	/// A deal offered in a store, as Deals.asmx/GetDealsByStore returns it. An item made from the
	/// action template (Global.SitecoreActionTemplateID) is an action.
	/// </summary>
	public class MobileDeal
	{
		public string SitecoreID { get; set; }
		public string TemplateID { get; set; }
		public string Title { get; set; }
		public string ShortTitle { get; set; }
		public string Subtitle { get; set; }
		public string Content { get; set; }
		public string DealImageURL { get; set; }
		public string DealThumbURL { get; set; }
		public DateTime Expiration { get; set; }
		public bool IsPromoDeal { get; set; }
		public int TomataBankPointValue { get; set; }
		public string RegisterCode { get; set; }

		public bool IsExpired {
			get { return Expiration < DateTime.Now; }
		}

		public bool IsAction {
			get { return string.Equals(TemplateID, Global.SitecoreActionTemplateID, StringComparison.OrdinalIgnoreCase); }
		}

		/// <summary>
		/// The deals of the current store; null makes MobileDealsByStore fetch them again.
		/// </summary>
		public static List<MobileDeal> prMobileDealsByStore;

		public static List<MobileDeal> MobileDealsByStore(string storeNumber)
		{
			if (prMobileDealsByStore == null) {
				prMobileDealsByStore = BaseMobileDealsByStore(storeNumber);
			}
			return prMobileDealsByStore;
		}

		/// <summary>
		/// Always asks the web service; expired deals are included. Empty when the call fails.
		/// </summary>
		public static List<MobileDeal> BaseMobileDealsByStore(string storeNumber)
		{
			var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/Deals.asmx/GetDealsByStore");
			var request = new RestRequest(Method.POST);
			request.AddParameter("storeNumber", storeNumber);
			request.RequestFormat = DataFormat.Xml;
			var response = client.Execute<List<MobileDeal>>(request);
			return response.Data ?? new List<MobileDeal>();
		}

		/// <summary>
		/// The current store's unexpired promo deal, or null.
		/// </summary>
		public static MobileDeal CurrentPromoDeal {
			get { return MobileDealsByStore(Global.CurrentUser.LocalStoreID.ToString()).FirstOrDefault(d => d.IsPromoDeal && !d.IsExpired); }
		}
	}
}
