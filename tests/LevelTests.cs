/*
 * Exercises the level flow controller and its neighbours with the shared GameTest helpers: state
 * transitions and the boss, win and lose events, a boss built from a texture, saving and reloading
 * placed things, drop and block selection, the lightning storm and the wave progress bar. Each
 * test builds only the components it needs with Add, Make, Kind and Creator. It then drives time
 * with PlayerLoop frames or direct calls and compares the result with one tuple or array. Static
 * state such as LevelManager.WaveLevel and LoadingData is read directly, so each expected value
 * depends on the order of calls in its test.
 */
using System.Collections.Generic;
using System.Linq;
using SaveLoad;
using UnityEngine;
using Xunit;
using State = LevelStageManager.LevelState;

public class LevelTests : GameTest
{
    /// <summary>
    /// Creates the level manager and subscribes to its static boss, win and lose events, so each
    /// firing appends its state to seen; the list then shows both which events fired and in what
    /// order.
    /// </summary>
    static LevelStageManager Level(List<State> seen)
    {
        LevelStageManager level = Add<LevelStageManager>();
        LevelStageManager.OnBoss.AddListener(() => seen.Add(State.boss));
        LevelStageManager.OnWin.AddListener(() => seen.Add(State.win));
        LevelStageManager.OnLose.AddListener(() => seen.Add(State.lose));
        return level;
    }

    [Fact]
    public void NextStateWalksTheLevelFlow()
    {
        var seen = new List<State>();
        LevelStageManager level = Level(seen);
        Add<Roulette>();
        HPBar hp = Add<HPBar>();
        hp.HP = 50;
        var states = new List<State>();
        level.NextState();
        states.Add(level.state);
        level.NextState();
        states.Add(level.state);
        // Jumping straight to win skips the boss fight; the four NextState calls that follow
        // expect roulette, tankGarage, chooseCave and then cave again.
        level.SetState(State.win);
        for (int i = 0; i < 4; i++)
        {
            level.NextState();
            states.Add(level.state);
        }
        // The reward and HP are changed just before the lose step, and one step from lose is then
        // expected to land on chooseCave.
        Roulette.instance.Rewarded = true;
        hp.HP = 100;
        level.SetState(State.lose);
        level.NextState();
        states.Add(level.state);

        Assert.Equal(new[] { State.cave, State.boss, State.roulette, State.tankGarage, State.chooseCave, State.cave, State.chooseCave }, states);
        // Each of the three events must fire exactly once, in the order its state was entered.
        Assert.Equal(new[] { State.boss, State.win, State.lose }, seen);
    }

    [Fact]
    public void CheckStateLosesWithoutHpAndGoesFromClearedWavesToBossAndWin()
    {
        var seen = new List<State>();
        LevelStageManager level = Level(seen);
        HPBar hp = Add<HPBar>();
        level.SetState(State.cave);
        // One wave short of FinalWave the cave must stay active; the increment before the next
        // check reaches FinalWave exactly.
        LevelManager.WaveLevel = LevelManager.FinalWave - 1;
        level.CheckState();
        Assert.Equal(State.cave, level.state);

        LevelManager.WaveLevel++;
        level.CheckState();
        // The win after the boss only shows up once frames have run, so two frames pass before
        // both events are checked.
        PlayerLoop.RunFrames(2);
        Assert.Equal(new[] { State.boss, State.win }, seen);

        level.SetState(State.cave);
        // Zero HP is checked from a fresh cave state, so the lose result can't be left over from
        // the earlier win.
        hp.HP = 0;
        level.CheckState();
        Assert.Equal(State.lose, level.state);
    }

