using System;
using System.Collections.Generic;
using RestSharp;

namespace ObviTia
{
	/// <summary>
	/// A Tomato Bank points transaction of a member.
	/// </summary>
	public class TBTransaction
	{
		public DateTime TransactionDate { get; set; }
		public string PromoOrReasonDescription { get; set; }
		public int EarnValue { get; set; }

		/// <summary>
		/// The member's transactions; empty when the call fails.
		/// </summary>
		public static List<TBTransaction> GetTransactionsByProfileId(string id)
		{
			var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx/GetTransactionsByProfileId");
			var request = new RestRequest(Method.POST);
			request.AddParameter("profileId", id);
			request.RequestFormat = DataFormat.Xml;
			var response = client.Execute<List<TBTransaction>>(request);
			return response.Data ?? new List<TBTransaction>();
		}
	}
}
