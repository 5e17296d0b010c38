/*
 * Shows wave progress: the bar spans StartWave to FinalWave and the label counts the waves left,
 * refreshed at Start and on each OnNextWave.
 */
using UnityEngine;
using TMPro;

public class ProgressBar : MonoBehaviour
{
    public TextMeshProUGUI LevelCounter;
    static public ProgressBar instance;
    UniversalBar bar;

    private void Awake()
    {
        bar = GetComponent<UniversalBar>();
        EventManager.OnNextWave.AddListener(UpdateBar);
    }

    private void OnDestroy()
    {
        EventManager.OnNextWave.RemoveListener(UpdateBar);
    }

    private void Start()
    {
        UpdateBar();
    }

    /// <summary>
    /// Example: StartWave 10, FinalWave 20 and WaveLevel 13 give range 0 to 10, value 3 and label
    /// "7".
    /// </summary>
    void UpdateBar ()
    {
        bar.minValue = 0;
        bar.maxValue = LevelManager.FinalWave - LevelManager.StartWave;

        bar.SetValue(LevelManager.WaveLevel - LevelManager.StartWave);

        LevelCounter.text = (LevelManager.FinalWave - LevelManager.WaveLevel).ToString();
    }
}
