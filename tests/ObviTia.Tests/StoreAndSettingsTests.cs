// Jobs 15-23: stores, store details, points, the drawer, settings, change store, edit profile,
// the in-app log-in and push messages.
using Xunit;
using static ObviTia.Tests.Device;

namespace ObviTia.Tests;

/// <summary>
/// Each test drives a phone through the drawer and checks screen dumps, intents, the service log
/// and the stored records.
/// </summary>
public class StoreAndSettingsTests
{
    // Opens the drawer with the screen's menu button and taps a row.
    static string[] Menu(int row, string opener = "drawerButton") => new[] { "click " + opener, $"row left_drawer {row} NavItemLinearLayout", "wait 300" };

    /// <summary>
    /// IndexOf finds only the first occurrence. Every text must be present, and their first
    /// positions must rise; for example positions 5, 40, 90 pass, while 5, 90, 40 fail.
    /// </summary>
    static void InOrder(string screen, params string[] texts)
    {
        var at = texts.Select(t => screen.IndexOf(t)).ToList();
        Assert.DoesNotContain(-1, at);
        Assert.Equal(at.OrderBy(i => i), at);
    }

    /// <summary>
    /// From (35.5, -97.5), the distance view lists stores nearest first with no state headers. The
    /// state view groups stores under one header per state.
    /// </summary>
    [Fact]
    public void StoresNearestFirstThenByStateAndARowOpensTheStore()
    {
        using var service = new Service(new ServiceData());
        using var phone = new Phone();
        var s = Screens(phone.Run(service, Steps.AppOnly.Then("location 35.5 -97.5").Then(Menu(4)).Then("screen", "click btnStoreByState", "screen", "row listViewStores 2 btnSelectStore", "screen")));
        InOrder(s[0], "DortaNo Classen Curve", "DortaNo Cherry Street", "DortaNo Congress Ave");
        Assert.Contains("#storeRow_distance \"2.6 miles\"", s[0]);
        Assert.DoesNotContain("#storeRow_state", s[0]);
        InOrder(s[1], "#storeRow_state \"OKLAHOMA\"", "DortaNo Cherry Street", "DortaNo Classen Curve", "#storeRow_state \"TEXAS\"", "DortaNo Congress Ave");
        // Splitting on OKLAHOMA leaves exactly one piece after it, so that header appears once.
        Assert.Single(s[1].Split("OKLAHOMA").Skip(1));
        // Row 2 in the state view opens Congress Ave, the third store, so row indexes count stores
        // and not headers.
        Assert.Contains("#storename \"DortaNo Congress Ave\"", s[2]);
        Assert.Contains("#toolbar_title_text \"Austin\"", s[2]);
    }

    [Fact]
    public void StoreDetailsShowAddressHoursCallAndMap()
    {
        using var service = new Service(new ServiceData());
        using var phone = new Phone();
        // Row 0 in the state view is the Tulsa store. A call waits for the dialog's OK before it
        // is placed, and back returns from the map to the list.
        var o = phone.Run(service, Steps.AppOnly.Then(Menu(4)).Then("click btnStoreByState", "row listViewStores 0 btnSelectStore", "screen",
            "click phoneNumber", "screen", "dialog OK", "click storeMapLink", "intents", "back", "screen"));
        var s = Screens(o);
        Assert.Contains("#storeAddress \"1500 E 15th St Suite 100 Tulsa, OK 71000\"", s[0]);
        Assert.Contains("#storeHours \"Mon-Sat 6am-11pm\\nSun 7am-9pm\"", s[0]);
        Assert.Contains("dialog \"Calling Tulsa\" \"Would you like to call this store?\"", s[1]);
        var intents = Intents(o);
        // The tel intent carries the phone number without dashes. The map link carries the store's
        // latitude and longitude.
        Assert.Contains("tel:9185550101", intents[0]);
        Assert.Contains("http://maps.test/?q=36.144,-95.97", intents[1]);
        Assert.Contains("#storeRow_name \"DortaNo Cherry Street\"", s[2]);
    }

