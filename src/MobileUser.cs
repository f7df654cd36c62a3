using System;
using System.Linq;
using RestSharp;
using SQLite;

namespace ObviTia
{
	/// <summary>
	/// The app's user: row 1 of the local table, and a Tomato Bank member as TBAuth.asmx knows it.
	/// </summary>
	public class MobileUser
	{
		[PrimaryKey, AutoIncrement]
		public int id { get; set; }
		public Guid UserProfileID { get; set; }
		public int UserID { get; set; }
		public string FirstName { get; set; }
		public string LastName { get; set; }
		public string Email { get; set; }
		// Held in memory from the service's answer only; never written to the phone's database.
		[Ignore]
		public string Password { get; set; }
		public string MobileNumber { get; set; }
		public string TomatoBankID { get; set; }
		public int Points { get; set; }
		public int LocalStoreID { get; set; }
		public bool IsLoggedIn { get; set; }
		public bool IsLoggedIntoApp { get; set; }
		public bool IsTomatoBankMember { get; set; }
		public bool IsFirstTimeUser { get; set; }
		public DateTime DateCreated { get; set; }
		public bool ReceivePushes { get; set; }
		public bool ReceiveWelcomes { get; set; }
		public bool ReceiveFreebies { get; set; }
		public bool ShowedPushPrompt { get; set; }
		public string DeviceID { get; set; }

		/// <summary>
		/// The store whose number is LocalStoreID, or null.
		/// </summary>
		public MobileStore GetStore()
		{
			return MobileStore.AllStores.FirstOrDefault(s => s.StoreNumber == LocalStoreID.ToString());
		}

		/// <summary>
		/// Sends the new member to the web service and returns the UserProfileID it assigns, or
		/// Guid.Empty (a user only on the phone) when the call fails.
		/// </summary>
		public static Guid AddUserToSitecore(MobileUser user)
		{
			var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx/AddUser");
			var request = new RestRequest(Method.POST);
			request.AddParameter("firstName", user.FirstName);
			request.AddParameter("lastName", user.LastName);
			request.AddParameter("email", user.Email);
			request.AddParameter("password", user.Password);
			request.AddParameter("mobilePhone", user.MobileNumber);
			request.AddParameter("tomatoBankID", user.TomatoBankID);
			request.AddParameter("storeID", user.LocalStoreID);
			request.AddParameter("receiveFreebies", user.ReceiveFreebies);
			request.AddParameter("receivePushes", user.ReceivePushes);
			request.AddParameter("showedPushPrompt", user.ShowedPushPrompt);
			request.AddParameter("deviceID", user.DeviceID);
			request.AddParameter("ReceiveWelcomes", user.ReceiveWelcomes);
			request.RequestFormat = DataFormat.Xml;
			var response = client.Execute<Reply>(request);
			Guid id;
			return response.Data != null && Guid.TryParse(response.Data.Value, out id) ? id : Guid.Empty;
		}

		/// <summary>
		/// Sends the given fields, and the rest of the profile from Global.CurrentUser, to
		/// TBAuth.asmx/UpdateUser. True when the service answers true.
		/// </summary>
		public static bool UpdateUserToSitecore(string firstName, string lastName, string email, string mobileNumber, string password, bool receivePushes, bool showedPushPrompt, string deviceID, bool receiveWelcomes)
		{
			var user = Global.CurrentUser;
			var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/TBAuth.asmx/UpdateUser");
			var request = new RestRequest(Method.POST);
			request.AddParameter("UserProfileID", user.UserProfileID);
			request.AddParameter("firstName", firstName);
			request.AddParameter("lastName", lastName);
			request.AddParameter("email", email);
			request.AddParameter("password", password);
			request.AddParameter("mobilePhone", mobileNumber);
			request.AddParameter("receiveFreebies", user.ReceiveFreebies);
			request.AddParameter("storeID", user.LocalStoreID);
			request.AddParameter("tomatoBankID", user.TomatoBankID);
			request.AddParameter("receivePushes", receivePushes);
			request.AddParameter("showedPushPrompt", showedPushPrompt);
			request.AddParameter("deviceID", deviceID);
			request.AddParameter("ReceiveWelcomes", receiveWelcomes);
			request.RequestFormat = DataFormat.Xml;
			return IsTrue(client.Execute<Reply>(request));
		}

		/// <summary>
		/// Files the device's push registration under the store, so the store's pushes reach it.
		/// </summary>
		public static bool AddAndroidRegistration(string storeNumber, string registrationId)
		{
			var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/Push.asmx/AddAndroidRegistration");
			var request = new RestRequest(Method.POST);
			request.AddParameter("storeNumber", storeNumber);
			request.AddParameter("registrationId", registrationId);
			request.RequestFormat = DataFormat.Xml;
			return IsTrue(client.Execute<Reply>(request));
		}

		public static bool RemoveAndroidRegistration(string registrationId)
		{
			var client = new RestClient(Global.WebServiceRoot + "/MobileWebServices/Push.asmx/RemoveAndroidRegistration");
			var request = new RestRequest(Method.POST);
			request.AddParameter("registrationId", registrationId);
			request.RequestFormat = DataFormat.Xml;
			return IsTrue(client.Execute<Reply>(request));
		}

		internal static bool IsTrue(IRestResponse<Reply> response)
		{
			return response.Data != null && response.Data.Value == "true";
		}

		/// <summary>
		/// A reply holding one value, as <guid>…</guid> or <boolean>…</boolean>.
		/// </summary>
		internal class Reply
		{
			public string Value { get; set; }
		}
	}
}
