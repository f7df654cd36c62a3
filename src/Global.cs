/*
 * Holds app-wide static state and helpers for an Android app: the current user and location, two
 * connections to one local SQLite file, deal lists and deal-expiry notifications, font loading,
 * fragment navigation and small unit conversions. ThisUser resolves the user from the local
 * MobileUser table, refreshing it from a web service when a profile id is stored, and sets
 * CurrentUser and the store deal cache as it goes. SavedDeals joins the local UserDeal rows with
 * the deals of the user's local store. AddDealExpirationNotifcation rechecks SavedDeals before a
 * delayed notice is shown. PolygonPoints derives a small box around the user's store from its
 * coordinates.
 */
using System;
using System.Linq;
using System.Net;
using System.Collections.Generic;
using Android.Graphics;
using Android.Widget;
using Android.Content;
using Android.Animation;
using Android.Views;
using Android.Support.V4.App;
using PushSharp.Client;
using SQLite;
using System.IO;
using RestSharp;
using Mono.Data.Sqlite;
using System.Data;
using Android.App;

namespace ObviTia
{
	public class Global
	{
		
		public static double CurrentLatitude;
		public static double CurrentLongitude;
		
		/// <summary>
		/// Backing field for HasNetworkAccess; it starts true, so the app assumes connectivity
		/// until something sets it false.
		/// </summary>
		private static bool _HasNetworkAccess = true;
		
		/// <summary>
		/// Cache for ThisUser, filled only after a successful web-service fetch; once set, every
		/// read of ThisUser returns it without touching the database.
		/// </summary>
		public static MobileUser prThisUser;
		
		public static bool SettingsRefreshed { get; set; }
		
		public static bool NavRedrawn { get; set; }
		
		/// <summary>
		/// Reassigned on every read of ThisUser; SavedDeals and PolygonPoints read it before
		/// falling back or giving up.
		/// </summary>
		public static MobileUser CurrentUser { get; set; }
		
		public static double LocalStoreDealCount { get; set; }
		
		public static bool DoneLoading { get; set; }
		
		public static bool Greeted { get; set; }
		
		
		
		/// <summary>
		/// Swaps fragment f into content_frame and records it on the back stack under f.ToString(),
		/// so Back restores the previous fragment. The log line is printed for every call, whatever
		/// f is.
		/// </summary>
		public static void HandleMenuClick(Android.Support.V4.App.FragmentActivity a, Android.Support.V4.App.Fragment f){
			
			Console.WriteLine("store specific deals clicked");
			
			
			var ft = a.SupportFragmentManager.BeginTransaction();
			ft.Replace(ObviTia.Resource.Id.content_frame, f);
			
			
			
			
			ft.AddToBackStack(f.ToString());
			ft.Commit();
		}
		
		/// <summary>
		/// Divides by the screen density and truncates toward zero, so the result is always a whole
		/// dp; for example, 301 px at density 1.5 gives 200.67, which returns 200.
		/// </summary>
		public static int ConvertPixelsToDp(Android.Support.V4.App.FragmentActivity a,float pixelValue)
		{
			var dp = (int)(pixelValue / a.Resources.DisplayMetrics.Density);    
			
			return dp;
		}
		
		
		/// <summary>
		/// Downloads synchronously on the calling thread and blocks until the transfer ends.
		/// WebClient errors propagate to the caller. The result is null when the body is empty or
		/// BitmapFactory cannot decode it.
		/// </summary>
		public static Bitmap GetImageBitmapFromUrl(string url)
		{
		    Bitmap imageBitmap = null;
		 
		    using (var webClient = new WebClient())
		    {
		        var imageBytes = webClient.DownloadData(url);
		        if (imageBytes != null && imageBytes.Length > 0)
		        {
		            imageBitmap = BitmapFactory.DecodeByteArray(imageBytes, 0, imageBytes.Length);
		        }
		    }
		 
		    return imageBitmap;
		}
		