    [Fact]
    public void PointsShowBalanceAndHistory()
    {
        // The member has 1250 points and two transactions, given newest first.
        using var service = new Service(new ServiceData().Member(1250, true, ServiceData.Transaction("2025-03-08T10:15:00", "Double points weekend", 530),
            ServiceData.Transaction("2024-05-01T09:30:00", "Sign-up bonus", 500)));
        using var phone = new Phone();
        var points = Screens(phone.Run(service, Steps.Member.Then("click imgTomatoBankMemberStatus", "screen")))[0];
        // The balance gets a thousands separator, and each dated row shows only month and day.
        Assert.Contains("#totalTBPoints \"1,250\"", points);
        InOrder(points, "#column1 \"03/08\"", "#column2 \"Double points weekend\"", "#column3 \"530\"", "#column1 \"05/01\"", "#column2 \"Sign-up bonus\"", "#column3 \"500\"");
    }

    [Fact]
    public void DrawerRowsOpenTheirScreensAndOfferLogInToNonMembers()
    {
        using var service = new Service(new ServiceData().WithDeals().Member());
        using Phone member = new(), appOnly = new();
        // Each row is tapped from the screen the previous row opened, so the opener id changes
        // with each screen.
        var commands = Steps.Member.Then("click drawerButton", "screen");
        var openers = new[] { "drawerButton", "drawerButton", "mmiconred", "content_toggle", "menu", "menu" };
        for (int row = 0; row < 6; row++) commands = commands.Then(Menu(row, openers[row])).Then("screen");
        var s = Screens(member.Run(service, commands));
        // Checks the member's drawer top to bottom: name, points, store deals 3 and saved deals 0.
        InOrder(s[0], "#NavTBLogin \"Jane Doe\"", "#NavItemText \"Home\"", "#NavItemText \"Tomato Bank Points\"", "#NavPointsMenu \"1,250 Points\"",
            "#NavItemText \"Tulsa Deals\"", "#NavStoreDealCount \"3\"", "#NavItemText \"Saved Deals\"", "#NavSavedDealCount \"0\"", "#NavItemText \"DortaNo Stores\"", "#NavItemText \"Settings\"");
        string[] opened = { "#txtHomeRecipesTilesCountText", "#totalTBPoints", "#header_text \"Tulsa Deals\"", "#toolbar_title_text \"Saved Deals\"", "#listViewStores", "#action_bar_title \"Settings\"" };
        for (int row = 0; row < 6; row++) Assert.Contains(opened[row], s[row + 1]);

        // A non-member's drawer offers Log In and sign-up, and the Log In row opens the sign-in
        // screen.
        s = Screens(appOnly.Run(service, Steps.AppOnly.Then("click drawerButton", "screen", "row left_drawer 0 NavTBLogin", "screen")));
        Assert.Contains("#NavTBLogin \"Log In\"", s[0]);
        Assert.Contains("#NavItemText \"Sign up for Tomato Bank\"", s[0]);
        Assert.Contains("#TextViewSignupStartedIntroEarth \"Sign In\"", s[1]);
    }

    [Fact]
    public void SettingsTogglesSyncTheProfileOpenTheFaqAndLogOut()
    {
        using var service = new Service(new ServiceData().Member());
        using var phone = new Phone();
        // Push starts checked, and three taps leave it off, with a register and a removal logged
        // along the way. One tap turns store messages off.
        var o = phone.Run(service, Steps.Member.Then(Menu(5)).Then("screen", "click push_notifications_button", "wait 200", "click push_notifications_button", "wait 200",
            "click push_notifications_button", "wait 200", "click store_messages_button", "wait 200", "click faq_button", "intents", "click log_out_button", "wait 200", "screen"));
        var s = Screens(o);
        Assert.Contains("#preferred_store \"(Tulsa)\"", s[0]);
        Assert.Contains("#push_notifications_button checked", s[0]);
        Assert.Contains("#profile_title", s[0]);
        Assert.Contains("registered for store 1", service.Log);
        Assert.Contains("removed", service.Log);
        var member = service.Member();
        Assert.Equal("false", (string)member.Element("ReceivePushes"));
        Assert.Equal("false", (string)member.Element("ReceiveWelcomes"));
        Assert.EndsWith("data=http://faq.test/tomato-bank", Intents(o)[0]);
        Assert.Contains("#TextViewSignupStartedIntroEarth \"Sign In\"", s[1]);
        // Logging out clears IsLoggedIntoApp locally and keeps ReceiveWelcomes false.
        var user = phone.User();
        Assert.False(user.ReceiveWelcomes);
        Assert.False(user.IsLoggedIntoApp);
    }

