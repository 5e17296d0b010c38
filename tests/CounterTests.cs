/*
 * Checks the counters through their labels and the save data. The tests cover static-value
 * counters whose labels of one type all show the shared value, tools that are spent only when
 * there are enough, and a timed value that fires its finished event once until reset. They also
 * cover the shortfall panel, which either pays or shows what is missing. Each test gets fresh
 * statics and save data from GameTest and builds its objects with its helpers.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class CounterTests : GameTest
{
    [Fact]
    public void EveryLabelOfACounterTypeShowsItsOneValue()
    {
        GearCounter first = Counter<GearCounter>(), second = Counter<GearCounter>();
        SomeCounter some = Counter<SomeCounter>();
        GoldCounter gold = Counter<GoldCounter>();

        GearCounter.ValueSet(7);
        SomeCounter.ValueSet(3);
        GoldCounter.Gold = 5;

        // The cast gives the array the element type Component, so all four counters fit in it.
        Assert.Equal(new[] { "7", "7", "3", "5" }, new[] { first, second, some, (Component)gold }.Select(c => c.GetComponent<TextMeshProUGUI>().text));
        // Setting the gear value and the gold value also writes them into the level's save data.
        Assert.Equal((7, 5), (SaveLoad.LoadingData.levelData.gears, SaveLoad.LoadingData.levelData.gold));
    }

    [Fact]
    public void ToolsAreSpentOnlyWhenThereAreEnough()
    {
        ToolsCounter tools = Counter<ToolsCounter>();
        tools.AddTools(10);

        // Asking for 11 when there are 10 fails and spends nothing; asking for 4 then succeeds and
        // leaves 6 on the label.
        Assert.False(tools.EnoughMoneyForBuying(11));
        Assert.Equal(10, ToolsCounter.Tools);
        Assert.True(tools.EnoughMoneyForBuying(4));
        Assert.Equal("6", tools.GetComponent<TextMeshProUGUI>().text);
    }

    [Fact]
    public void ATimedValueRunsToItsEndOnceUntilReset()
    {
        Counter counter = Add<Counter>();
        counter.enabled = false;
        int finished = 0;
        counter.onFinished.AddListener(() => finished++);

        counter.StartIt(0, 1, 2);
        PlayerLoop.RunFrames(20);
        Assert.InRange(counter.value, 0.6f, 0.7f);
        PlayerLoop.RunFrames(20);
        // This repeat StartIt comes after the first run has ended, and must neither restart the
        // run nor fire onFinished a second time.
        counter.StartIt(0, 1, 2);
        PlayerLoop.RunFrames(5);
        Assert.Equal((1f, 1, false), (counter.value, finished, counter.enabled));

        // Reset(1) re-arms the counter, so the downward run from 1 to 0 finishes and brings the
        // count to 2.
        counter.Reset(1);
        counter.StartIt(1, 0, 2);
        PlayerLoop.RunFrames(40);
        Assert.Equal((0f, 2), (counter.value, finished));
    }

    [Fact]
    public void NotEnoughAssetsShowsTheShortfallOrPays()
    {
        Counter<GoldCounter>();
        NotEnoughAssets assets = Assets();
        GameObject coinImage = Field<GameObject>(assets, "coinImage");
        TextMeshProUGUI text = Field<TextMeshProUGUI>(assets, "text");
        // Gold and tools are written straight into the save data, and GoldCounter.Gold reads back
        // the 30.
        SaveLoad.LoadingData.levelData.gold = 30;
        SaveLoad.LoadingData.levelData.tools = 5;

        // Without a true third argument the check pays nothing; only the paying call takes 20,
        // leaving 10 of 30.
        Assert.True(assets.IsEnough(20, true));
        Assert.Equal(30, GoldCounter.Gold);
        Assert.True(assets.IsEnough(20, true, true));
        Assert.Equal(10, GoldCounter.Gold);
        Assert.False(assets.gameObject.activeSelf);

        // With 5 tools against 8 the label shows the shortfall 3 and the tools stay 5. The panel
        // opens, and the coin image is hidden for a tools check.
        Assert.False(assets.IsEnough(8, false, true));
        Assert.Equal(("3", 5, true, false), (text.text, ToolsCounter.Tools, assets.gameObject.activeSelf, coinImage.activeSelf));
        Assert.False(assets.IsEnough(50, true, true));
        Assert.Equal(("40", 10, true), (text.text, GoldCounter.Gold, coinImage.activeSelf));
    }
}