		/// <summary>
		/// Each font accessor below loads a fresh Typeface from the app's assets on every call,
		/// with nothing cached. The named file must exist under fonts/ or CreateFromAsset fails.
		/// </summary>
		public static Android.Graphics.Typeface FontMuseoSans900(Android.App.Activity activity){
			
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MuseoSans900.otf");
		
		}
		
		public static Android.Graphics.Typeface FontMuseoSans700(Android.App.Activity activity){
			
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MuseoSans700.otf");
		
		}
		
		public static Android.Graphics.Typeface FontMuseoSans500(Android.App.Activity activity){
			
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MuseoSans500.otf");
		
		}
		
		public static Android.Graphics.Typeface FontMuseoSans300(Android.App.Activity activity){
			
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MuseoSans300.otf");
		
		}
		
		public static Android.Graphics.Typeface FontMuseoSans100(Android.App.Activity activity){
			
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MuseoSans100.otf");
		
		}
		
		public static Android.Graphics.Typeface FontFGMatilda(Android.App.Activity activity){
			
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/FGMatilda.otf");
		
		}
		
		public static Android.Graphics.Typeface FontAppleBerry(Android.App.Activity activity){
			
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/appleberrywithcyrillic.ttf");
		
		}
		
		public static Android.Graphics.Typeface FontMyriadProBlack(Android.App.Activity activity){
			
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MyriadProBlack.otf");
		
		}
		
		public static Android.Graphics.Typeface FontMyriadProBold(Android.App.Activity activity){
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MyriadProBold.otf");
		}
		
		public static Android.Graphics.Typeface FontMyriadProRegular(Android.App.Activity activity){
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MyriadProRegular.otf");
		}
		
		public static Android.Graphics.Typeface FontMyriadProSemibold(Android.App.Activity activity){
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/MyriadProSemibold.otf");
		}
		
		public static Android.Graphics.Typeface FontProximaNova(Android.App.Activity activity){
			return  Android.Graphics.Typeface.CreateFromAsset (activity.Assets, "fonts/ProximaNovaSbold.ttf");
		}
		
		
		
		
		/// <summary>
		/// Reads an environment variable on each access and falls back to the built-in root when it
		/// is unset; ThisUser builds its request URL from this value.
		/// </summary>
		public static string WebServiceRoot
		{
			get{return System.Environment.GetEnvironmentVariable("DORTANO_SERVICE_ROOT") ?? "https://www.dortano.com";}
		}
		
		public static bool RegisteredForPush
		{
			get;set;
		}
		
		/// <summary>
		/// Fixed identifiers returned as literal strings, braces included.
		/// </summary>
		public static string SitecoreDealTemplateID{
			get{
				return "{3B80F7B8-A6A0-478C-B68A-DB5BF43BD92D}";
			}
		}
		
		public static string SitecoreActionTemplateID{
			get{
				return "{818A646A-55E0-478D-83AC-80353FDD8117}";
			}
		}
		
		
		
		
		
		/// <summary>
		/// Must use the same tag and id as AddDealExpirationNotifcation: the deal's SitecoreID as
		/// tag and its expiration year as id. Two deals with the same SitecoreID and expiry year
		/// therefore share one notification slot.
		/// </summary>
		public static void CancelLocalNotification(FragmentActivity f,MobileDeal deal){
			var notificationID = deal.Expiration.Year;
			var notificationMgr = (NotificationManager)f.GetSystemService(Context.NotificationService);
			notificationMgr.Cancel(deal.SitecoreID, notificationID);
		}
		
