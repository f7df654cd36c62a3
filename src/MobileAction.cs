using System;
using System.Collections.Generic;
using RestSharp;

namespace ObviTia
{
	/// <summary>
	/// An action (a deal that earns Tomato Bank points) with its start date and the stores it is
	/// valid in, as Deals.asmx/GetActionsByStore returns it.
	/// </summary>
	public class MobileAction : MobileDeal
	{
		public DateTime DealStartDate { get; set; }
		public List<MobileStore> Stores { get; set; }

		/// <summary>
		/// The actions valid in the store; empty when the call fails.
		/// </summary>
		public static List<MobileAction> MobileActionsByStore(string storeNumber)
		{
			var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/Deals.asmx/GetActionsByStore");
			var request = new RestRequest(Method.POST);
			request.AddParameter("storeNumber", storeNumber);
			request.RequestFormat = DataFormat.Xml;
			var response = client.Execute<List<MobileAction>>(request);
			return response.Data ?? new List<MobileAction>();
		}
	}
}
