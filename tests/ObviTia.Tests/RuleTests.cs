// The rules the jobs rest on: expiry bands, Global.ThisUser's branches, form rules, empty fields.
using System.Text.RegularExpressions;
using Xunit;
using static ObviTia.Tests.Device;

namespace ObviTia.Tests;

/// <summary>
/// Each test starts its own Service and Phones and drives the app with text steps. Screens returns
/// one dump per "screen" step, in step order, and every assertion searches that dump text.
/// </summary>
public class RuleTests
{
    // The lines of the list row that shows `text`.
    static string Row(string screen, string text) => Regex.Split(screen, @"\n\s*row \d+\n").Single(r => r.Contains(text));

    /// <summary>
    /// The four hour counts sit just either side of one day and two days, so each assertion checks
    /// a band edge. 23.9 falls under a day and gets TODAY, red and the countdown. 24.1 and 47.9
    /// both get 1 DAY. 48.1 gets 2 DAYS with the grey and generic badges.
    /// </summary>
    [Fact]
    public void ExpiryWordingAndBadgesAround24HoursAndTwoDays()
    {
        // A single store is enough, since only the deals' expiry is being checked.
        var data = new ServiceData();
        data.Store("4", "DortaNo Broadway", "100 Broadway", "", "San Antonio", "TX", "Texas", 29.42, -98.49, "210-555-0104", "");
        double[] hours = { 23.9, 24.1, 47.9, 48.1 };
        foreach (var h in hours) data.Deal("Deal " + h, h);
        // A negative hour count gives a deal that has already expired. It is asserted only in the
        // saved list, where it reads EXPIRED.
        data.Deal("Deal gone", -1);
        // Action deals get the same four hour counts, so phone i's home screen is expected to show
        // the wording and image for hours[i].
        for (int i = 0; i < 4; i++) data.Deal("Action " + hours[i], hours[i], (i + 1).ToString(), action: true);
        using var service = new Service(data);
        // The four arrays run in parallel with hours: home and list wording, list badge colour,
        // saved-list badge and home image.
        string[] words = { "TODAY", "1 DAY", "1 DAY", "2 DAYS" }, list = { "red", "yellow", "yellow", "grey" },
            saved = { "today", "tomorrow", "tomorrow", "generic" }, home = { "oneday", "twodays", "twodays", "sevendays" };
        // One phone per home screen, since each AppOnlyAt setup starts a fresh phone.
        Phone[] phones = { new(), new(), new(), new() };
        try
        {
            phones[0].SavedDeal(5);
            // Gives s[0] the home screen and s[1] the deal list. It then saves the first four list
            // rows and confirms, so s[2] is the saved list.
            var s = Screens(phones[0].Run(service, Steps.AppOnly.Then("screen", "click imgActionsForWeekTitle", "wait 300", "screen")
                .Then(Enumerable.Range(0, 4).Select(i => $"row listStoreDeals {i} deal_image_save").ToArray()).Then("click save_item_button", "screen")));
            // homes[0] comes from phone 0. Phones 1 to 3 start at AppOnlyAt (0,1), (1,0) and
            // (1,1), and only their first screen is kept.
            var homes = new[] { s[0] }.Concat(new[] { (0, 1), (1, 0), (1, 1) }.Select((p, i) => Screens(phones[i + 1].Run(service, Steps.AppOnlyAt(p.Item1, p.Item2).Then("screen")))[0])).ToList();
            for (int i = 0; i < 4; i++)
            {
                Assert.Contains($"#txtHomeExpiryText \"{words[i]}\"", homes[i]);
                Assert.Contains("#imgHomeFoodDays image=" + home[i], homes[i]);
                // The countdown text appears only in the under-24-hour case, i == 0, both here and
                // in the list row below.
                Assert.Equal(i == 0, homes[i].Contains("#txtHomeExpiryTextCountdown"));
                // Row matches the quoted title, so "Deal 24.1" cannot also match a longer title.
                // Single throws if no row, or more than one, holds it.
                var row = Row(s[1], $"\"Deal {hours[i]}\"");
                Assert.Contains($"#deal_expiry_header_text \"{words[i]}\"", row);
                Assert.Contains("image=bg_home_deal_expiration_" + list[i], row);
                Assert.Equal(i == 0, row.Contains("#deal_expiration_countdown_text"));
                row = Row(s[2], $"\"Deal {hours[i]}\"");
                Assert.Contains($"#savedDealRowexpirationTextView \"{words[i]}\"", row);
                Assert.Contains("image=deal_expiring_" + saved[i], row);
            }
            // The expired deal reads EXPIRED but keeps the same badge as the under-a-day case.
            var gone = Row(s[2], "\"Deal gone\"");
            Assert.Contains("#savedDealRowexpirationTextView \"EXPIRED\"", gone);
            Assert.Contains("image=deal_expiring_today", gone);
        }
        finally { foreach (var p in phones) p.Dispose(); }
    }