		public static void AddDealExpirationNotifcation(FragmentActivity f,MobileDeal deal){
			
			// The stack builder adds HomeActivity's declared parent activities, so pressing Back
			// after opening the notification walks up that stack.
			var intent = new Intent(f,typeof(HomeActivity));
			
			var stackBuilder = Android.Support.V4.App.TaskStackBuilder.Create(f);
			stackBuilder.AddParentStack(Java.Lang.Class.FromType(typeof(HomeActivity)));
			stackBuilder.AddNextIntent(intent);
			// A request code of its own keeps the push's pending intent for HomeActivity and its extras.
			var pendingIntent = stackBuilder.GetPendingIntent(1, (int)PendingIntentFlags.UpdateCurrent);
			
			
			var currentDate = System.DateTime.Now;
			
			
			// Time left until the start of the final 24 hours. For example, a deal expiring 3 days
			// from now gives 2 days, so the notice waits two days; one expiring in 10 hours gives
			// minus 14 hours and is posted at once.
			TimeSpan diffResult = deal.Expiration.Subtract(TimeSpan.FromHours(24)) - currentDate;
			
			Console.WriteLine(diffResult);
			Console.WriteLine(diffResult.TotalDays);
			
			var notificationBuilder = new NotificationCompat.Builder(f)
			      .SetAutoCancel(true)                    // dismiss the notification from the notification area when the user clicks on it
				.SetContentIntent(pendingIntent)        // a tap opens HomeActivity
				.SetContentTitle("Saved Deal Expiring")       // Set the title
				.SetSmallIcon(Resource.Drawable.ic_notification) // This is the icon to display
				.SetContentText(deal.Title+" expires in less than 24 hours!");        // the message to display.
			
			var notificationID = deal.Expiration.Year;
			
			var notificationMgr = (NotificationManager)f.GetSystemService(Context.NotificationService);
			
			// Posted under the tag and id that CancelLocalNotification cancels, at once inside the last 24 hours,
			// else later if the deal is still saved then.
			Action post = () => notificationMgr.Notify(deal.SitecoreID, notificationID, notificationBuilder.Build());
			// The delayed branch uses a Handler bound to the calling thread's looper, with the
			// remaining time converted to milliseconds.
			if (diffResult.Ticks <= 0) post(); else new Android.OS.Handler().PostDelayed(() => { if (SavedDeals.Exists(a => a.SitecoreID == deal.SitecoreID)) post(); }, (long)diffResult.TotalMilliseconds);
		}
		
		
		public static bool HasNetworkAccess{
			get{
				return _HasNetworkAccess;
			}
			set{ _HasNetworkAccess = value;
			}
		}
		
