/*
 * Tests the shop, prestige and skin screens by wiring their UI fields by hand and pressing their
 * buttons. BuyButton, Prestige and Texts build and read the buttons, using PlayerLoop.SetField and
 * Field for text fields that are set by name. Each test then checks the counters, the static
 * LoadingData and the label texts after the clicks, since buying, prestige and skins all work
 * through that shared saved state.
 */
using System.Collections.Generic;
using System.Linq;
using SaveLoad;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
    /// <summary>
    /// Creates an inactive button on the panel with its own text and Button component; coins picks
    /// whether it shows the gold price or the tools price.
    /// </summary>
    static BuyForToolsOrGoldButton BuyButton(Transform panel, bool coins)
    {
        BuyForToolsOrGoldButton buy = Make(false, panel).AddComponent<BuyForToolsOrGoldButton>();
        buy.coins = coins;
        buy.text = buy.gameObject.AddComponent<TextMeshProUGUI>();
        buy.button = buy.gameObject.AddComponent<Button>();
        return buy;
    }

    [Fact]
    public void TheShopPaysAndGrantsForGoldAndBillingGrantsNothing()
    {
        Counter<GoldCounter>();
        GUIManager gui = Add<GUIManager>();
        gui.succed = Make(false);
        gui.notEnoughAssets = Assets();
        BuyEverythingForAnything shop = Add<BuyEverythingForAnything>();
        shop.buyPanel = Make(false);
        shop.coinsButton = BuyButton(shop.buyPanel.transform, true);
        shop.toolsButton = BuyButton(shop.buyPanel.transform, false);
        shop.realMoneyButton = Add<Button>();
        shop.realMoneyButtonText = Label();
        shop.title = Add<LanguageJson>();
        int granted = 0;
        shop.BuyMethods = new List<UnityEvent> { new UnityEvent() };
        shop.BuyMethods[0].AddListener(() => granted++);
        (shop.ids, shop.foreignStringId, shop.coinsCost, shop.toolsCost) = (new[] { "gems" }, new[] { "shop_gems" }, new[] { 50 }, new[] { 0 });
        LoadingData.levelData.gold = 60;

        shop.Initiate(0);
        Assert.Equal(("shop_gems", "50", "-"), (shop.title.GetComponent<TextMeshProUGUI>().text, shop.coinsButton.text.text, shop.realMoneyButtonText.text));
        // A tools cost of 0 is expected to hide the tools button, while the gold price shows as 50
        // and the real-money price as -.
        Assert.False(shop.toolsButton.gameObject.activeSelf);

        shop.coinsButton.button.OnPointerClick();
        // The real-money button must grant nothing: granted stays at 1 and the log reports the
        // item as not paid.
        shop.realMoneyButton.OnPointerClick();

        Assert.Equal((10, 1, true), (GoldCounter.Gold, granted, gui.succed.activeSelf));
        Assert.Contains("coins_gems", log.ToString());
        Assert.Contains("gems is not paid", log.ToString());
    }

    /// <summary>
    /// Builds an inactive prestige button whose value texts are each value followed by a percent
    /// sign; its four label fields are set by name.
    /// </summary>
    static PrestigeButton Prestige(int id, int[] values, int[] costs)
    {
        PrestigeButton prestige = Add<PrestigeButton>(false);
        (prestige.id, prestige.values, prestige.costs) = (id, values, costs);
        prestige.valuesText = values.Select(v => v + "%").ToArray();
        prestige.button = prestige.gameObject.AddComponent<Button>();
        foreach (string text in new[] { "levelText", "costText", "valueTextCurrent", "valueTextNext" })
            PlayerLoop.SetField(prestige, text, Label());
        return prestige;
    }

    /// <summary>
    /// Reads the four labels in the order level, cost, current value, next value.
    /// </summary>
    static string[] Texts(PrestigeButton prestige)
    {
        return new[] { "levelText", "costText", "valueTextCurrent", "valueTextNext" }.Select(f => Field<TextMeshProUGUI>(prestige, f).text).ToArray();
    }

    [Fact]
    public void APrestigeClickSpendsGearsForTheNextLevelUpToMax()
    {
        Counter<GearCounter>();
        GearCounter.ValueSet(10);
        // Three values give levels 0 to 2, and costs[i] is the price of leaving level i, so with
        // 10 gears the first click costs 3 and the second costs 4.
        PrestigeButton prestige = Prestige(0, new[] { 1, 5, 9 }, new[] { 3, 4, 0 });
        prestige.gameObject.SetActive(true);
        Assert.Equal(new[] { "0/2", "3", "1%", "5%" }, Texts(prestige));

        prestige.button.OnPointerClick();
        Assert.Equal(new[] { "1/2", "4", "5%", "9%" }, Texts(prestige));
        // After one level, id 0 reads values[1] = 5 both directly and from the cache, while id 1,
        // never bought, returns the -1 default passed in.
        Assert.Equal((7, 5, 5, -1), (GearCounter.Value, SkillButton<GearCounter>.GetValue(0, -1), SkillButton<GearCounter>.GetValueCached(0), SkillButton<GearCounter>.GetValue(1, -1)));

        // The second click pays 4 and reaches the maximum level of 2; the third finds nothing left
        // to buy, leaving 3 gears and a disabled button.
        prestige.button.OnPointerClick();
        prestige.button.OnPointerClick();
        Assert.Equal(new[] { "2/2", "Max", "9%", "Max" }, Texts(prestige));
        Assert.Equal((3, false, 2), (GearCounter.Value, prestige.button.interactable, LoadingData.prestige[0]));
    }

    [Fact]
    public void ThePrestigePanelMarksMilestonesAndRestartsForGears()
    {
        Counter<GearCounter>();
        // All cave counters start at 25, past both milestones at caves 10 and 20.
        LevelManager.CaveMax = LevelManager.CaveMaxHighScore = LevelManager.Cave = 25;
        LoadingData.abilitiesData[1].level = 2;
        LoadingData.slotData[0].itemId = 3;
        PresigePanel panel = Add<PresigePanel>(false);
        (panel.targetCages, panel.targetGearsCount) = (new[] { 10, 20 }, new[] { 1, 3 });
        panel.prestigeBar = Add<UniversalBar>();
        (panel.prestigeBar.maxValue, panel.prestigeBar.width, panel.prestigeBar.topPoint) = (30, 10, Make().transform);
        // unit is the mark template inside a holder; each mark gets two child texts, one for the
        // gears and one for the cave number.
        panel.unit = Make(true, Make().transform);
        for (int i = 0; i < 2; i++)
            Make(true, Make(true, panel.unit.transform).transform).AddComponent<TextMeshProUGUI>();
        (panel.yesButton, panel.youWillGetGearsText, panel.panel) = (Add<Button>(), Label(), Make(false));
        panel.pos = Add<VectorArray>();
        panel.pos.vectors = new[] { Vector3.zero, Vector3.one };
        panel.starsTransform = Make().transform;
        panel.gameObject.SetActive(true);

        Transform marks = panel.unit.transform.parent;
        // The holder ends up with the template plus one mark per milestone; the second mark reads
        // +3 gears at cave 20 and sits at 20/30 of the width-10 bar, x 6.67.
        Assert.Equal(3, marks.childCount);
        Assert.Equal(("+3", "20", 6.67), (marks.GetChild(2).GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text,
            marks.GetChild(2).GetChild(1).GetChild(0).GetComponent<TextMeshProUGUI>().text, System.Math.Round(marks.GetChild(2).position.x, 2)));
        // Cave 25 has passed the 20 milestone, so +3 gears are offered, the button is enabled and
        // pos moves to its second vector.
        Assert.Equal(("+3", true, true, Vector3.one), (panel.youWillGetGearsText.text, panel.yesButton.interactable, panel.panel.activeSelf, panel.pos.transform.localPosition));

        // Restarting for gears pays the 3 gears, resets cave and max cave to 1, ability levels to
        // 0 and slots to -1, but keeps the high score of 25.
        panel.RestartProgressAndGetGears();
        Assert.Equal((3, 3, 1, 1, 0, -1), (GearCounter.Value, PresigePanel.PrestigeLevel, LevelManager.Cave, LevelManager.CaveMax, LoadingData.abilitiesData[1].level, LoadingData.slotData[0].itemId));
        Assert.Equal(25, LevelManager.CaveMaxHighScore);
        // Restarting without gears leaves the gears at 3, resets the high score to 1 and loads the
        // Loading scene, which destroys the panel after a frame.
        panel.RestartProgress();
        Assert.Equal((3, 1), (GearCounter.Value, LevelManager.CaveMaxHighScore));
        Assert.Equal("Loading", SceneManager.GetActiveScene().name);
        PlayerLoop.RunFrame();
        Assert.True(panel == null);
    }

    [Fact]
    public void BoughtSkinsShowEverywhereAndHideTheirOffer()
    {
        Sprite[] sprites = { new Sprite(), new Sprite(), new Sprite(), new Sprite() };
        SpriteSkin spriteSkin = Make().AddComponent<SpriteRenderer>().gameObject.AddComponent<SpriteSkin>();
        spriteSkin.sprites = sprites;
        GameObjectSkin objectSkin = Add<GameObjectSkin>();
        objectSkin.gameObjects = new[] { Make(), Make(), Make(), Make() };
        HideIfSkinPurchased offer = Add<HideIfSkinPurchased>(false);
        // The offer is tied to skin 2 and is made active before the purchase.
        offer.skinIndex = 2;
        offer.gameObject.SetActive(true);
        SkinController skins = Add<SkinController>();

        // Buying skin 2 is expected to select the silver type, show sprite 2, enable only game
        // object 2 and hide the offer.
        skins.BuySkin(2);
        Assert.Equal((SkinType.skinSilver, sprites[2], false), (Skin.SkinType, spriteSkin.GetComponent<SpriteRenderer>().sprite, offer.gameObject.activeSelf));
        Assert.Equal(new[] { false, false, true, false }, objectSkin.gameObjects.Select(g => g.activeSelf));

        // SetSkin switches the sprite to index 1; selling all skins then clears every purchase
        // flag in LoadingData.skins.
        skins.SetSkin(1);
        Assert.Equal(sprites[1], spriteSkin.GetComponent<SpriteRenderer>().sprite);
        skins.SellAllSkins();
        Assert.DoesNotContain(true, LoadingData.skins);
    }
}