    [Fact]
    public void TheBossIsBuiltFromItsTextureCountsShotsAndIsWonWhenCleared()
    {
        // Kind's second argument is the base hp; with the hpMultiplier curve held flat at 2, Stone
        // expects 3×2=6 and Iron 5×2=10 in the assertion below.
        BlockD stone = Kind("Stone", 3), iron = Kind("Iron", 5);
        Creator(stone, iron);
        Add<AbilitiesHolder>();
        // The two white pixels expect Stone blocks and the red one the Iron block; each asserted
        // position is its pixel offset by (1,3), so (0,0)→(1,3), (1,0)→(2,3), (1,1)→(2,4).
        var texture = new Texture2D(2, 2);
        texture.SetPixel(0, 0, Color.white);
        texture.SetPixel(1, 0, Color.red);
        texture.SetPixel(1, 1, Color.white);
        // The boss is created inactive so that all its fields are assigned before it is enabled.
        Boss boss = Add<Boss>(false);
        Make(false, boss.transform);
        (boss.bossesTexs, boss.shootsLeftText, boss.useSpellsPanel, boss.vfx) = (new[] { texture }, Label(), Make(false), Make(false));
        boss.powerfullBlocks = new List<BlockD> { iron };
        boss.excludeBlocks = new List<BlockD> { iron };
        boss.hpMultiplier = new AnimationCurve(new Keyframe(0, 2));
        boss.gameObject.SetActive(true);
        LevelStageManager level = Add<LevelStageManager>();

        level.SetState(State.boss);
        // Twenty frames give the boss time to build its blocks before they are collected.
        PlayerLoop.RunFrames(20);
        var blocks = Object.FindObjectsOfType<BlockMB>().Select(b => (b.id, b.hp, b.transform.position)).ToArray();
        Assert.Equal(new[] { ("Stone", 6, new Vector3(1, 3)), ("Iron", 10, new Vector3(2, 3)), ("Stone", 6, new Vector3(2, 4)) }, blocks);
        // Entering the boss state is expected to switch LevelManager to the boss stage, show 10
        // shots in the label and turn the playground on.
        Assert.Equal((LevelStage.boss, 10, "10", true), (LevelManager.LevelStage, Boss.ShootsLeft, boss.shootsLeftText.text, Playground.isOn));

        // Each new wave uses up one shot, 10 down to 9.
        LevelManager.NextWave();
        Assert.Equal(9, Boss.ShootsLeft);
        // With all blocks destroyed and a frame run so the destruction takes effect, CheckState
        // must report the win.
        BlockMB.DestroyAllBlocks();
        PlayerLoop.RunFrame();
        level.CheckState();
        Assert.Equal(State.win, level.state);
        // Restart clears both the shot counter and its label text.
        EventManager.OnRestart.Invoke();
        Assert.Equal((0, ""), (Boss.ShootsLeft, boss.shootsLeftText.text));
    }

    /// <summary>
    /// Builds a prefab carrying a ThingMB with the given id and title plus a BlockSaver, the
    /// components that saving and loading work with.
    /// </summary>
    static GameObject Prefab(string id, string title)
    {
        GameObject prefab = PlayerLoop.CreatePrefab(id);
        ThingMB thing = prefab.AddComponent<ThingMB>();
        (thing.id, thing.title) = (id, title);
        prefab.AddComponent<BlockSaver>();
        return prefab;
    }

    [Fact]
    public void SavedBlocksPowerUpsAndSpecialThingsComeBackAtTheirCells()
    {
        BlockCreator creator = Creator(Kind("Stone"));
        creator.powerUps = new[] { Prefab("Bomb", "PowerUp") };
        creator.specialBlocks = new[] { Prefab("Chest", "Special"), Prefab("Gem", "Special") };
        // The block is placed at x 2.7 with hp 1 of max 2 and is expected back at (2,3), so the
        // saved cell is an integer position rather than the raw float.
        BlockCreator.CreateBlock(new Vector3(2.7f, 3), creator.blockDs.order[0], 1, 2);
        BlockCreator.CreateThing(creator.powerUps[0], new Vector3(4, 5), 1, 1);
        BlockCreator.CreateThing(creator.specialBlocks[1], new Vector3(6, 7), 3, 3);
        Add<BlockSaver>();

        BlockSaver.SaveAllBlocks();
        // Unity destroys objects at the end of the frame, so a frame is run before loading;
        // otherwise the old things would still be found next to the reloaded ones.
        foreach (ThingMB thing in Object.FindObjectsOfType<ThingMB>())
            Object.Destroy(thing.gameObject);
        PlayerLoop.RunFrame();
        BlockSaver.LoadBlocks();

        var things = Object.FindObjectsOfType<ThingMB>().Select(t => (t.id, t.title, t.hp, t.transform.position)).ToArray();
        // The reloaded things keep their id, title, current hp and cell; the block comes back
        // titled Block even though Kind set only its id.
        Assert.Equal(new[] { ("Stone", "Block", 1, new Vector3(2, 3)), ("Bomb", "PowerUp", 1, new Vector3(4, 5)), ("Gem", "Special", 3, new Vector3(6, 7)) }, things);
    }

