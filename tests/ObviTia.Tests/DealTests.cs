// Jobs 9-14: the home screen, saving deals, the store's deals, deal details, sharing, saved deals.
using Xunit;
using static ObviTia.Tests.Device;

namespace ObviTia.Tests;

public class DealTests
{
    /// <summary>
    /// Tapping the week's-action title on home opens the store's deals list; the wait lets the list
    /// fill before the next command.
    /// </summary>
    static readonly string[] StoreDeals = { "click imgActionsForWeekTitle", "wait 300" };

    [Fact]
    public void HomeShowsTheWeeksDealCountsCityAndPointsOrSignUp()
    {
        using var service = new Service(new ServiceData().WithDeals().Member());
        using Phone phone = new(), member = new();
        // The first dump is taken while the push prompt is still open, so s[0] holds the dialog
        // and s[1] the home screen after Cancel.
        var s = Screens(phone.Run(service, "click btnInitialScreen_No", "click signupQuestion_no", "click btnSaveAndContinue", "wait 500", "screen", "dialog Cancel", "screen"));
        Assert.Contains("Would you like to receive push notifications?", s[0]);
        Assert.Contains("#txtHomeActionPriceText \"Buy a Dozen Eggs\"", s[1]);
        // The action ends 72.5 hours out, which home is expected to show as 3 DAYS.
        Assert.Contains("#txtHomeExpiryText \"3 DAYS\"", s[1]);
        Assert.Contains("#txtHomeTBPtValue \"100 TB Points\"", s[1]);
        // Tulsa has five deals in WithDeals. Leaving out the expired kolaches and the promo drink
        // gives the three counted here, and nothing is saved yet, hence 0.
        Assert.Contains("#txtHomeStoreDealCount \"3\"", s[1]);
        Assert.Contains("#txtHomeStoreDealsCount \"0\"", s[1]);
        Assert.Contains("#txtHomeRecipesTilesCountText \"Tulsa Deals\"", s[1]);
        Assert.Contains("tbnotmember", s[1]);
        Assert.DoesNotContain("#txtTomatoBankPointValue", s[1]);
        // Back from the store's deals, the week's deal is filled in again.
        var back = phone.Run(service, StoreDeals.Then("back", "screen"));
        // A second run on the same phone starts at home, and the push question, already answered,
        // is not asked again.
        Assert.DoesNotContain("Would you like to receive push notifications?", back);
        Assert.Contains("#txtHomeActionPriceText \"Buy a Dozen Eggs\"", back);

        // A separate phone logs in as Jane. Her 1250 points appear as 1,250, and the member tile
        // replaces the sign-up one.
        var home = Screens(member.Run(service, Steps.Member.Then("screen")))[0];
        Assert.Contains("tbmember", home);
        Assert.Contains("#txtTomatoBankPointValue \"1,250\"", home);
    }

    [Fact]
    public void SavingAndUnsavingADeal()
    {
        // "Soon Deal"'s reminder is due 30 s after the data is made: it is saved before then and unsaved at once.
        using var service = new Service(new ServiceData().WithDeals().Deal("Soon Deal", 24 + 30 / 3600.0));
        using var phone = new Phone();
        // Rows follow the listed deals: 0 eggs, 1 tacos, 2 coffee, 3 Soon Deal, with the expired
        // and promo deals left out. Each command toggles that row's save state.
        const string save = "row listStoreDeals 1 deal_image_save", saveSoon = "row listStoreDeals 3 deal_image_save";
        var o = phone.Run(service, Steps.AppOnly.Then(StoreDeals).Then(saveSoon, "notifications", saveSoon, save, "screen", "notifications", save, "screen", "notifications",
            "click save_item_button", "back", "screen", save, "back", "screen", "click imgHomeRecipesBanner", "wait 300", "screen", "wait 30000", "notifications"));
        var s = Screens(o);
        var notes = Notifications(o);
        // notes[0] follows the first save of Soon Deal. notes[1] and s[0] follow the tacos save,
        // and notes[2] and s[1] its undo. s[2] is the list after Back from saved deals, s[3] is
        // home, s[4] is saved deals opened from the banner, and notes[3] comes after the 30-second
        // wait.
        Assert.Contains("(no notifications)", notes[0]);
        Assert.DoesNotContain("Soon Deal", notes[3]);
        Assert.Contains("#save_item_count \"1\"", s[0]);
        Assert.Contains("deal_image_saved", s[0]);
        Assert.Contains("#save_item_count \"0\"", s[1]);
        Assert.DoesNotContain("deal_image_saved", s[1]);
        // The tacos end 10 hours out, already inside 24 hours, so saving them posts the reminder
        // at once. After unsaving, it is gone.
        Assert.Contains("2 Breakfast Tacos expires in less than 24 hours!", notes[1]);
        Assert.DoesNotContain("2 Breakfast Tacos", notes[2]);
        // One tap on the saved-deals button opens them once, so Back returns to the list.
        Assert.Contains("#header_text \"Tulsa Deals\"", s[2]);
        Assert.Contains("#txtHomeStoreDealsCount \"1\"", s[3]);
        Assert.Contains("#savedDealRowtitleTextView \"2 Breakfast Tacos\"", s[4]);
        Assert.Contains("#txtHomeExpiresSoon \"(1 EXPIRES SOON)\"", phone.Run(service, "screen"));
        using var db = phone.Db();
        // Only the tacos, the second deal added, stay saved; Soon Deal was unsaved right after
        // saving.
        Assert.Equal(ServiceData.Id(2), db.Table<UserDeal>().Single().SitecoreItemID);
    }

