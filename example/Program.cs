// The host's part: builds the game scene in code, as Unity would load it, then runs the
// stand-in's player loop with one input per line of standard input:
//   click X Y   a left click at that world point
//   key NAME    a key press, such as Escape or F
//   frames N    N frames
// After each it runs frames until the turret is ready and prints the game's state.
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public static class Program
{
    static GameObject Make(string name, bool active = true)
    {
        var gameObject = new GameObject(name);
        gameObject.SetActive(active);
        return gameObject;
    }

    static TextMeshProUGUI Label(string name)
    {
        return Make(name).AddComponent<TextMeshProUGUI>();
    }

    static BlockD Kind(string title, int hp, int percent)
    {
        BlockD blockD = ScriptableObject.CreateInstance<BlockD>();
        blockD.title = title;
        blockD.hp = hp;
        blockD.percent = percent;
        return blockD;
    }

    public static void Main()
    {
        // Stone has 2 hp and weight 70, Iron 4 hp and weight 30, so a weighted pick gives Stone 70
        // times in 100.
        BlockD stone = Kind("Stone", 2, 70), iron = Kind("Iron", 4, 30);
        BlockDs blockDs = ScriptableObject.CreateInstance<BlockDs>();
        blockDs.order = new[] { stone, iron };
        Make("BlockCreator").AddComponent<BlockCreator>().blockDs = blockDs;
        // Rows follow AbilityType order and columns the level; with every saved level at 0 in a
        // new game, GetValue gives 2 for boomerang and 5 for rockBall.
        Make("AbilitiesHolder").AddComponent<AbilitiesHolder>().values = new[] { new[] { 2, 3 }, new[] { 5, 6 }, new[] { 2, 3 } };
        Make("HPBar").AddComponent<HPBar>();
        Make("Roulette").AddComponent<Roulette>();
        Make("Gears").AddComponent<TextMeshProUGUI>().gameObject.AddComponent<GearCounter>();
        Make("Tools").AddComponent<TextMeshProUGUI>().gameObject.AddComponent<ToolsCounter>();
        Make("Gold").AddComponent<TextMeshProUGUI>().gameObject.AddComponent<GoldCounter>();

        NotEnoughAssets notEnough = Make("NotEnoughAssets", false).AddComponent<NotEnoughAssets>();
        PlayerLoop.SetField(notEnough, "coinImage", Make("CoinImage"));
        PlayerLoop.SetField(notEnough, "toolsImage", Make("ToolsImage"));
        PlayerLoop.SetField(notEnough, "text", Label("Shortfall"));
        GUIManager gui = Make("GUIManager").AddComponent<GUIManager>();
        gui.notEnoughAssets = notEnough;
        gui.succed = Make("Succeed", false);

        // Top is parented to the bar because UniversalBar.SetValue moves it by localPosition,
        // along the bar's width.
        GameObject wave = Make("WaveProgress");
        UniversalBar bar = wave.AddComponent<UniversalBar>();
        bar.topPoint = Make("Top").transform;
        bar.topPoint.SetParent(wave.transform);
        wave.AddComponent<ProgressBar>().LevelCounter = Label("WavesLeft");

        // The boss texture is 6 by 3 and white, except for one red pixel at x 2, y 1.
        Texture2D bossTexture = new Texture2D(6, 3);
        for (int x = 0; x < 6; x++)
            for (int y = 0; y < 3; y++)
                bossTexture.SetPixel(x, y, x == 2 && y == 1 ? Color.red : Color.white);
        // The boss and its body start inactive, and the boss is switched on only after its fields
        // are set, since Unity runs a component's Awake and OnEnable when its object becomes
        // active.
        GameObject bossObject = Make("Boss", false);
        Make("BossBody", false).transform.SetParent(bossObject.transform);
        Boss boss = bossObject.AddComponent<Boss>();
        boss.bossesTexs = new[] { bossTexture };
        boss.shootsLeftText = Label("ShootsLeft");
        boss.powerfullBlocks = new List<BlockD> { iron };
        // The curve gives 1 at key 1 and 3 at key 10.
        boss.hpMultiplier = new AnimationCurve(new Keyframe(1, 1), new Keyframe(10, 3));
        boss.useSpellsPanel = Make("UseSpells", false);
        boss.vfx = Make("BossVfx", false);
        bossObject.SetActive(true);

        Playground playground = Make("Playground").AddComponent<Playground>();
        // A centre of (4.5, 8) and a size of 11 by 18 span x -1 to 10 and y -1 to 17. The turret
        // at y 0 and every block lie inside, and a ball that passes y 17 kills itself.
        playground.transform.position = new Vector3(4.5f, 8);
        playground.size = new Vector2(11, 18);
        // The ball starts inactive: Turret.Shoot activates it, and the turret counts the shot as
        // finished once the ball is inactive again.
        GameObject ballObject = Make("Ball", false);
        ballObject.AddComponent<Movement>();
        ballObject.AddComponent<UniversallBall>().abilityType = AbilityType.boomerang;
        Turret turret = Make("Turret").AddComponent<Turret>();
        turret.transform.position = new Vector3(4.5f, 0);
        turret.ball = ballObject.GetComponent<Ball>();

        LevelStageManager level = Make("LevelStageManager").AddComponent<LevelStageManager>();
        // CheckState goes in as an inspector listener, so it runs ahead of any listener added in
        // code.
        PlayerLoop.AddPersistentListener(Make("OnShootCompleted").AddComponent<OnTurretShootCompleted>().actions, level.CheckState);
        // Eight columns by four rows give 32 blocks: the top row, at y 11, is Iron with 4 hp, and
        // the rest are Stone with 2.
        for (int x = 1; x <= 8; x++)
            for (int y = 8; y <= 11; y++)
                BlockCreator.CreateBlock(new Vector3(x, y), y == 11 ? iron : stone, y == 11 ? 4 : 2, y == 11 ? 4 : 2);
        level.SetState(LevelStageManager.LevelState.cave);
        PlayerLoop.RunFrame();
        Print(level);

        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Empty entries are dropped, so extra spaces between words still parse.
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 3 && words[0] == "click" && float.TryParse(words[1], out float x) && float.TryParse(words[2], out float y))
                PlayerLoop.Click(new Vector2(x, y));
            else if (words.Length == 2 && words[0] == "key" && Enum.TryParse(words[1], out KeyCode key))
            {
                // A frame runs here because a ready turret makes the wait below run no frames, and
                // the key must be handled before the print.
                PlayerLoop.PressKey(key);
                PlayerLoop.RunFrame();
            }
            else if (words.Length == 2 && words[0] == "frames" && int.TryParse(words[1], out int frames))
                PlayerLoop.RunFrames(frames);
            else
            {
                Console.WriteLine("can't read: " + line);
                // An unreadable line runs no frames and prints no state.
                continue;
            }
            // The wait is capped at 10000 frames, so a shot that never ends can't keep the loop
            // from printing.
            for (int i = 0; i < 10000 && turret.turretState != TurretState.ready; i++)
                PlayerLoop.RunFrame();
            Print(level);
        }
    }

    static void Print(LevelStageManager level)
    {
        Console.WriteLine($"state {level.State}, cave {LevelManager.Cave}, wave {LevelManager.WaveLevel}, boss shots {Boss.ShootsLeft}, "
            + $"blocks {UnityEngine.Object.FindObjectsOfType<BlockMB>().Length}, gears {GearCounter.Value}, tools {ToolsCounter.Tools}, gold {GoldCounter.Gold}");
    }
}
