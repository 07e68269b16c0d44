/*
 * Checks the shop panel's purchase results, with SoomlaStore.TestPaid deciding whether a purchase
 * is paid. OpenShop reaches the menu, taps the shop button and runs two frames. Unpaid purchases
 * end on the fail panel and change neither the funds nor the ads flag. Paid ones add the pack's
 * 1500 to the funds, or turn ads off and mark the no-ads button sold.
 */
using Magenta;
using Soomla.Store;
using UnityEngine;
using Xunit;

/// <summary>
/// The shop panel, its messages, the pack and no-ads buttons and the restore button.
/// </summary>
public class MenuShopTests : MenuTests
{
    [Fact]
    public void UnpaidPurchaseShowsTheFailMessageAndGivesNothing()
    {
        OpenShop();
        UIShopPanelController shop = MainScene.Shop;
        Assert.Equal("$0.99", MainScene.SmallPack.PriceText.text);
        Assert.Equal("1500 dollars", MainScene.SmallPack.PurchaseText.text);
        Host.Tap(MainScene.SmallPack.Button.gameObject);
        // Both purchases are tapped before any frame runs, so one fail panel covers both.
        Host.Tap(MainScene.NoAds.Button.gameObject);
        Host.Frames(2);
        Assert.False(shop.ProcessPanel.gameObject.activeSelf);
        Assert.True(shop.FailPanel.gameObject.activeSelf);
        Assert.Equal("Purchase failed. Please try again.", shop.FailPanel.LabelText.text);
        // A fresh start has zero funds, and the unpaid pack leaves them there.
        Assert.Equal("$0", MainScene.Funds.text);
        Assert.True(ProgressManager.IsAds);
        Assert.True(MainScene.NoAds.Button.interactable);

        Host.Tap(MainScene.RestoreButton.gameObject);
        Host.Frames(2);
        Assert.Equal("Purchases restored.", shop.SuccessPanel.LabelText.text);
        Assert.True(shop.SuccessPanel.gameObject.activeSelf);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void PaidPurchaseGivesThePackOrRemovesAds()
    {
        OpenShop();
        UIShopPanelController shop = MainScene.Shop;
        // The static flag is set before the tap so this purchase counts as paid.
        SoomlaStore.TestPaid = true;
        Host.Tap(MainScene.SmallPack.Button.gameObject);
        Host.Frames(2);
        Assert.Equal("$1500", MainScene.Funds.text);
        Assert.Equal("Purchase complete. Thank you!", shop.SuccessPanel.LabelText.text);
        Assert.False(shop.ProcessPanel.gameObject.activeSelf);

        Host.Tap(MainScene.NoAds.Button.gameObject);
        // No frames run after this tap, so removing ads takes effect within the tap itself.
        Assert.False(ProgressManager.IsAds);
        Assert.Equal("Sold", MainScene.NoAds.PriceText.text);
        Assert.False(MainScene.NoAds.Button.interactable);
        // The no-ads purchase leaves the funds at the pack's 1500.
        Assert.Equal(1500, ProgressManager.GetFunds());
        Assert.Equal(0, Host.ErrorCount);
    }

    private static void OpenShop()
    {
        StartToMenu();
        Host.Tap(MainScene.ShopButton.gameObject);
        Host.Frames(2);
    }
}
