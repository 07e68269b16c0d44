using Magenta;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Job 6: the shop panel, its messages, the pack and no-ads buttons and the restore button.
/// </summary>
public class MenuShopTests : MenuTests
{
    private UIShopPanelController _shop;
    private UIFundsButtonController _pack, _noAds;
    private Button _open, _restore;

    [Fact]
    public void UnpaidPurchaseShowsTheFailMessageAndGivesNothing()
    {
        OpenShop();
        Assert.Equal("$0.99", _pack.PriceText.text);
        Assert.Equal("1500 dollars", _pack.PurchaseText.text);
        Host.Tap(_pack.Button.gameObject);
        Host.Tap(_noAds.Button.gameObject);
        Host.Frames(2);
        Assert.False(_shop.ProcessPanel.gameObject.activeSelf);
        Assert.True(_shop.FailPanel.gameObject.activeSelf);
        Assert.Equal("Purchase failed. Please try again.", _shop.FailPanel.LabelText.text);
        Assert.Equal("$0", MainScene.Funds.text);
        Assert.True(ProgressManager.IsAds);
        Assert.True(_noAds.Button.interactable);

        Host.Tap(_restore.gameObject);
        Host.Frames(2);
        Assert.Equal("Purchases restored.", _shop.SuccessPanel.LabelText.text);
        Assert.True(_shop.SuccessPanel.gameObject.activeSelf);
        Assert.Equal(0, Host.ErrorCount);
    }

    [Fact]
    public void PaidPurchaseGivesThePackOrRemovesAds()
    {
        OpenShop();
        SoomlaStore.TestPaid = true;
        Host.Tap(_pack.Button.gameObject);
        Host.Frames(2);
        Assert.Equal("$1500", MainScene.Funds.text);
        Assert.Equal("Purchase complete. Thank you!", _shop.SuccessPanel.LabelText.text);
        Assert.False(_shop.ProcessPanel.gameObject.activeSelf);

        Host.Tap(_noAds.Button.gameObject);
        Assert.False(ProgressManager.IsAds);
        Assert.Equal("Sold", _noAds.PriceText.text);
        Assert.False(_noAds.Button.interactable);
        Assert.Equal(1500, ProgressManager.GetFunds());
        Assert.Equal(0, Host.ErrorCount);
    }

    /// <summary>
    /// The shop beside the start's menu: the panel with its mask and messages, a pack, no-ads and
    /// restore; then opened from its button.
    /// </summary>
    private void OpenShop()
    {
        StartToMenu();
        Host.Build(() =>
        {
            Transform canvas = MainScene.MainScreen.transform;
            GameObject mask = SceneKit.Ui("ShopMask", canvas, false);
            SceneKit.Animate(mask, "Hide", "Deactivate");
            _shop = Panel("Shop", canvas).AddComponent<UIShopPanelController>();
            _shop.BackMask = mask.AddComponent<UIBackMaskController>();
            _shop.ProcessPanel = Message("Process");
            _shop.SuccessPanel = Message("Success");
            _shop.FailPanel = Message("Fail");
            _pack = Pack("dollars_1500", 0.99f, "1500 dollars", false);
            _noAds = Pack("no_ads", 1.99f, "No ads", true);
            _restore = Button(_shop.transform, SceneKit.Make("Restore").AddComponent<UIRestoreStoreController>().Restore);
            _open = Button(canvas, _shop.Show);
        });
        Host.Tap(_open.gameObject);
        Host.Frames(2);
    }

    private static GameObject Panel(string name, Transform parent)
    {
        GameObject panel = SceneKit.Ui(name, parent, false);
        SceneKit.Animate(panel, "Hide", "Deactivate");
        return panel;
    }

    private UIMessagePanelController Message(string name)
    {
        UIMessagePanelController message = Panel(name, _shop.transform).AddComponent<UIMessagePanelController>();
        message.LabelText = SceneKit.Text("Label", message.transform);
        return message;
    }

    private UIFundsButtonController Pack(string productId, float price, string caption, bool nonConsumable)
    {
        UIFundsButtonController pack = SceneKit.Ui(productId, _shop.transform).AddComponent<UIFundsButtonController>();
        pack.Button = Button(pack.transform, pack.BuyFunds);
        pack.PurchaseText = SceneKit.Text("Caption", pack.transform);
        pack.PriceText = SceneKit.Text("Price", pack.transform);
        pack.ProductID = productId;
        pack.PriceAndroid = price;
        pack.Caption = caption;
        pack.IsNonConsumable = nonConsumable;
        return pack;
    }
}