    [Fact]
    public void WithSavingOffNothingIsKept()
    {
        BlockCreator.CreateBlock(new Vector3(1, 1), Kind("Stone"), 1, 1);
        // The flag is switched back on before the assertion, so a failing assert cannot leave this
        // static setting disabled for later tests.
        BlockSaver.saveEnabled = false;
        BlockSaver.SaveAllBlocks();
        BlockSaver.saveEnabled = true;
        Assert.Empty(LoadingData.blocks);
    }

    [Fact]
    public void DropsAreCountedOverCraftsAndPickTheBlocksOfACave()
    {
        DropD ore = ScriptableObject.CreateInstance<DropD>(), coal = ScriptableObject.CreateInstance<DropD>();
        DropD ingot = ScriptableObject.CreateInstance<DropD>(), gem = ScriptableObject.CreateInstance<DropD>();
        // Ingot is made from ore and coal, so the cave 1 craft asking for ore and ingot counts ore
        // twice (once directly, once through the ingot) and coal once: (ore, 2), (coal, 1).
        ingot.madeFrom = new[] { ore, coal };
        CraftD early = ScriptableObject.CreateInstance<CraftD>(), late = ScriptableObject.CreateInstance<CraftD>();
        (early.caveRequired, early.requirements) = (1, new[] { new DropDCount(ore, 1), new DropDCount(ingot, 1) });
        (late.caveRequired, late.requirements) = (12, new[] { new DropDCount(gem, 1) });
        Add<AbilitiesHolder>().craftDs = new List<CraftD> { early, late };
        BlockD oreBlock = Kind("Ore", drops: ore), gemBlock = Kind("Gem", drops: gem), dirt = Kind("Dirt");
        // Dirt needs cave level 2; at cave 1 only the ore block is expected, while at cave 7 all
        // three blocks are.
        dirt.minCageLevelRequire = 2;
        Creator(oreBlock, gemBlock, dirt);

        Assert.Equal(new[] { (ore, 2), (coal, 1) }, DropDCount.GetDropsHits(1).Select(d => (d.dropD, d.count)));
        Assert.Equal(new[] { ore, coal, gem }, DropDCount.GetDropDs(7));
        Assert.Equal(new[] { oreBlock }, DropDCount.GetBlocksFromCage(1));
        Assert.Equal(new[] { oreBlock, gemBlock, dirt }, DropDCount.GetBlocksFromCage(7));
        Assert.Equal((2, 1), (DropDCount.GetDropCount(ore), DropDCount.GetDropCount(gem)));
    }

    [Fact]
    public void BlocksAreChosenByTheirPercent()
    {
        BlockD never = Kind("Never", percent: 0), always = Kind("Always", percent: 10);
        BlockCreator creator = Creator(never, always);
        // Fifty draws all return the 10-percent kind, so a kind with zero percent must never be
        // picked.
        Assert.All(Enumerable.Range(0, 50), _ => Assert.Equal(always, creator.ChooseBlockdByPercent(new List<BlockD> { never, always })));
    }

    [Fact]
    public void TheLightningStormBreaksTheBlocksHalfASecondIntoAWave()
    {
        // An inactive prestige button holds the storm's single value, 100.
        PrestigeButton storm = Add<PrestigeButton>(false);
        storm.values = new[] { 100 };
        Creator(Kind("Stone"));
        BlockCreator.CreateBlock(new Vector3(1, 1), Kind("Stone"), 5, 5);
        Add<LightingStormShooter>();

        LevelManager.NextWave();
        // After 25 frames the block must still stand, and ten frames later it must be broken,
        // bracketing the delay the storm waits after NextWave.
        PlayerLoop.RunFrames(25);
        Assert.False(BlockMB.NoBlocksLeft);
        PlayerLoop.RunFrames(10);
        Assert.True(BlockMB.NoBlocksLeft);
    }

    [Fact]
    public void TheProgressBarShowsTheWavesOfTheCave()
    {
        UniversalBar bar = Add<UniversalBar>(false);
        (bar.topPoint, bar.width) = (Make().transform, 10);
        ProgressBar progress = bar.gameObject.AddComponent<ProgressBar>();
        progress.LevelCounter = Label();
        (LevelManager.Cave, LevelManager.WaveLevel) = (2, 13);
        bar.gameObject.SetActive(true);
        PlayerLoop.RunFrame();
        Assert.Equal((3f, 10f, "7", new Vector3(3, 0)), (bar.value, bar.maxValue, progress.LevelCounter.text, bar.topPoint.localPosition));

        // One more wave lowers the counter from 7 to 6, so the counter shows the waves still left.
        LevelManager.NextWave();
        Assert.Equal("6", progress.LevelCounter.text);
    }
}