    [Fact]
    public void ChangeStoreFromSettingsIsSavedLocallyAndAtTheService()
    {
        using var service = new Service(new ServiceData().WithDeals().Member());
        using Phone phone = new(), appOnly = new();
        // State index 1 holds the Austin store, id 3, whose deal count is 1.
        string[] change = { "click store_button", "screen", "select spinnerLCState 1", "click btnSaveLocation", "wait 500", "screen" };
        // The member's change is checked both in the phone's user row and in the service record.
        var s = Screens(phone.Run(service, Steps.Member.Then(Menu(5)).Then(change).Then(Menu(0, "menu_button")).Then("screen")));
        Assert.Contains("#text1 \"DortaNo Cherry Street\"", s[0]);
        Assert.Contains("#preferred_store \"(Austin)\"", s[1]);
        Assert.Contains("#txtHomeRecipesTilesCountText \"Austin Deals\"", s[2]);
        Assert.Contains("#txtHomeStoreDealCount \"1\"", s[2]);
        Assert.Equal(3, phone.User().LocalStoreID);
        Assert.Equal("3", (string)service.Member().Element("LocalStoreID"));

        // For an app-only user, only the local row is checked.
        s = Screens(appOnly.Run(service, Steps.AppOnly.Then(Menu(5)).Then(change).Then(Menu(0, "menu_button")).Then("screen")));
        Assert.Contains("#txtHomeStoreDealCount \"1\"", s[2]);
        Assert.Equal(3, appOnly.User().LocalStoreID);

        // The screen opens at the user's own store, second in its state, and saving it unchanged keeps it.
        using Phone second = new();
        // AppOnlyAt(0, 1) starts at the second store in the first state, id 2. The spinner opens
        // on index 1, and saving without a change keeps id 2.
        s = Screens(second.Run(service, Steps.AppOnlyAt(0, 1).Then(Menu(5)).Then("click store_button", "screen", "click btnSaveLocation", "wait 500")));
        Assert.Contains("#spinnerLCStore selected=1", s[0]);
        Assert.Equal(2, second.User().LocalStoreID);
    }

    [Fact]
    public void EditProfileIsSavedLocallyAndAtTheService()
    {
        using var service = new Service(new ServiceData().Member());
        using var phone = new Phone();
        // The form opens filled from the member. After saving, the settings screen shows again.
        var s = Screens(phone.Run(service, Steps.Member.Then(Menu(5)).Then("click profile_button", "screen", "type etCPFirstName Janet", "type etCPTBSUEmail janet@test.example",
            "type etCPTBSUPassword1 tomato456", "type etCPTBSUPassword2 tomato456", "click btnCPSave", "wait 500", "screen")));
        Assert.Contains("#etCPFirstName \"Jane\"", s[0]);
        Assert.Contains("#etCPTBSUID \"9185550142\"", s[0]);
        Assert.Contains("#push_notification_title", s[1]);
        var user = phone.User();
        Assert.Equal("Janet", user.FirstName);
        Assert.Equal("janet@test.example", user.Email);
        var member = service.Member();
        Assert.Equal("Janet", (string)member.Element("FirstName"));
        Assert.Equal("janet@test.example", (string)member.Element("Email"));
        Assert.Equal("tomato456", (string)member.Element("Password"));
        // The password is sent, not kept on the phone.
        Assert.DoesNotContain("tomato", File.ReadAllText(Path.Combine(phone.Data, "DortaNo.db")));

        // A member the service doesn't know: the save fails there, and the form stays open.
        using var unknown = new Phone();
        using (var db = unknown.Db())
        {
            db.CreateTable<MobileUser>();
            db.Insert(new MobileUser { FirstName = "Kim", LastName = "Park", Email = "kim@test.example", TomatoBankID = "9185550188", LocalStoreID = 1,
                IsTomatoBankMember = true, IsLoggedIntoApp = true, ShowedPushPrompt = true });
        }
        // The stored user has no UserProfileID, and Menu(5) runs straight away because the row
        // already counts as logged in.
        var form = Screens(unknown.Run(service, Menu(5).Then("click profile_button", "type etCPFirstName Kimberly", "type etCPTBSUPassword1 secret1",
            "type etCPTBSUPassword2 secret1", "click btnCPSave", "wait 500", "screen")))[0];
        Assert.Contains("#etCPFirstName \"Kimberly\"", form);
        // The typed name stays, and settings does not reappear.
        Assert.DoesNotContain("#push_notification_title", form);
    }

