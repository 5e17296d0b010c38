/*
 * Prestige panel that compares the best cave reached with milestone thresholds, shows the gear
 * reward and lets the player reset progress. Awake places one marker per milestone along
 * prestigeBar, and OnEnable refreshes the bar, the reward text and the button state. Both reset
 * methods clear abilities, slots and saved blocks, set the stage fields to 1, fire OnRestart and
 * load the "Loading" scene. Only RestartProgressAndGetGears grants gears, and only RestartProgress
 * resets CaveMaxHighScore.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class PresigePanel : MonoBehaviour
{
    public static int[] reward = { 3, 4, 5, 6 };

    /// <summary>
    /// Parallel with targetGearsCount: entry i is a cave threshold and targetGearsCount[i] is its
    /// reward.
    /// </summary>
    public int[] targetCages;
    public int[] targetGearsCount;

    public UniversalBar prestigeBar;

    public Button yesButton;
    public TextMeshProUGUI youWillGetGearsText;

    public GameObject panel;

    public VectorArray pos;

    public GameObject GetGearsInfoPanel;
    public GameObject GetGearsPanel;

    public const int CaveReachForPrestige = 30;

    public GameObject unit;

    public Transform starsTransform;

    /// <summary>
    /// Held in the loaded save data; Prestiges is the per-skill level array that SkillButton reads
    /// through Levels.
    /// </summary>
    public static int PrestigeLevel { get { return SaveLoad.LoadingData.levelData.prestige; } set { SaveLoad.LoadingData.levelData.prestige = value; } }
    public static int[] Prestiges { get { return SaveLoad.LoadingData.prestige; } }

    public void Update()
    {
        if (Input.GetKeyDown(KeyCode.F))
        {
            prestigeBar.AddValue(1);
        }
    }

    /// <summary>
    /// Scans from the last threshold down and returns the first reward whose threshold CaveMax
    /// reaches. Example: thresholds {10, 20, 30}, rewards {1, 2, 4}, CaveMax 25 gives 2, and
    /// CaveMax 5 gives 0.
    /// </summary>
    public int GetGearsCount ()
    {
        for (int i = targetCages.Length - 1; i >= 0; i--)
        {
            if (LevelManager.CaveMax >= targetCages[i]) return targetGearsCount[i];
        }
        return 0;
    }

    void Awake()
    {
        // The bar is set to each threshold only to move topPoint there, so each copy of unit lands
        // on its milestone; OnEnable restores the real value.
        for (int i = 0; i < targetCages.Length; i++)
        {
            var el = Instantiate(unit, unit.transform.parent);
            prestigeBar.SetValue(targetCages[i]);
            el.transform.position = prestigeBar.topPoint.transform.position;
            // The first child of unit must hold the reward label and the second the threshold
            // label, each as a grandchild.
            el.transform.GetChild(0).GetChild(0).GetComponent<TextMeshProUGUI>().text = "+" + targetGearsCount[i].ToString();
            el.transform.GetChild(1).GetChild(0).GetComponent<TextMeshProUGUI>().text = targetCages[i].ToString();
        }
        unit.SetActive(false);
    }

    void OnEnable ()
    {
        prestigeBar.SetValue(LevelManager.CaveMax);
        yesButton.interactable = GetGearsCount() != 0;

        youWillGetGearsText.text = "+" + GetGearsCount().ToString();

        // Needs at least one threshold; the panel and position variant 1 show only once the best
        // cave passes the first one.
        if (LevelManager.CaveMaxHighScore > targetCages[0])
        {
            panel.SetActive(true);
            pos.SetLocalPosFromVector(1);
        }
        else
        {
            panel.SetActive(false);
            pos.SetLocalPosFromVector(0);
        }

        for (int i = 0; i < starsTransform.childCount; i++)
            starsTransform.GetChild(i).gameObject.SetActive(false);

    }

    public void RestartProgressAndGetGears()
    {
        // this will reset abilities
        foreach (var item in SaveLoad.LoadingData.abilitiesData)
        {
            item.level = 0;
        }

        foreach (var item in SaveLoad.LoadingData.slotData)
        {
            item.count = 0;
            item.itemId = -1;
        }

        if (SaveLoad.LoadingData.blocks != null)
        {
            for (int i = 0; i < SaveLoad.LoadingData.blocks.Length; i++)
            {
                SaveLoad.LoadingData.blocks[i].hp = 1;
                SaveLoad.LoadingData.blocks[i].initialHp = 2;
                SaveLoad.LoadingData.blocks[i].title = "Block";
                SaveLoad.LoadingData.blocks[i].blockIdTitle = "BlockGround";
            }
        }

        // The reward is read before any stage field is reset.
        GearCounter.ValueSet(GearCounter.Value + GetGearsCount());

        PrestigeLevel += GetGearsCount();
            print(PrestigeLevel);

        SaveLoad.LoadingData.levelData.stage = 1;
        // OnRestart listeners see stage at 1 but stageMax not yet reset.
        EventManager.OnRestart.Invoke();

        SaveLoad.LoadingData.levelData.stageMax = 1;

        SceneManager.LoadScene("Loading");
    }

    public void RestartProgress()
    {
        // this will reset abilities
        foreach (var item in SaveLoad.LoadingData.abilitiesData)
        {
            item.level = 0;
        }

        foreach (var item in SaveLoad.LoadingData.slotData)
        {
            item.count = 0;
            item.itemId = -1;
        }

        if (SaveLoad.LoadingData.blocks != null)
        {
            for (int i = 0; i < SaveLoad.LoadingData.blocks.Length; i++)
            {
                SaveLoad.LoadingData.blocks[i].hp = 1;
                SaveLoad.LoadingData.blocks[i].initialHp = 2;
                SaveLoad.LoadingData.blocks[i].title = "Block";
                SaveLoad.LoadingData.blocks[i].blockIdTitle = "BlockGround";
            }
        }

        SaveLoad.LoadingData.levelData.stage = 1;
        EventManager.OnRestart.Invoke();

        SaveLoad.LoadingData.levelData.stageMax = 1;
        // Resetting the best score hides the panel on the next enable whenever the first threshold
        // is 1 or more.
        LevelManager.CaveMaxHighScore = 1;

        SceneManager.LoadScene("Loading");
    }

    public void OnGetGearsButtonClick ()
    {
        GetGearsPanel.SetActive(true);
    }
}
