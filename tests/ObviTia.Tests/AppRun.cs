// The harness: each test writes the web service's data, starts stubs/DortaNoService on a free
// loopback port, and runs the app on the device (stubs/Device) with typed commands.
using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using SQLite;

namespace ObviTia.Tests;

// The service's data (schema at the top of stubs/DortaNoService/Program.cs); dates relative to now.
public class ServiceData
{
    public static readonly Guid MemberId = Guid.Parse("3f2504e0-4f89-41d3-9a0c-0305e82c3301");
    public Dictionary<string, object> Settings = new() {
        ["ShowPromo"] = true, ["PromoDealContent"] = "Join today and get a FREE drink!", ["TBSignupBonusPoints"] = 500,
        ["MobileFAQPageUrl"] = "http://faq.test/tomato-bank", ["AndroidDownloadLink"] = "http://app.test/android" };
    public List<object> Stores = new(), Deals = new(), Users = new();

    // Oklahoma (state 0): 1 Tulsa, 2 Oklahoma City; Texas (state 1): 3 Austin.
    public ServiceData()
    {
        Store("1", "DortaNo Cherry Street", "1500 E 15th St", "Suite 100", "Tulsa", "OK", "Oklahoma", 36.144, -95.970, "918-555-0101", "Mon-Sat 6am-11pm<br>Sun 7am-9pm");
        Store("2", "DortaNo Classen Curve", "5800 N Classen Blvd", "", "Oklahoma City", "OK", "Oklahoma", 35.528, -97.530, "405-555-0102", "Open 24 hours<br/>Pharmacy 9am-7pm");
        Store("3", "DortaNo Congress Ave", "1200 S Congress Ave", "", "Austin", "TX", "Texas", 30.250, -97.749, "512.555.0103", "");
    }

    public void Store(string no, string name, string address, string address2, string city, string state, string stateLong, double lat, double lon, string phone, string hours) =>
        Stores.Add(new { StoreNumber = no, DisplayName = name, Address = address, Address2 = address2, City = city, StateShort = state, StateLong = stateLong,
            Zip = "7" + no + "000", Phone = phone, MapLink = $"http://maps.test/?q={lat},{lon}", StoreHours = hours, Latitude = lat, Longitude = lon });

    public static string Id(int n) => $"{{00000000-0000-0000-0000-{n:D12}}}";

    // A deal (or action) ending `hours` from now, in the stores listed ("1,2"); its id is Id(n) for the n-th deal added.
    public ServiceData Deal(string title, double hours, string stores = "1", string shortTitle = "", string code = "", bool promo = false, bool action = false, int points = 0)
    {
        Deals.Add(new { SitecoreID = Id(Deals.Count + 1), IsAction = action, Title = title, ShortTitle = shortTitle, Subtitle = title + " subtitle",
            Content = title + " content", DealImageURL = "/img/" + Deals.Count + ".jpg", DealThumbURL = "/img/t" + Deals.Count + ".jpg",
            DealStartDate = Date(-24), Expiration = Date(hours), IsPromoDeal = promo, TomataBankPointValue = points, RegisterCode = code, Stores = stores.Split(',') });
        return this;
    }

    // The deals most jobs use, at Tulsa (1) unless listed: the week's action, three deals (one expired) and the promo.
    public ServiceData WithDeals() => Deal("Buy a Dozen Eggs", 72.5, "1,2", action: true, points: 100)
        .Deal("2 Breakfast Tacos", 10, code: "4417").Deal("Any Large Coffee", 100, "1,3", shortTitle: "$1 Coffee")
        .Deal("Half-Price Kolaches", -30).Deal("FREE Fountain Drink", 1000, "1,2,3", promo: true);

    public ServiceData Member(int points = 1250, bool prompted = true, params object[] transactions)
    {
        Users.Add(new { UserProfileID = MemberId, UserID = 1001, FirstName = "Jane", LastName = "Doe", Email = "jane@test.example", Password = "tomato123",
            MobileNumber = "9185550142", TomatoBankID = "9185550142", Points = points, LocalStoreID = 1, ReceivePushes = true, ReceiveWelcomes = true,
            ShowedPushPrompt = prompted, DateCreated = Date(-2000), Transactions = transactions });
        return this;
    }

    // Another member, for log-in rules: any field may be empty.
    public ServiceData Account(string email, string mobile, string password)
    {
        Users.Add(new { UserProfileID = Guid.NewGuid(), Email = email, MobileNumber = mobile, Password = password, FirstName = "Other" });
        return this;
    }

    public static object Transaction(string date, string what, int points) => new { TransactionDate = date, PromoOrReasonDescription = what, EarnValue = points };

    public static string Date(double hours) => DateTime.Now.AddHours(hours).ToString("yyyy-MM-ddTHH:mm:ss");
}

