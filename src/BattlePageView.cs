/*
 * Drives the battle screen's HUD from LevelManager state: step count, level name, and fragment
 * images that stay transparent unless their number appears in GoldCount. Init finds the buttons
 * and labels by child path and hides the panel under BGTrans. OpenPage rebinds the three buttons,
 * and OnRefreshUI redraws everything from the manager each time it runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BattlePageView : PageViewBase
{
    public Label StepCount;
    public Label LevelName;
    private DSGameButton ShowBtn;
    private DSGameButton HideBtn;
    private DSGameButton RePlayBtn;
    public Transform BGTrans;
    public List<Image> MapFragmentImageList = new List<Image>();
    public List<Image> RightFragmentList = new List<Image>();
    public List<Image> RightGoldList = new List<Image>();
    public override void Init(params object[] option)
    {
        base.Init(option);
        HideBtn = transform.Find("BG/HideBtn").GetComponent<DSGameButton>();
        ShowBtn = transform.Find("RightTran/Button").GetComponent<DSGameButton>();
        RePlayBtn = transform.Find("RePlayBtn").GetComponent<DSGameButton>();
        StepCount = transform.Find("Step/StepCount").GetComponent<Label>();
        LevelName = transform.Find("LevelName").GetComponent<Label>();
        BGTrans.gameObject.SetActive(false);
    }
    public override void OpenPage()
    {
        base.OpenPage();
        // The panel is hidden on every open and its flag cleared, so the first press shows it.
        ISshow = false;
        BGTrans.gameObject.SetActive(false);
        // Show and hide both call the same toggle, so either button flips the panel. AddEvent
        // replaces old listeners, so reopening the page does not stack handlers.
        ShowBtn.AddEvent(() => { ShowGold(); });
        HideBtn.AddEvent(() => { ShowGold(); });
        RePlayBtn.AddEvent(() => { Singletone<StageManager>.Instance.EnterStage(); });
    }

    bool ISshow;
    protected override void OnRefreshUI(params object[] option)
    {
        base.OnRefreshUI(option);
        // Counts above 999 leave the label unchanged, so it keeps showing the last value that
        // fitted.
        if (Singletone<LevelManager>.Instance.PlayerStep <= 999)
        {
            StepCount.LabelText = ":" + Singletone<LevelManager>.Instance.PlayerStep.ToString();
        }
        LevelName.LabelText = Singletone<LevelManager>.Instance.LevelName;
        for (int i = 0; i < MapFragmentImageList.Count; i++)
        {
            // Every fragment image in both lists is made fully transparent first, so only the
            // values now in GoldCount end up lit after the loop below.
            MapFragmentImageList[i].color = new Color(1, 1, 1, 0f);
        }
        for (int i = 0; i < RightFragmentList.Count; i++)
        {
            RightFragmentList[i].color = new Color(1, 1, 1, 0f);
        }

        for (int i = 0; i < Singletone<LevelManager>.Instance.GoldCount.Count; i++)
        {
            // Each stored value picks the same slot in both lists at value - 1, and values 13 and
            // 14 light no image. For example, a value of 5 makes index 4 opaque in
            // MapFragmentImageList and in RightFragmentList.
            if (Singletone<LevelManager>.Instance.GoldCount[i] == 13 || Singletone<LevelManager>.Instance.GoldCount[i] == 14)
            {
                continue;
            }
            MapFragmentImageList[Singletone<LevelManager>.Instance.GoldCount[i] - 1].color = new Color(1, 1, 1, 1);
            RightFragmentList[Singletone<LevelManager>.Instance.GoldCount[i] - 1].color = new Color(1, 1, 1, 1);

        }

    }

    public void ShowGold()
    {
        if (!ISshow)
        {
            ISshow = true; BGTrans.gameObject.SetActive(true);

        }
        else
        {
            ISshow = false; BGTrans.gameObject.SetActive(false);
        }
    }
}