    [Fact]
    public void StoreDealsListsUnexpiredNonPromoDealsRefreshesAndOpensOne()
    {
        using var service = new Service(new ServiceData().WithDeals());
        using var phone = new Phone();
        var s = Screens(phone.Run(service, Steps.AppOnly.Then(StoreDeals).Then("screen", "row listStoreDeals 2 deal_image", "wait 300", "screen", "back", "pull listStoreDeals", "screen")));
        Assert.Contains("#header_text \"Tulsa Deals\"", s[0]);
        Assert.Contains("#deal_title \"Buy a Dozen Eggs\"", s[0]);
        // The action's row shows its point value in place of its subtitle text.
        Assert.Contains("#deal_subtitle \"EARN:100 TB Points\"", s[0]);
        Assert.Contains("#deal_title \"2 Breakfast Tacos\"", s[0]);
        Assert.Contains("#deal_title \"$1 Coffee\"", s[0]);
        Assert.DoesNotContain("Half-Price Kolaches", s[0]);
        Assert.DoesNotContain("FREE Fountain Drink", s[0]);
        // Row 2's row reads $1 Coffee, its short title, while its details page shows the full
        // title.
        Assert.Contains("#txtDealTitle \"Any Large Coffee\"", s[1]);
        // A refresh fetches the store's deals again and lists the same kinds of deal.
        Assert.Contains("#deal_title \"2 Breakfast Tacos\"", s[2]);
        Assert.DoesNotContain("Half-Price Kolaches", s[2]);
        Assert.DoesNotContain("FREE Fountain Drink", s[2]);
    }

    [Fact]
    public void DealDetailsPagesOn()
    {
        using var service = new Service(new ServiceData().WithDeals());
        using var phone = new Phone();
        var s = Screens(phone.Run(service, Steps.AppOnly.Then(StoreDeals).Then("row listStoreDeals 0 deal_image", "wait 300", "screen", "swipe dealPager left", "screen")));
        // Row 0 is the action. Swiping the pager left moves to the next listed deal, the tacos,
        // with their register code.
        Assert.Contains("#txtDealTitle \"Buy a Dozen Eggs\"", s[0]);
        Assert.Contains("#txtDealTitle \"2 Breakfast Tacos\"", s[1]);
        Assert.Contains("#txtDealContent \"2 Breakfast Tacos content\"", s[1]);
        Assert.Contains("#txtUPCCode \"4417\"", s[1]);
    }

    [Fact]
    public void SharingADealStartsEachIntentWithItsText()
    {
        using var service = new Service(new ServiceData().WithDeals());
        using var phone = new Phone();
        // Row 1 is the tacos. Each share button starts one intent, and the intents dump lists them
        // in the order the Zip below checks.
        var o = phone.Run(service, Steps.AppOnly.Then(StoreDeals).Then("row listStoreDeals 1 deal_image", "wait 300", "click btnShareDeal",
            "click buttonSendFacebook", "click buttonSendTwitter", "click buttonSendMessage", "click buttonSendEmail", "intents"));
        var intents = Intents(o);
        Assert.Equal(4, intents.Count);
        foreach (var (intent, kind) in intents.Zip(new[] { "Facebook", "Twitter", "smsto:", "message/rfc822" }))
        {
            Assert.Contains(kind, intent);
            Assert.Contains("I got a deal with the DortaNo App! 2 Breakfast Tacos", intent);
            Assert.Contains("Download app at http://app.test/android", intent);
        }
    }

    [Fact]
    public void SavedDealsListActiveBySoonestExpiryAndExpiredUnderTheirHeader()
    {
        using var service = new Service(new ServiceData().Deal("Later Deal", 72).Deal("Sooner Deal", 30).Deal("Gone Deal", -5, code: "2290"));
        using var phone = new Phone();
        // Gone Deal is Id(3). It ended five hours ago and the list leaves it out, so it is saved
        // straight into the database before the run.
        phone.SavedDeal(3);
        // Rows 0 and 1 are Later Deal and Sooner Deal, saved in that order, so the sooner-first
        // order on screen is not the order of saving.
        var saved = Screens(phone.Run(service, Steps.AppOnly.Then(StoreDeals).Then(
            "row listStoreDeals 0 deal_image_save", "row listStoreDeals 1 deal_image_save", "click save_item_button", "screen")))[0];
        // Each text's index in the dump; all four must be found and must rise, which puts the
        // expired header between the active and the expired deals.
        var order = new[] { "\"Sooner Deal\"", "\"Later Deal\"", "#savedExpiredDealsHeader \"Expired Deals\"", "\"Gone Deal\"" }.Select(t => saved.IndexOf(t)).ToList();
        Assert.DoesNotContain(-1, order);
        Assert.Equal(order.OrderBy(i => i), order);
        Assert.Contains("#savedDealRowexpirationTextView \"EXPIRED\"", saved);
        Assert.Contains("#dealregistercode \"2290\"", saved);
    }
}
