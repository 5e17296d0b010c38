/*
 * Runs the boss stage. When the stage manager raises OnBoss, CallBoss shows the boss child and
 * starts a coroutine that spawns one block per white or red pixel of a random boss texture,
 * pausing 0.05 seconds between blocks. It then switches the level to the boss stage, and
 * BossInitialize shows the spells panel and the vfx. During the boss stage each new wave costs one
 * shot from a counter kept in the saved level data, and restart sets that counter to zero.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using TMPro;

public class Boss : MonoBehaviour
{
    public const int shootsToKill = 10;

    public const int powerUpPercent = 0;

    public const int spawnPercent = 100;

    public Texture2D[] bossesTexs;

    public Texture2D[] bossesTexsDebug;

    public TextMeshProUGUI shootsLeftText;

    public Gradient shootsLeftGradient;

    [HideInInspector]
    public List<BlockD> bossBlocks = new List<BlockD>();

    public List<BlockD> excludeBlocks;

    public List<BlockD> powerfullBlocks;

    public const float time = 0.05f;

    [Header("Difficulity")]
    public AnimationCurve hpMultiplier;

    public int hpMultiplierStartWave = 15;

    public int hpMultiplierLastWave = 40;

    public static Boss instance;

    public GameObject useSpellsPanel;

    public GameObject vfx;

    /// <summary>
    /// The count lives in the saved level data. The setter also rewrites the on-screen text, so it
    /// needs instance, which Awake sets; zero or less clears the text.
    /// </summary>
    public static int ShootsLeft
    {
        get => SaveLoad.LoadingData.levelData.bossShootsLeft;
        set
        {
            if (value > 0)
            {
                instance.shootsLeftText.text = value.ToString();
                // shootsToKill shots map to the end of the gradient. For example, 5 shots evaluates
                // it at 0.5.
                instance.shootsLeftText.color = instance.shootsLeftGradient.Evaluate((float)value / shootsToKill);
            }
            else
            {
                instance.shootsLeftText.text = string.Empty;
            }
            SaveLoad.LoadingData.levelData.bossShootsLeft = value;
        }
    }
    
    private void OnNextWave()
    {
        if(LevelManager.LevelStage == LevelStage.boss)
        {
            ShootsLeft--;
            vfx.SetActive(true);
        }
    }

    private void Awake()
    {
        instance = this;
        EventManager.OnRestart.AddListener(KillBoss);
        EventManager.OnNextWave.AddListener(OnNextWave);
        LevelStageManager.OnBoss.AddListener(CallBoss);
    }

    private void OnDestroy()
    {
        EventManager.OnRestart.RemoveListener(KillBoss);
        EventManager.OnNextWave.RemoveListener(OnNextWave);
        LevelStageManager.OnBoss.RemoveListener(CallBoss);
    }

    private Texture2D chosenBossTex;

    public void BossInitialize()
    {
        vfx.SetActive(true);
        // Assigns the saved value to itself only to refresh the text and colour through the
        // setter.
        ShootsLeft = SaveLoad.LoadingData.levelData.bossShootsLeft;
        BlockCreator.Instance.StormTut();
        useSpellsPanel.SetActive(true);
        Playground.isOn = true;
    }

    IEnumerator Start()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
    }

    public void CallBoss()
    {
        transform.GetChild(0).gameObject.SetActive(true);
        // A repeated call restarts the build instead of running two builds side by side.
        StopAllCoroutines();
        StartCoroutine(CreateBossBlocks());
    }

    public void KillBoss()
    {
        ShootsLeft = 0;
    }

    public IEnumerator CreateBossBlocks()
    {
        yield return new WaitForEndOfFrame();

        Playground.isOn = false;

        bossBlocks.Clear();
        // Copied into this list, so removing the powerful and excluded entries leaves
        // BlockCreator's list untouched.
        bossBlocks.AddRange(BlockCreator.Instance.blocksInCave);

        foreach (BlockD bl in powerfullBlocks)
        {
            if (bossBlocks.Contains(bl))
            {
                bossBlocks.Remove(bl);
            }
        }

        foreach (BlockD bl in excludeBlocks)
        {
            if (bossBlocks.Contains(bl))
            {
                bossBlocks.Remove(bl);
            }
        }

        ShootsLeft = shootsToKill;
        chosenBossTex = bossesTexs[Random.Range(0, bossesTexs.Length)];
        // Pixels are scanned column by column, and only exact white or exact red pixels spawn a
        // block.
        for (int x = 0; x < chosenBossTex.width; x++)
            for (int y = 0; y < chosenBossTex.height; y++)
            {
                if (chosenBossTex.GetPixel(x, y) == Color.white)
                {
                    SpawnBossBlock(x, y, BlockCreator.Instance.ChooseBlockdByPercent(bossBlocks));
                    yield return new WaitForSeconds(time);
                }
                else if (chosenBossTex.GetPixel(x, y) == Color.red)
                {
                    // Random.Range(0, 100) gives 0 to 99, so with powerUpPercent at 0 this never
                    // skips; a percent of 30 would leave about 30 of 100 red pixels empty.
                    if (Random.Range(0, spawnPercent) < powerUpPercent)
                        continue;

                    // Caves up to 5 always use the first powerful block, while later caves pick
                    // from the whole list by percent.
                    if (LevelManager.Cave > 5)
                    {
                        SpawnBossBlock(x, y, BlockCreator.Instance.ChooseBlockdByPercent(powerfullBlocks));
                    }
                    else
                    {
                        SpawnBossBlock(x, y, powerfullBlocks[0]);
                    }
                    yield return new WaitForSeconds(time);
                }
            }

        // Set only after every block is spawned, so OnNextWave counts no shots while the boss is
        // still being built.
        LevelManager.LevelStage = LevelStage.boss;
        BossInitialize();
    }

    public void SpawnBossBlock(int x, int y, BlockD blockD)
    {
        // Pixel (x, y) lands at grid cell (x+1, y+3). Both HP arguments are the block's base HP
        // scaled by the curve at the current cave: a base of 10 and a curve value of 1.5 give 15,
        // truncated toward zero.
        BlockCreator.CreateBlock(new Vector2(x + 1, y + 3), blockD,
            (int)(hpMultiplier.Evaluate(LevelManager.Cave) * BlockCreator.GetBlockHp(blockD)),
            (int)(hpMultiplier.Evaluate(LevelManager.Cave) * BlockCreator.GetBlockHp(blockD)));
    }
}