		public static bool intendsToTBSignUp{get;set;}
		public static bool CanGeoLocate{ get; set; }
		
		
		
		
		/// <summary>
		/// Recomputed on every read. Returns an empty list when CurrentUser is null or GetStore
		/// returns null; otherwise it returns four corners around the store's coordinates.
		/// </summary>
		public static List<Point> PolygonPoints{
			
			get{
				
				List<Point> points = new List<Point>();
				
				if (CurrentUser != null){
					
					var store = CurrentUser.GetStore();
					
				if (store != null){
					
					var Latitude = Convert.ToDouble(store.Latitude);
					var Longitude = Convert.ToDouble(store.Longitude);
					
					
					System.Console.WriteLine("current store lat:"+store.Latitude);
					System.Console.WriteLine("current store long:"+store.Longitude);
					
					
					var radiusInMeters = 100.0;
					var lat = 0.017453292519943295 * Latitude; // Convert lat and lng to radians
					var lng = 0.017453292519943295 * Longitude;
					double longitudeRadius;
					 
					// The latitude radius in degrees depends only on the distance, not on where
					// the store is.
					var latitudeRadius = radiusInMeters / 1000 * 0.008983156581409857;
					
					
					//Circumference To Total Longitudinal Degrees
					var latitudeCircumference = Math.Cos(lat)*40075;
					
					// Distance(m) / 1000 * (360 / latitudeCircumference)
					longitudeRadius = radiusInMeters / 1000 * (360/latitudeCircumference);
						// Both radii are turned into radians to match lat and lng. The longitude
						// radius grows toward the poles: 100 m is about 0.000898 degrees of
						// longitude at latitude 0, and about 0.0018 at latitude 60, where the
						// cosine is 0.5.
						longitudeRadius *= 0.017453292519943295;
					latitudeRadius *= 0.017453292519943295;
					
					
					
					// Scaling by √2/2 puts each corner on a diagonal at one radius from the centre
					// in normalised units, so the box is inscribed in the ellipse the two radii
					// define.
					var deltaLatitude = latitudeRadius * (Math.Sqrt(2) / 2);
					var deltaLongitude = longitudeRadius * (Math.Sqrt(2) / 2);
					
					
					
					// Corners in order north-east, north-west, south-west, south-east, so they run
					// around the box.
					var point1_lat = lat + deltaLatitude;
					var point1_long = lng + deltaLongitude;
					
					var point2_lat = lat + deltaLatitude;
					var point2_long = lng - deltaLongitude;
					
					var point3_lat = lat - deltaLatitude;
					var point3_long = lng - deltaLongitude;
					
					var point4_lat = lat - deltaLatitude;
					var point4_long = lng + deltaLongitude;
					
					
					// Converts back to degrees; each Point then gets latitude first and longitude
					// second.
					point1_lat *= 57.29577951308232;
					point2_lat *= 57.29577951308232;
					point3_lat *= 57.29577951308232;
					point4_lat *= 57.29577951308232;
					
					point1_long *= 57.29577951308232;
					point2_long *= 57.29577951308232;
					point3_long *= 57.29577951308232;
					point4_long *= 57.29577951308232;
					
					points.Add (new Point(point1_lat,point1_long));
					points.Add (new Point(point2_lat,point2_long));
					points.Add (new Point(point3_lat,point3_long));
					points.Add (new Point(point4_lat,point4_long));
					
					}
				}
				
				return points;
			}
		}
		
		/// <summary>
		/// Looks the name up in sqlite_master through a bound parameter, and any returned row means
		/// the table exists. It closes the given connection on both paths, so callers should pass
		/// one they no longer need, like the fresh connection sqlConn returns.
		/// </summary>
		public static bool TableExists(string tableName, SqliteConnection connection)
		{
		    using (SqliteCommand cmd = new SqliteCommand())
		    {
		        cmd.CommandType = CommandType.Text;
		        cmd.Connection = connection;
		        cmd.CommandText = "SELECT * FROM sqlite_master WHERE type = 'table' AND name = @name";
		        cmd.Parameters.AddWithValue("@name", tableName);
		
		        using (SqliteDataReader reader = cmd.ExecuteReader())
		        {
		            if (reader.Read())
		            {
		                connection.Close();
		                return true;
		            }
		            else
		            {
		                connection.Close();
		                return false;
		            }
		        }
		    }
		}
		
		/// <summary>
		/// Each read creates DortaNo.db in the personal folder if it is absent and returns a new,
		/// already open connection, which its user must close; TableExists does so.
		/// </summary>
		public static Mono.Data.Sqlite.SqliteConnection sqlConn
	    {
	    	
	    	get{
			    var personalFolder = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
				var dbPath = System.IO.Path.Combine (personalFolder, "DortaNo.db");
				var dbExists = System.IO.File.Exists(dbPath);
				
				if (!dbExists){ 
					Mono.Data.Sqlite.SqliteConnection.CreateFile(dbPath); 
				}
				
				var sq_con = new Mono.Data.Sqlite.SqliteConnection ("Data Source=" + dbPath);
				sq_con.Open ();
				return sq_con;
				}
	    	
	    }
	    
		/// <summary>
		/// Points at the same DortaNo.db file as sqlConn, so tables made through either accessor
		/// are visible to both. The connection is opened on the first read and every later read
		/// shares it.
		/// </summary>
		public static SQLiteConnection conn {
			get {
				if (prConn == null) {
				var folder = System.Environment.GetFolderPath (System.Environment.SpecialFolder.Personal);
				var dataFile = System.IO.Path.Combine (folder, "DortaNo.db");
				prConn = new SQLite.SQLiteConnection (dataFile);
				}
				return prConn;
			}
		}
		