    /// <summary>
    /// Three phones cover three start states: a database with no user table, a stored user with no
    /// profile id, and a member the service fails to look up.
    /// </summary>
    [Fact]
    public void ThisUserWithNoTableALocalOnlyUserOrAFailingServiceCall()
    {
        using var service = new Service(new ServiceData().WithDeals());
        using Phone noTable = new(), localOnly = new(), failing = new();
        // Only the UserDeal table is made, with no MobileUser table, so the app opens the
        // first-run InitialScreen and the saved user is marked first-time.
        using (var db = noTable.Db()) db.CreateTable<UserDeal>();
        Assert.Contains("activity InitialScreen", noTable.Run(service, "screen"));
        Assert.True(noTable.User().IsFirstTimeUser);

        // A user with no profile id lives only on the phone: taken as stored, the service is not asked.
        Store(localOnly, new MobileUser { Points = 77, LocalStoreID = 3, IsTomatoBankMember = true, IsLoggedIntoApp = true, ShowedPushPrompt = true });
        // Points 77 and store 3's "Austin Deals" come straight from the stored row.
        var home = localOnly.Run(service, "screen");
        Assert.Contains("#txtTomatoBankPointValue \"77\"", home);
        Assert.Contains("\"Austin Deals\"", home);

        // A member the service can't answer for is shown as a non-member; the stored row keeps its flags.
        Store(failing, new MobileUser { UserProfileID = ServiceData.MemberId, Points = 77, LocalStoreID = 1, IsTomatoBankMember = true, IsLoggedIntoApp = true, ShowedPushPrompt = true });
        // The home shows the non-member image even though the stored row says member. Store 1
        // still gives "Tulsa Deals".
        home = failing.Run(service, "screen");
        Assert.Contains("#imgTomatoBankMemberStatus image=tbnotmember", home);
        Assert.Contains("\"Tulsa Deals\"", home);
        // The flag read back from the database is still true, so the failed lookup only changed
        // what is shown.
        Assert.True(failing.User().IsTomatoBankMember);
    }

    /// <summary>
    /// Creates the MobileUser table and inserts one row. The using block disposes the connection
    /// before the app runs.
    /// </summary>
    static void Store(Phone phone, MobileUser user)
    {
        using var db = phone.Db();
        db.CreateTable<MobileUser>();
        db.Insert(user);
    }

