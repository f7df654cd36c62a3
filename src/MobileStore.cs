using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using RestSharp;

namespace ObviTia
{
	/// <summary>
	/// A DortaNo store, as Stores.asmx/GetAllStores returns it.
	/// </summary>
	public class MobileStore
	{
		public string StoreNumber { get; set; }
		public string DisplayName { get; set; }
		public string Address { get; set; }
		public string Address2 { get; set; }
		public string City { get; set; }
		public string StateShort { get; set; }
		public string StateLong { get; set; }
		public string Zip { get; set; }
		public string Phone { get; set; }
		public string MapLink { get; set; }
		public string StoreHours { get; set; }
		public string Latitude { get; set; }
		public string Longitude { get; set; }

		/// <summary>
		/// Miles from Global.CurrentLatitude/CurrentLongitude (great-circle distance).
		/// </summary>
		public double CurrentDistance {
			get {
				var r = Math.PI / 180;
				var lat1 = Global.CurrentLatitude * r;
				var lat2 = double.Parse(Latitude, CultureInfo.InvariantCulture) * r;
				var dLon = double.Parse(Longitude, CultureInfo.InvariantCulture) * r - Global.CurrentLongitude * r;
				var a = Math.Pow(Math.Sin((lat2 - lat1) / 2), 2) + Math.Cos(lat1) * Math.Cos(lat2) * Math.Pow(Math.Sin(dLon / 2), 2);
				return 2 * 3958.8 * Math.Asin(Math.Sqrt(a));
			}
		}

		static List<MobileStore> allStores;

		/// <summary>
		/// Every store, ordered by state (the store list draws a header where the state changes).
		/// Fetched once; empty while the web service can't be reached.
		/// </summary>
		public static List<MobileStore> AllStores {
			get {
				if (allStores == null) {
					var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/Stores.asmx/GetAllStores");
					var request = new RestRequest(Method.POST);
					request.RequestFormat = DataFormat.Xml;
					var response = client.Execute<List<MobileStore>>(request);
					if (response.Data == null || response.Data.Count == 0) {
						return new List<MobileStore>();
					}
					allStores = response.Data.OrderBy(s => s.StateLong).ToList();
				}
				return allStores;
			}
		}

		/// <summary>
		/// Every store, nearest first.
		/// </summary>
		public static List<MobileStore> AllStoresByProximity {
			get { return AllStores.OrderBy(s => s.CurrentDistance).ToList(); }
		}
	}
}
