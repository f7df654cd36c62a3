// Stand-in for the app's web service (the ASMX services under /MobileWebServices/ on the DortaNo
// site). Loopback only. Start:
//   dotnet run --project stubs/DortaNoService -- --urls http://127.0.0.1:5080 [--data PATH | PATH]
// Data file (JSON, default data.json beside the program; names are case-insensitive):
//   { "Settings": { "ShowPromo": bool, "PromoDealContent": "", "TBSignupBonusPoints": int,
//                   "MobileFAQPageUrl": "", "AndroidDownloadLink": "" },
//     "Stores":   [ { "StoreNumber": "1", "DisplayName", "Address", "Address2", "City", "StateShort",
//                     "StateLong", "Zip", "Phone", "MapLink", "StoreHours", "Latitude": 30.1,
//                     "Longitude": -97.7 } ],
//     "Deals":    [ { "SitecoreID": "{GUID}", "IsAction": bool, "Title", "ShortTitle", "Subtitle",
//                     "Content", "DealImageURL", "DealThumbURL", "DealStartDate": "2024-01-01T00:00:00",
//                     "Expiration": "...", "IsPromoDeal": bool, "TomataBankPointValue": int,
//                     "RegisterCode", "Stores": [ "1", "2" ] } ],
//     "Users":    [ { "UserProfileID": "GUID", "UserID": int, "FirstName", "LastName", "Email",
//                     "Password", "MobileNumber", "TomatoBankID", "Points": int, "LocalStoreID": int,
//                     "ReceivePushes": bool, "ReceiveWelcomes": bool, "ReceiveFreebies": bool,
//                     "ShowedPushPrompt": bool, "DeviceID", "DateCreated": "...",
//                     "Transactions": [ { "TransactionDate": "...", "PromoOrReasonDescription",
//                                         "EarnValue": int } ] } ] }
// Any field may be left out (empty, 0, false). Dates are local times, "yyyy-MM-ddTHH:mm:ss".
// Deals and actions ("IsAction": true, answered with the action template id) are one list;
// "Stores" holds the StoreNumbers an item is valid in. AddUser credits TBSignupBonusPoints.
// Answers are XML as the ASMX services wrote them: <TypeName> with one element per field,
// <ArrayOfTypeName> for lists, <boolean>, <guid>. Changes are kept in memory only.
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Linq;

string path = null;
var options = new List<string>(); // the options only: the framework would read a path as a switch
for (int i = 0; i < args.Length; i++)
{
    if (!args[i].StartsWith("--")) { path ??= args[i]; continue; }
    options.Add(args[i]);
    if (!args[i].Contains('=') && i + 1 < args.Length) options.Add(args[++i]);
}
var builder = WebApplication.CreateBuilder(options.ToArray());
builder.Logging.AddFilter("Microsoft.AspNetCore", LogLevel.Warning);
path = builder.Configuration["data"] ?? path ?? Path.Combine(AppContext.BaseDirectory, "data.json");
Console.WriteLine("data: " + Path.GetFullPath(path));
var data = JsonSerializer.Deserialize<Data>(File.ReadAllText(path),
    new JsonSerializerOptions { PropertyNameCaseInsensitive = true, IncludeFields = true, ReadCommentHandling = JsonCommentHandling.Skip, NumberHandling = JsonNumberHandling.AllowReadingFromString });
var pushes = new Dictionary<string, string>(); // registrationId -> storeNumber
const string DealTemplate = "{3B80F7B8-A6A0-478C-B68A-DB5BF43BD92D}", ActionTemplate = "{818A646A-55E0-478D-83AC-80353FDD8117}";

