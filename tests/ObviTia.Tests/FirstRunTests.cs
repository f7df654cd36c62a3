// Jobs 1-8: starting the app, the first-run questions, log-in, forgot password and sign-up.
using Xunit;

namespace ObviTia.Tests;

public class FirstRunTests
{
    [Fact]
    public void StartRoutesEachKindOfUser()
    {
        using var service = new Service(new ServiceData().WithDeals().Member());
        using Phone first = new(), member = new(), loggedOut = new(), appOnly = new();
        Assert.Contains("\"Are you a Tomato Bank member?\"", first.Run(service, "screen"));

        // This run only sets the member up. The screen is taken in a second run, which starts from
        // the stored state.
        member.Run(service, Steps.Member);
        Assert.Contains("#txtTomatoBankPointValue \"1,250\"", member.Run(service, "screen"));

        // Row 5 of the drawer leads to the log-out button. After logging out, the next run opens
        // on the log-in form.
        loggedOut.Run(service, Steps.Member.Then("click drawerButton", "row left_drawer 5 NavItemLinearLayout", "click log_out_button", "wait 300"));
        Assert.Contains("#txtSIUsername", loggedOut.Run(service, "screen"));

        appOnly.Run(service, Steps.AppOnly);
        var home = appOnly.Run(service, "screen");
        Assert.Contains("#txtHomeRecipesTilesCountText \"Tulsa Deals\"", home);
        // The push question was answered with Cancel in the first run and is not asked when the
        // app starts again.
        Assert.DoesNotContain("Would you like to receive push notifications?", home);
    }

    [Fact]
    public void NoNetworkScreenReturnsOnceOnline()
    {
        using var service = new Service(new ServiceData());
        using var phone = new Phone();
        // The network is off before the first tap, so answering No shows the no-network screen,
        // and Try Again keeps it while offline. Once online, Try Again brings up the sign-up
        // question that No leads to.
        var o = phone.Run(service, "network off", "click btnInitialScreen_No", "screen", "click imageButtonTryAgain", "screen",
            "network on", "click imageButtonTryAgain", "screen");
        var screens = Screens(o);
        Assert.Contains("\"No network connection\"", screens[0]);
        Assert.Contains("\"No network connection\"", screens[1]);
        Assert.Contains("\"Join Tomato Bank?\"", screens[2]);
    }

    [Fact]
    public void MemberQuestionLeadsToLogInOrSignUpQuestion()
    {
        using var service = new Service(new ServiceData());
        using Phone yes = new(), no = new();
        Assert.Contains("#txtSIPassword", yes.Run(service, "click btnInitialScreen_Yes", "screen"));
        Assert.Contains("\"Join Tomato Bank?\"", no.Run(service, "click btnInitialScreen_No", "screen"));
        // The answer is stored on the phone's user row at once, and answering No also clears the
        // first-time flag.
        Assert.True(yes.User().IsTomatoBankMember);
        Assert.False(no.User().IsTomatoBankMember);
        Assert.False(no.User().IsFirstTimeUser);
    }

    [Fact]
    public void MemberLogsIn()
    {
        using var service = new Service(new ServiceData().WithDeals().Member());
        using var phone = new Phone();
        // The username is Jane's mobile number, not her email. The second attempt retypes only the
        // password, so the username field keeps its text.
        var o = phone.Run(service, "click btnInitialScreen_Yes", "type txtSIUsername 9185550142", "type txtSIPassword wrong", "click btnSITBLogin", "wait 500", "screen",
            "type txtSIPassword tomato123", "click btnSITBLogin", "wait 500", "screen");
        var screens = Screens(o);
        Assert.Contains("#txtLoginErrors \"invalid credentials\"", screens[0]);
        Assert.Contains("#txtTomatoBankPointValue \"1,250\"", screens[1]);
        var user = phone.User();
        Assert.Equal(ServiceData.MemberId, user.UserProfileID);
        Assert.True(user.IsLoggedIntoApp);
    }

    [Fact]
    public void ForgotPasswordSendsItToMembersOnly()
    {
        using var service = new Service(new ServiceData().Member());
        using var phone = new Phone();
        // An unknown address is refused with an error. Jane's address makes the service log a mail
        // and returns to the log-in activity.
        var o = phone.Run(service, "click btnInitialScreen_Yes", "click txtTBFLogin_ForgotPassword", "type txtFPUsername nobody@test.example", "click imgFPSubmitLogin", "screen",
            "type txtFPUsername jane@test.example", "click imgFPSubmitLogin", "wait 300", "screen");
        var screens = Screens(o);
        Assert.Contains("#txtFPErrors \"invalid username\"", screens[0]);
        Assert.Contains("activity LoginActivity", screens[1]);
        Assert.Contains("MAIL to jane@test.example", service.Log);
        Assert.DoesNotContain("nobody@test.example", service.Log);
    }

    [Fact]
    public void SignUpQuestionShowsThePromoFromTheSettings()
    {
        var data = new ServiceData();
        using var service = new Service(data);
        // The Service constructor writes the data to its file, so this change reaches only
        // noPromo, the second service started.
        data.Settings["ShowPromo"] = false;
        using var noPromo = new Service(data);
        using Phone phone = new(), other = new();
        Assert.Contains("#SignupAskPromotionalMessage \"Join today and get a FREE drink!\"", phone.Run(service, "click btnInitialScreen_No", "screen"));
        Assert.DoesNotContain("#SignupAskPromotionalMessage", other.Run(noPromo, "click btnInitialScreen_No", "screen"));
    }