    /// <summary>
    /// Each "screen" follows a submit, and "dialog OK" closes the message before the next fields
    /// are typed.
    /// </summary>
    [Fact]
    public void SignUpAndProfileFormRules()
    {
        using var service = new Service(new ServiceData().WithDeals().Member());
        using Phone phone = new(), fragment = new(), member = new();
        var o = phone.Run(service, "click btnInitialScreen_No", "click signupQuestion_yes", "click btnSaveAndContinue", "click buttonNextTBSU", "screen", "dialog OK",
            "type editText1 Sam", "type editText2 Lee", "type EditText03 sam@test.example", "type EditText01 secret1", "type EditText02 secret2", "click buttonNextTBSU", "screen", "dialog OK",
            "type EditText01 abc", "type EditText02 abc", "click buttonNextTBSU", "screen", "dialog OK",
            "type EditText01 secret1", "type EditText02 secret1", "click buttonNextTBSU", "click buttonDone", "screen", "type editTextTBID 12345", "click buttonDone", "screen");
        var s = Screens(o);
        // An empty submit marks the first name, last name and email as required, and also reports
        // the short password.
        foreach (var id in new[] { "editText1", "editText2", "EditText03" }) Assert.Contains($"#{id} \"required\"", s[0]);
        Assert.Contains("\"Please make sure you enter at least 6 characters\"", s[0]);
        Assert.Contains("\"Please make sure your passwords match\"", s[1]);
        // "abc"/"abc" match, so only the length message remains.
        Assert.Contains("\"Please make sure you enter at least 6 characters\"", s[2]);
        Assert.DoesNotContain("passwords match", s[2]);
        // Done with an empty member number shows the 10-digit error. Five digits show it again and
        // leave the app on SignupScreenSecond.
        Assert.Contains("#editTextTBID \"10 digit number required\"", s[3]);
        Assert.Contains("activity SignupScreenSecond", s[4]);
        Assert.Contains("#editTextTBID \"10 digit number required\"", s[4]);

        // The same form is reached from the home status image. A mismatch is reported, then 12345
        // is rejected as a member number.
        s = Screens(fragment.Run(service, Steps.AppOnly.Then("click imgTomatoBankMemberStatus", "type editText1 Sam", "type editText2 Lee", "type EditText03 sam@test.example",
            "type EditText01 secret1", "type EditText02 secret2", "click buttonNextTBSU", "screen", "dialog OK", "type EditText02 secret1", "click buttonNextTBSU",
            "type TextSignupTBSUTBID 12345", "click ImageButtonTBSUDone", "screen")));
        Assert.Contains("\"Please make sure your passwords match\"", s[0]);
        Assert.Contains("#TextSignupTBSUTBID \"10 digit number required\"", s[1]);

        // "type etCPFirstName" with no text clears the first name. A five-digit id and a lone
        // second password give three errors at once in s[0].
        s = Screens(member.Run(service, Steps.Member.Then("click drawerButton", "row left_drawer 5 NavItemLinearLayout", "click profile_button", "type etCPFirstName",
            "type etCPTBSUID 12345", "type etCPTBSUPassword2 tomato456", "click btnCPSave", "screen", "dialog OK", "type etCPFirstName Jane", "type etCPTBSUID 9185550142",
            "type etCPTBSUPassword1 abc", "type etCPTBSUPassword2 abc", "click btnCPSave", "wait 300", "screen")));
        Assert.Contains("#etCPFirstName \"required\"", s[0]);
        Assert.Contains("#etCPTBSUID \"10 digit number required\"", s[0]);
        Assert.Contains("\"Please make sure your passwords match\"", s[0]);
        // With a valid name and id, matching three-character passwords still fail the length rule.
        Assert.Contains("\"Please make sure you enter at least 6 characters\"", s[1]);
        // The service still holds the original password, so neither failing save reached it.
        Assert.Equal("tomato123", (string)service.Member().Element("Password"));
    }

    [Fact]
    public void LogInAndForgotPasswordWithAnEmptyField()
    {
        // Accounts with an empty password or number, which the service would let in.
        using var service = new Service(new ServiceData().WithDeals().Account("blank@test.example", "", "").Account("", "", "pw1234"));
        using Phone phone = new(), inApp = new();
        // s[0] is a known email with an empty password. s[1] is an empty username with a password,
        // which stays on LoginActivity. s[2] submits forgot-password with nothing typed.
        var s = Screens(phone.Run(service, "click btnInitialScreen_Yes", "type txtSIUsername blank@test.example", "click btnSITBLogin", "wait 300", "screen",
            "type txtSIUsername", "type txtSIPassword pw1234", "click btnSITBLogin", "wait 300", "screen", "click txtTBFLogin_ForgotPassword", "click imgFPSubmitLogin", "screen"));
        Assert.Contains("#txtLoginErrors \"invalid credentials\"", s[0]);
        Assert.Contains("activity LoginActivity", s[1]);
        Assert.Contains("#txtFPErrors \"required\"", s[2]);

        // The same checks run through the in-app log-in from the drawer.
        s = Screens(inApp.Run(service, Steps.AppOnly.Then("click drawerButton", "row left_drawer 0 NavTBLogin", "type TextTomatoMemberNumberSignUpInput blank@test.example",
            "key TextPasswordSignUpInput enter", "wait 300", "screen", "type TextTomatoMemberNumberSignUpInput", "type TextPasswordSignUpInput pw1234",
            "key TextPasswordSignUpInput enter", "wait 300", "screen", "click TextViewForgotPasswordSIBottom", "click imgFPSubmitLogin", "screen")));
        Assert.Contains("#TextViewErrorMessageLogin \"invalid credentials\"", s[0]);
        Assert.Contains("#TextViewErrorMessageLogin \"invalid credentials\"", s[1]);
        // No points value shows, so the empty-username attempt did not log in.
        Assert.DoesNotContain("#txtTomatoBankPointValue", s[1]);
        Assert.Contains("#txtFPErrors \"required\"", s[2]);
    }
}