var app = builder.Build();
app.MapMethods("/MobileWebServices/{service}.asmx/{method}", new[] { "GET", "POST" }, async (HttpContext http, string service, string method) =>
{
    var form = http.Request.HasFormContentType ? await http.Request.ReadFormAsync() : null;
    string P(string n) { string v = form?[n].FirstOrDefault() ?? http.Request.Query[n].FirstOrDefault(); return v?.Trim(); }
    MobileUser ById(string id) => data.Users.FirstOrDefault(u => u.UserProfileID.ToString().Equals(id, StringComparison.OrdinalIgnoreCase));
    XElement answer;
    lock (data)
    {
        switch (service + "/" + method)
        {
            case "TBAuth/LogInUser":
                var name = P("username") ?? "";
                var user = data.Users.FirstOrDefault(u => (u.MobileNumber == name || string.Equals(u.Email, name, StringComparison.OrdinalIgnoreCase)) && u.Password == P("password"));
                answer = user == null ? new XElement("MobileUser", new XElement("IsLoggedIn", false)) : UserXml(user, true);
                break;
            case "TBAuth/GetUserByUserId":
                user = ById(P("UserProfileID"));
                if (user == null) return Results.StatusCode(500);
                answer = UserXml(user, false);
                break;
            case "TBAuth/SendPassword":
                user = data.Users.FirstOrDefault(u => string.Equals(u.Email, P("email"), StringComparison.OrdinalIgnoreCase));
                if (user != null) Console.WriteLine($"MAIL to {user.Email}: Subject: Your DortaNo password | Hi {user.FirstName}, your Tomato Bank password is {user.Password}");
                answer = new XElement("boolean", user != null);
                break;
            case "TBAuth/UpdateUser":
                user = ById(P("UserProfileID"));
                if (user != null) Apply(user, P);
                answer = new XElement("boolean", user != null);
                break;
            case "TBAuth/AddUser":
                user = new MobileUser { UserProfileID = Guid.NewGuid(), UserID = data.Users.Select(u => u.UserID).DefaultIfEmpty().Max() + 1, Points = data.Settings.TBSignupBonusPoints, DateCreated = DateTime.Now };
                user.Transactions.Add(new TBTransaction { TransactionDate = user.DateCreated, PromoOrReasonDescription = "Sign-up bonus", EarnValue = user.Points });
                Apply(user, P);
                data.Users.Add(user);
                answer = new XElement("guid", user.UserProfileID);
                break;
            case "TBAuth/GetTransactionsByProfileId":
                var id = P("profileId");
                user = data.Users.FirstOrDefault(u => u.UserID.ToString() == id) ?? ById(id);
                answer = new XElement("ArrayOfTBTransaction", (user?.Transactions ?? new()).Select(t => Xml("TBTransaction", t)));
                break;
            case "Deals/GetDealsByStore":
            case "Deals/GetActionsByStore":
                var actions = method == "GetActionsByStore";
                var type = actions ? "MobileAction" : "MobileDeal";
                answer = new XElement("ArrayOf" + type, data.Deals.Where(d => d.Stores.Contains(P("storeNumber")) && (d.IsAction || !actions)).Select(d =>
                {
                    var x = Xml(type, d, "IsAction", "Stores");
                    x.Add(new XElement("TemplateID", d.IsAction ? ActionTemplate : DealTemplate));
                    if (actions) x.Add(new XElement("Stores", data.Stores.Where(s => d.Stores.Contains(s.StoreNumber)).Select(s => Xml("MobileStore", s))));
                    return x;
                }));
                break;
            case "Stores/GetAllStores":
                answer = new XElement("ArrayOfMobileStore", data.Stores.Select(s => Xml("MobileStore", s)));
                break;
            case "Settings/GetMobileSettings":
                answer = Xml("MobileSettings", data.Settings);
                break;
            case "Push/AddAndroidRegistration":
                pushes[P("registrationId") ?? ""] = P("storeNumber");
                Console.WriteLine($"push: {P("registrationId")} registered for store {P("storeNumber")}");
                answer = new XElement("boolean", true);
                break;
            case "Push/RemoveAndroidRegistration":
                answer = new XElement("boolean", pushes.Remove(P("registrationId") ?? ""));
                Console.WriteLine($"push: {P("registrationId")} removed");
                break;
            default:
                return Results.NotFound();
        }
    }
    return Results.Text("<?xml version=\"1.0\" encoding=\"utf-8\"?>\n" + answer, "text/xml; charset=utf-8");
});
app.Run();

// An object as <name> with one child element per field (nulls left out).
static XElement Xml(string name, object o, params string[] skip) => new XElement(name,
    o.GetType().GetFields().Where(f => !skip.Contains(f.Name) && f.GetValue(o) != null).Select(f => new XElement(f.Name, f.GetValue(o))));

static XElement UserXml(MobileUser u, bool loggedIn)
{
    var x = Xml("MobileUser", u, "Transactions");
    x.Add(new XElement("IsLoggedIn", loggedIn));
    return x;
}

// The member fields that UpdateUser and AddUser take; a parameter not sent leaves its field as it is.
static void Apply(MobileUser u, Func<string, string> p)
{
    u.FirstName = p("firstName") ?? u.FirstName;
    u.LastName = p("lastName") ?? u.LastName;
    u.Email = p("email") ?? u.Email;
    u.Password = p("password") ?? u.Password;
    u.MobileNumber = p("mobilePhone") ?? u.MobileNumber;
    u.TomatoBankID = p("tomatoBankID") ?? u.TomatoBankID;
    u.DeviceID = p("deviceID") ?? u.DeviceID;
    if (int.TryParse(p("storeID"), out var store)) u.LocalStoreID = store;
    if (bool.TryParse(p("receiveFreebies"), out var b)) u.ReceiveFreebies = b;
    if (bool.TryParse(p("receivePushes"), out b)) u.ReceivePushes = b;
    if (bool.TryParse(p("showedPushPrompt"), out b)) u.ShowedPushPrompt = b;
    if (bool.TryParse(p("ReceiveWelcomes"), out b)) u.ReceiveWelcomes = b;
}

class Data { public MobileSettings Settings = new(); public List<MobileStore> Stores = new(); public List<MobileDeal> Deals = new(); public List<MobileUser> Users = new(); }
class MobileSettings { public bool ShowPromo; public string PromoDealContent; public int TBSignupBonusPoints; public string MobileFAQPageUrl, AndroidDownloadLink; }
class MobileStore { public string StoreNumber, DisplayName, Address, Address2, City, StateShort, StateLong, Zip, Phone, MapLink, StoreHours; public double Latitude, Longitude; }
class MobileDeal
{
    public string SitecoreID; public bool IsAction; public string Title, ShortTitle, Subtitle, Content, DealImageURL, DealThumbURL;
    public DateTime DealStartDate, Expiration; public bool IsPromoDeal; public int TomataBankPointValue; public string RegisterCode; public List<string> Stores = new();
}
class MobileUser
{
    public Guid UserProfileID; public int UserID; public string FirstName, LastName, Email, Password, MobileNumber, TomatoBankID;
    public int Points, LocalStoreID; public bool ReceivePushes, ReceiveWelcomes, ReceiveFreebies, ShowedPushPrompt; public string DeviceID;
    public DateTime DateCreated; public List<TBTransaction> Transactions = new();
}
class TBTransaction { public DateTime TransactionDate; public string PromoOrReasonDescription; public int EarnValue; }