    [Fact]
    public void StorePickerSendsAppOnlyUserHomeAtTheStore()
    {
        using var service = new Service(new ServiceData().WithDeals());
        using var phone = new Phone();
        // Store 1 of state 0 (Oklahoma) is Classen Curve. Switching to state 1 (Texas) leaves one
        // store, so the repeated select asks for row 1 of a one-row list, and the dump still shows
        // Congress Ave.
        var o = phone.Run(service, "click btnInitialScreen_No", "click signupQuestion_no", "select storeUmbrellaSpinner 1", "select stateUmbrellaSpinner 1",
            "select storeUmbrellaSpinner 1", "screen", "click btnSaveAndContinue", "wait 500", "dialog Cancel", "screen");
        Assert.Contains("selected 1 \"DortaNo Classen Curve\"", o);
        Assert.Contains("#storeUmbrellaSpinner has 1 rows", o);
        var screens = Screens(o);
        Assert.Contains("#text1 \"Texas\"", screens[0]);
        Assert.Contains("#text1 \"DortaNo Congress Ave\"", screens[0]);
        Assert.Contains("#txtHomeRecipesTilesCountText \"Austin Deals\"", screens[1]);
        var user = phone.User();
        // Austin is store 3 in ServiceData, and that is the local store the picker saves.
        Assert.Equal(3, user.LocalStoreID);
        Assert.False(user.IsTomatoBankMember);
    }

    [Fact]
    public void MemberSignsUpInTwoSteps()
    {
        using var service = new Service(new ServiceData().WithDeals());
        using Phone first = new(), fromHome = new(), fromLogIn = new();
        // The first sign-up step: first and last name, email, the password twice, then Next.
        string[] step1 = { "type editText1 Sam", "type editText2 Lee", "type EditText03 sam@test.example", "type EditText01 secret1", "type EditText02 secret1", "click buttonNextTBSU" };
        // Route one: the sign-up question's Yes, then Save and Continue at the default store, then
        // both steps.
        var o = first.Run(service, new[] { "click btnInitialScreen_No", "click signupQuestion_yes", "click btnSaveAndContinue" }.Then(step1)
            .Then("screen", "type editTextTBID 9185550177", "click buttonDone", "wait 300", "screen", "notifications"));
        // The 500 bonus points match the TBSignupBonusPoints setting, and the new member starts
        // with them.
        Assert.Contains("\"Finish signing up and get 500 bonus points!\"", Screens(o)[0]);
        Assert.Contains("#txtTomatoBankPointValue \"500\"", Screens(o)[1]);
        Assert.Contains("Tomato Bank Bonus Points!", o);
        Assert.Contains("credit of 500 points", o);
        AssertSignedUp(first, service, "Sam");

        // Route two: an app-only user taps the member-status tile on home. Its second step uses
        // other field and button ids.
        o = fromHome.Run(service, Steps.AppOnly.Then("click imgTomatoBankMemberStatus").Then(step1)
            .Then("screen", "type TextSignupTBSUTBID 9185550188", "click ImageButtonTBSUDone", "wait 300", "screen", "notifications"));
        Assert.Contains("\"Enter your mobile number to finish and get 500 bonus points!\"", Screens(o)[0]);
        Assert.Contains("#txtTomatoBankPointValue \"500\"", Screens(o)[1]);
        Assert.Contains("Tomato Bank Bonus Points!", o);
        AssertSignedUp(fromHome, service, "Sam");

        // The log-in screen's link picks a store first, as the sign-up question's "yes" does.
        o = fromLogIn.Run(service, new[] { "click btnInitialScreen_Yes", "click textView1", "select stateUmbrellaSpinner 1", "click btnSaveAndContinue" }.Then(step1)
            .Then("type editTextTBID 9185550199", "click buttonDone", "wait 300", "dialog Cancel", "screen"));
        // Texas was picked, so after declining the push prompt the new member lands on Austin's
        // deals.
        Assert.Contains("#txtHomeRecipesTilesCountText \"Austin Deals\"", Screens(o)[0]);
        Assert.Equal(3, fromLogIn.User().LocalStoreID);
    }

    /// <summary>
    /// Checks both sides of a finished sign-up. The phone's user got a profile id, and the service
    /// holds that member with the bonus points. The phone also has exactly one saved deal, Id(5),
    /// which in WithDeals is the promo FREE Fountain Drink.
    /// </summary>
    static void AssertSignedUp(Phone phone, Service service, string name)
    {
        var user = phone.User();
        Assert.NotEqual(Guid.Empty, user.UserProfileID);
        var member = service.Get("TBAuth.asmx/GetUserByUserId?UserProfileID=" + user.UserProfileID);
        Assert.Equal(name, (string)member.Element("FirstName"));
        Assert.Equal("500", (string)member.Element("Points"));
        using var db = phone.Db();
        Assert.Equal(ServiceData.Id(5), db.Table<UserDeal>().Single().SitecoreItemID);
    }

    // The dumps printed by each `screen` command, in order.
    static List<string> Screens(string output) => Device.Screens(output);
}