    [Fact]
    public void InAppLogInWithItsLinks()
    {
        using var service = new Service(new ServiceData().WithDeals().Member());
        using var phone = new Phone();
        // The forgot-password and sign-up links each open their screen, and back returns to
        // sign-in. A wrong password shows the error.
        var s = Screens(phone.Run(service, Steps.AppOnlyAt(1, 0).Then("click drawerButton", "row left_drawer 0 NavTBLogin", "click TextViewForgotPasswordSIBottom", "screen", "back",
            "click TextViewTBSignUpSIBottom", "screen", "back", "type TextTomatoMemberNumberSignUpInput 9185550142", "type TextPasswordSignUpInput wrong",
            "key TextPasswordSignUpInput enter", "screen", "type TextPasswordSignUpInput tomato123", "key TextPasswordSignUpInput enter", "wait 300", "screen")));
        Assert.Contains("#tvTitle \"Forgot Password\"", s[0]);
        Assert.Contains("#h1 \"Join Tomato Bank\"", s[1]);
        Assert.Contains("#TextViewErrorMessageLogin \"invalid credentials\"", s[2]);
        Assert.Contains("#txtTomatoBankPointValue \"1,250\"", s[3]);
        // The phone started at AppOnlyAt(1, 0), yet after log-in the home shows Tulsa, the
        // member's store.
        Assert.Contains("#txtHomeRecipesTilesCountText \"Tulsa Deals\"", s[3]);
        Assert.Contains("#txtHomeStoreDealCount \"3\"", s[3]);
        var user = phone.User();
        Assert.Equal(ServiceData.MemberId, user.UserProfileID);
        Assert.True(user.IsLoggedIntoApp);
    }

    [Fact]
    public void PushRegistersWithTheStorePostsMessagesAndUnregisters()
    {
        using var service = new Service(new ServiceData().WithDeals().Member(prompted: false));
        using Phone phone = new(), member = new();
        // SkipLast drops the last step of AppOnlyAt(0, 1), and "dialog OK" answers the push
        // question in its place.
        var o = phone.Run(service, Steps.AppOnlyAt(0, 1).SkipLast(1).ToArray().Then("dialog OK", "push Half-price tacos today", "notifications").Then(Menu(5))
            .Then("click push_notifications_button", "click push_notifications_button", "push Another deal", "notifications"));
        Assert.Contains("registered for store 2", service.Log);
        Assert.Contains("removed", service.Log);
        var notes = Notifications(o);
        Assert.Contains("\"New Deal Added!\" \"Half-price tacos today\"", notes[0]);
        // After the two settings taps, the second push is not shown.
        Assert.DoesNotContain("Another deal", notes[1]);

        // Each push opens its own deal, also once a saved deal has its reminder.
        string Push(int deal) => "push Deal " + deal + "|" + ServiceData.Id(deal).Trim('{', '}');
        string[] open = { "open-notification 0", "wait 300", "screen" };
        const string question = "Would you like to receive push notifications?";
        // Each push is opened through notification 0 and shows its own deal title.
        o = member.Run(service, Steps.Member.Then("screen", "dialog OK", Push(2)).Then(open).Then(Push(3)).Then(open));
        Assert.Contains(question, Screens(o)[0]);
        Assert.Contains("#txtDealTitle \"2 Breakfast Tacos\"", Screens(o)[1]);
        Assert.Contains("#txtDealTitle \"Any Large Coffee\"", Screens(o)[2]);

        // After a restart the question isn't asked again, the registration still takes pushes, and
        // turning pushes off removes it at the service.
        o = member.Run(service, new[] { "wait 300", "screen", Push(3), "click imgActionsForWeekTitle", "wait 300", "row listStoreDeals 1 deal_image_save", "notifications" }.Then(open));
        Assert.DoesNotContain(question, Screens(o)[0]);
        Assert.Contains("\"Deal 3\"", Notifications(o)[0]);
        Assert.Contains("Saved Deal Expiring", Notifications(o)[0]);
        Assert.Contains("#txtDealTitle \"Any Large Coffee\"", Screens(o)[1]);
        member.Run(service, Menu(5).Then("click push_notifications_button"));
        // Takes the id registered for store 1 and requires that same id to be logged as removed.
        var id = System.Text.RegularExpressions.Regex.Match(service.Log, @"push: (\S+) registered for store 1").Groups[1].Value;
        Assert.Contains($"push: {id} removed", service.Log);
    }
}