		/// <summary>
		/// Backing field for conn; null until the first read, then reused and never reset here.
		/// </summary>
		static SQLiteConnection prConn;
		
		public static MobileSettings SitecoreSettings{
			get{ return MobileSettings.CurrentSettings;}
		}
		
		
		/// <summary>
		/// Rebuilt on every read, and empty when the UserDeal table is missing. Otherwise, for each
		/// UserDeal row with id above 0, it looks up that SitecoreItemID among the local store's
		/// deals. It keeps only matches, so saved deals from another store are dropped.
		/// </summary>
		public static List<MobileDeal> SavedDeals{
			get{
				
				var savedDeals = new List<MobileDeal>();
				
				
				
				if (Global.TableExists("UserDeal",Global.sqlConn)){
				
				var userDeals = Global.conn.Table<UserDeal>().Where(v => v.id > 0);
				
								if (userDeals.Count()>0){
									foreach (UserDeal d in userDeals){
								
										int localStoreID;
										
										if (Global.CurrentUser != null)
										{
											
											// The store comes from CurrentUser, or from ThisUser
											// when none is set; that fallback can itself query the
											// database or the web service.
											localStoreID = Global.CurrentUser.LocalStoreID;
											
										}
										else
										{
											localStoreID = Global.ThisUser.LocalStoreID;
										}
										
										
											// The store's deal list is fetched again for every
											// row, inside the loop.
											var deals = MobileDeal.MobileDealsByStore(localStoreID.ToString());
											
											var storeDeal = deals.Where(a => a.SitecoreID == d.SitecoreItemID).FirstOrDefault();
											
											
											
											
											if (storeDeal != null){
												savedDeals.Add (storeDeal);
											}
											
											
				
				
									}
								}
				}
				
				
				return savedDeals;
			}
		}
		
		
		public static bool IsValidEmail(string strIn) {
			
			return System.Text.RegularExpressions.Regex.IsMatch (strIn,@"^([\w-\.]+)@((\[[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.)|(([\w-]+\.)+))([a-zA-Z]{2,4}|[0-9]{1,3})(\]?)$");
			
		}
		
		
		/// <summary>
		/// Replaces MobileDeal.prMobileDealsByStore with the base deals of the user's local store.
		/// ThisUser calls it on every path except the Guid.Empty and new-user ones.
		/// </summary>
		public static void LoadDeals(MobileUser user){
			
			List<MobileDeal> deals = MobileDeal.BaseMobileDealsByStore(user.LocalStoreID.ToString());
			
			MobileDeal.prMobileDealsByStore = deals;
			
		}
		