// Global's rules with no screen of their own, run in this process against the service.
public class GlobalTests : IClassFixture<GlobalTests.StoresService>
{
    /// <summary>
    /// One Service serves the whole class. The environment variable points the code at its root
    /// before any test runs, and disposing stops it afterwards.
    /// </summary>
    public sealed class StoresService : IDisposable
    {
        readonly Service service = new(new ServiceData());
        public StoresService() => Environment.SetEnvironmentVariable("DORTANO_SERVICE_ROOT", service.Root);
        public void Dispose() => service.Dispose();
    }

    /// <summary>
    /// The fixture argument is unused. Taking it makes xUnit build the fixture.
    /// </summary>
    public GlobalTests(StoresService _) { }

    /// <summary>
    /// Global.CurrentUser is static, so each case sets it first. A null user and unknown store 9
    /// give no points; store 1 gives four.
    /// </summary>
    [Fact]
    public void PolygonPointsAreFourCornersAroundTheHomeStore()
    {
        Global.CurrentUser = null;
        Assert.Empty(Global.PolygonPoints);
        Global.CurrentUser = new MobileUser { LocalStoreID = 9 };
        Assert.Empty(Global.PolygonPoints);
        Global.CurrentUser = new MobileUser { LocalStoreID = 1 };
        var p = Global.PolygonPoints;
        Assert.Equal(4, p.Count);
        // North-east, north-west, south-west, south-east: 100 m along each diagonal.
        int[] north = { 1, 1, -1, -1 }, east = { 1, -1, -1, 1 };
        for (int i = 0; i < 4; i++)
        {
            // A diagonal of 100 m is about 70.7 m north and 70.7 m east. 70.7 / 111,320 m per
            // degree gives 0.000635 of latitude. Dividing by cos 36.144° ≈ 0.8075 gives 0.000787
            // of longitude.
            Assert.Equal(36.144 + north[i] * 0.000635, p[i].X, 1e-5);
            Assert.Equal(-95.970 + east[i] * 0.000787, p[i].Y, 1e-5);
        }
    }

    /// <summary>
    /// With no user, the menu offers sign-up and generic "Store Deals". A logged-in member at store
    /// 3 gets points and "Austin Deals". Logging out brings the sign-up row back but keeps the
    /// store name.
    /// </summary>
    [Fact]
    public void MenuForMembersAndOthers()
    {
        string Texts() => string.Join("|", MenuItem.All(null).Select(m => m.MenuText));
        const string rest = "|Saved Deals|DortaNo Stores|Settings";
        Global.CurrentUser = null;
        Assert.Equal("Home|Sign up for Tomato Bank|Store Deals" + rest, Texts());
        Global.CurrentUser = new MobileUser { LocalStoreID = 3, IsTomatoBankMember = true, IsLoggedIntoApp = true };
        Assert.Equal("Home|Tomato Bank Points|Austin Deals" + rest, Texts());
        Global.CurrentUser.IsLoggedIntoApp = false;
        Assert.Equal("Home|Sign up for Tomato Bank|Austin Deals" + rest, Texts());
    }
}
