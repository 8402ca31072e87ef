/*
 * Relay methods that each pass a call on to one of the referenced managers or canvases, so one
 * component can drive the steps of a turn: development, events, control switching, ability checks,
 * ranking, canvas swap and plot checks. It keeps no state beyond these references, and the order
 * of the steps is left to whoever calls it.
 */
using UnityEngine;
using TMPro;

public class Loading : MonoBehaviour
{

    public GameObject MainCanvas;
    public GameObject LoadingCanvas;
    public GameObject RankingListManger;//排行榜面板


    public SituationManager situationManager;
    public Player playerManager;
    public ControlManager controlManager;
    public EventHappen eventManager;
    public UIManager uiManager;

    public NpcEvent npcEvent;

    /// <summary>
    /// Player development runs before the NPC calculation; Select is looked up on the uiManager
    /// object.
    /// </summary>
    public void CalculateEveryoneFinsh()
    {
        //角色发展立绘
        uiManager.GetComponent<Select>().UpdatePlayerFinsh();

        //计算NPC发展值
        npcEvent.NpcCalculateFinish();
    }

    public void EventOn()
    {
        eventManager.IndexSelect();

        playerManager.AddUI();

    }

    public void NoGoBed()
    {
        // Goes through the UIManager singleton, not the uiManager field.
        UIManager.Instance.GetComponent<Select>().isGoBed = false;

    }

    public void SwitchControl()
    {
        controlManager.SwitchState();

    }

    public void UpdatePlayerAbility()
    {
        playerManager.NextSubAbility();
    }

    public void AbilityEnd()//检测能力以及恢复屏幕
    {
        playerManager.CheckAbilityNum();
        playerManager.CheckAbilityCheck();

        uiManager.ReturnSlide();
    }

    public void AbilityUpdate()
    {
        uiManager.SwitchPowerTextColor();
    }

    public void UpdateRankingList()//排行榜更新
    {
        RankingListManger.GetComponent<RankingList>().SortGroup();
    }

    public void AtctiveMainCanvas()
    {
        MainCanvas.SetActive(true);
        LoadingCanvas.SetActive(false);
    }

    public void UpdateSituation()
    {
        situationManager.BrithText();
        
        npcEvent.NpcEventHappen();
    }

    public void UpdatPlot()//剧情更新
    {  
        UIManager.Instance.CheckPaperUI();
    }

  
}
