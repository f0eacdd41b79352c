using UnityEngine;

/// <summary>
/// The scene's one script: starts the managers in order, then each frame handles the keys and
/// removes finished sounds.
/// </summary>
public class GameMain : MonoBehaviour
{
    public static GameMain Instance;

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        Singletone<DataLoad>.Instance.DataLoadforTxt();
        Singletone<DataLoad>.Instance.AllDataLoad();
        Singletone<OptionManager>.Instance.Init();
        Singletone<AudioManager>.Instance.Init();
        Singletone<AchivementManager>.Instance.Init();
        Singletone<HandleManager>.Instance.Init();
        Singletone<SaveLoad>.Instance.EnterGameHandleSave();
        Singletone<LevelManager>.Instance.Init();
        Singletone<StageManager>.Instance.Init();
        Singletone<CGShowManager>.Instance.Init();
        Singletone<UIManager>.Instance.Init();
        Singletone<StageManager>.Instance.EnterStage();
    }

    private void Update()
    {
        Singletone<HandleManager>.Instance.HandleGameController();
        Singletone<AudioManager>.Instance.Update();
    }
}