		//it will return a user even if they have not logged in
		public static MobileUser ThisUser {
			
			// Every path assigns CurrentUser. Only a successful web fetch fills prThisUser;
			// local-only users, failed fetches and new users are not cached, so each later read
			// queries the table again.
			get{				
				
			if (prThisUser == null){
				
					MobileUser currentUser = new MobileUser();
					
					var client = new RestClient(WebServiceRoot+"/MobileWebServices/TBAuth.asmx/GetUserByUserId");
			
					
					try{
						
						
					// Uses the first local row with id above 0. An SQLiteException from these
					// queries is handled by the catch below.
					var users = Global.conn.Table<MobileUser>().Where (v => v.id > 0);	
						
						if (users.Count() > 0){
					
						var localUser = users.FirstOrDefault();
						
						var id = localUser.UserProfileID.ToString();
						
						
						// When the stored profile id equals Guid.Empty, the local row is returned
						// as stored, with no web call and no LoadDeals.
						if (id == Guid.Empty.ToString())
						{
							
							System.Console.WriteLine("got member from , not TB");
							CurrentUser = localUser;
							
							return localUser;
						}
						else
						{
							
							// POSTs the profile id as a parameter, with the request format set to
							// XML, and deserialises the reply as a MobileUser.
							var request = new RestRequest(Method.POST);
						
							request.AddParameter("UserProfileID", id);
							
							
						
							request.RequestFormat = DataFormat.Xml;
							
							var response = client.Execute<MobileUser>(request);
							
							if (response != null && response.Data != null){
							
							
							Console.WriteLine(response.Content);
							
							var tbUser = response.Data;
							
							// The fetched profile keeps the device's login flags, and keeps
							// ShowedPushPrompt if either side set it. It is forced to id 1 and
							// member status before conn.Update writes it to the row with that id.
							tbUser.IsLoggedIn = localUser.IsLoggedIn;
							
							tbUser.IsLoggedIntoApp = localUser.IsLoggedIntoApp;
							tbUser.ShowedPushPrompt = tbUser.ShowedPushPrompt || localUser.ShowedPushPrompt;
							
							tbUser.id = 1;
							tbUser.IsTomatoBankMember = true;
							
							
							
							conn.Update(tbUser);	
							
							
							// These TomatoBankID changes come after conn.Update, so they shape the
							// cached and returned user only.
							if (string.IsNullOrEmpty(tbUser.TomatoBankID))
							{
								tbUser.TomatoBankID = tbUser.MobileNumber;
							}
							
							//there is some weird thing going on with multiple tomatobankIDs associated with the same MobileNumber
							//but this is a fix for it
							if (tbUser.TomatoBankID.Contains(",")){
								
								// Only the first entry is kept; for example, "111,222" becomes
								// "111".
								var TBIDS = tbUser.TomatoBankID.Split(',');
								tbUser.TomatoBankID = TBIDS[0];
								
							}
							
							
							
							prThisUser = tbUser;
							
							Console.WriteLine("got tb user");
					
							CurrentUser = tbUser;
							
							LoadDeals(CurrentUser);
							return tbUser;	
						
						}
						
						else{
							
							
							Console.WriteLine("got a guid but web service call failed");
							
							// On a missing reply, the local row is returned marked logged out and
							// not a member; these flags change only in memory, not in the table.
							localUser.IsLoggedIn = false;
							
							localUser.IsTomatoBankMember = false;
							
							
							CurrentUser = localUser;
							
							LoadDeals(CurrentUser);
							return localUser;	
							
						
						}
							
							}	
						}	
						
					//local user not created
					conn.CreateTable<MobileUser>();
					
					//NO USER EXISTS ON PHONE YET
					
					var newUser = new MobileUser {
						IsFirstTimeUser = true,
						DateCreated = System.DateTime.Now,
						IsLoggedIn = false,
						ReceivePushes = RegisteredForPush
					};
					
					// Reached when no row has id above 0: a first-time user, taking ReceivePushes
					// from RegisteredForPush, is inserted and returned.
					conn.Insert(newUser);
					
					Console.WriteLine("no user, creating table");
					
					CurrentUser = newUser;
					
					return newUser;
					
					
					}
					catch (SQLiteException sqle){
						// Same first-user path as above, taken when a query fails with an SQLite
						// error.
						Console.WriteLine (sqle.Message);
						
						//NO USER EXISTS ON PHONE YET
							conn.CreateTable<MobileUser>();
						Console.WriteLine("no user, creating table");
						
						var newUser = new MobileUser {
						IsFirstTimeUser = true,
						DateCreated = System.DateTime.Now,
						IsLoggedIn = false,
						ReceivePushes = RegisteredForPush
						};
						
						conn.Insert(newUser);
						CurrentUser = newUser;
						return newUser;
					}
					
					
				}	else {
					
					// Cached path: reassigns CurrentUser and reloads the store's deals on every
					// read.
					CurrentUser = prThisUser;
					
					LoadDeals(CurrentUser);
					
					return prThisUser;
				}
				
			}
			
	}
	
		
	}
	
	
}