static class Repo
{
    public static readonly string Root = Find(AppContext.BaseDirectory);
    // The configuration the tests were built in (…/bin/Debug/net10.0/): the others are built alike.
    static readonly string Config = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd('/')).Parent.Name;

    static string Find(string dir) => File.Exists(Path.Combine(dir, "ObviTia.slnx")) ? dir : Find(Path.GetDirectoryName(dir.TrimEnd('/')));

    public static string Dll(string project) => Path.Combine(Root, "stubs", project, "bin", Config, "net10.0", project + ".dll");

    public static Process Start(string dll, string args, Dictionary<string, string> env = null)
    {
        var info = new ProcessStartInfo("dotnet", $"\"{dll}\" {args}") { RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, UseShellExecute = false };
        foreach (var e in env ?? new()) info.Environment[e.Key] = e.Value;
        return Process.Start(info);
    }
}

// The web service replacement on 127.0.0.1 with the test's data; its console log is kept.
public sealed class Service : IDisposable
{
    static readonly HttpClient http = new();
    readonly Process process;
    readonly StringBuilder log = new();
    readonly string file = Path.GetTempFileName();
    public string Root { get; }

    public Service(ServiceData data)
    {
        File.WriteAllText(file, JsonSerializer.Serialize(data, new JsonSerializerOptions { IncludeFields = true }));
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Root = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        process = Repo.Start(Repo.Dll("DortaNoService"), $"--urls {Root} --data \"{file}\"");
        process.OutputDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
        process.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        for (var i = 0; ; i++)
            try { Get("Settings.asmx/GetMobileSettings"); break; }
            catch (Exception e) when (i < 100) { if (i == 99) throw new Exception(Log, e); Thread.Sleep(100); }
    }

    public string Log { get { lock (log) return log.ToString(); } }

    public XElement Get(string path) => XElement.Parse(http.GetStringAsync(Root + "/MobileWebServices/" + path).Result);

    public XElement Member() => Get("TBAuth.asmx/GetUserByUserId?UserProfileID=" + ServiceData.MemberId);

    public void Dispose()
    {
        process.Kill(true);
        process.WaitForExit();
        File.Delete(file);
    }
}

// One phone: the app's data folder, kept across runs (a run is the app started anew).
public sealed class Phone : IDisposable
{
    public readonly string Data = Directory.CreateTempSubdirectory("obvitia-").FullName;
    public string Errors { get; private set; }

    // Starts the app from its launcher activity, types the commands and returns what the device printed.
    public string Run(Service service, params string[] commands)
    {
        using var p = Repo.Start(Repo.Dll("Device"), "", new() { ["DEVICE_DATA"] = Data, ["DORTANO_SERVICE_ROOT"] = service.Root });
        var err = p.StandardError.ReadToEndAsync();
        var output = p.StandardOutput.ReadToEndAsync();
        p.StandardInput.Write(string.Join("\n", commands) + "\nquit\n");
        p.StandardInput.Close();
        if (!p.WaitForExit(120_000)) p.Kill(true);
        Errors = err.Result;
        // An exception the app threw is a failure of the run, whatever the test looks at.
        var thrown = output.Result.Split('\n').FirstOrDefault(l => Regex.IsMatch(l, @"^error: [\w.]+Exception\b"));
        Xunit.Assert.True(thrown == null, thrown);
        return output.Result;
    }

    public SQLiteConnection Db() => new(Path.Combine(Data, "DortaNo.db"));

    public MobileUser User() { using var db = Db(); return db.Table<MobileUser>().Single(); }

    // The n-th deal of the service's data, saved on the phone before a run (an expired deal can't be saved from the lists).
    public void SavedDeal(int n) { using var db = Db(); db.CreateTable<UserDeal>(); db.Insert(new UserDeal { SitecoreItemID = ServiceData.Id(n) }); }

    public void Dispose() => Directory.Delete(Data, true);
}

// What the device printed for each command ("> command" and its output).
public static class Device
{
    public static List<string> Outputs(string output, string command)
    {
        var found = new List<string>();
        string current = null;
        foreach (var line in output.Split('\n'))
            if (line.StartsWith("> ")) { if (current != null) found.Add(current); current = line.StartsWith("> " + command) ? "" : null; }
            else if (current != null) current += line + "\n";
        if (current != null) found.Add(current);
        return found;
    }

    public static List<string> Screens(string output) => Outputs(output, "screen");
    public static List<string> Notifications(string output) => Outputs(output, "notifications");
    public static List<string> Intents(string output) => Outputs(output, "intents").Last().Trim().Split('\n').ToList();
}

// Typed input that several jobs start with.
public static class Steps
{
    // First run as an app-only user at Tulsa, push prompt declined.
    public static readonly string[] AppOnly = { "click btnInitialScreen_No", "click signupQuestion_no", "click btnSaveAndContinue", "wait 500", "dialog Cancel" };

    // The same at the picker's state and store positions.
    public static string[] AppOnlyAt(int state, int store) =>
        new[] { "click btnInitialScreen_No", "click signupQuestion_no", $"select stateUmbrellaSpinner {state}", $"select storeUmbrellaSpinner {store}", "click btnSaveAndContinue", "wait 500", "dialog Cancel" };

    // First run as the member Jane, logging in through the member question.
    public static readonly string[] Member = { "click btnInitialScreen_Yes", "type txtSIUsername jane@test.example", "type txtSIPassword tomato123", "click btnSITBLogin", "wait 500" };

    public static string[] Then(this string[] first, params string[] more) => first.Concat(more).ToArray();
}
