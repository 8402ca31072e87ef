/*
 * Builds the player's plan for one turn. Each SelectIcon button paints the next slot with its
 * sprite and adds its effect to the temp counters; EqualityTemp then adds those counters to
 * Player, copies them to SituationManager and moves the clock, and ClearTemp resets the round.
 * selectButtonIndex is the next free slot: whole-turn actions need it at 0 and set it to 4 so
 * nothing else fits. temp_develop outlives EqualityTemp and is spent later by UpdatePlayerFinsh.
 */
using UnityEngine;
using UnityEngine.UI;

public class Select : MonoBehaviour
{

    [Header("选择槽相关")]
    public int selectButtonIndexMax = 2;
    public GameObject[] selectButton;
    public GameObject[] selectBox;
    public GameObject[] selectBox2;


    [Header("数值暂存")]
    public int temp_yuyue;
    public int temp_jie;
    public int temp_pilao;
    public int temp_zixin;
    public int temp_develop;
    public int temp_Hour;

    [Header("刷新图片物体")]
    public GameObject UIMask;

    [Header("选择盒子的叉叉")]
    public GameObject boxNo;
    public EventHappen eventManager;
    /// <summary>
    /// 0 means nothing chosen; ordinary picks raise it to at most 3, whole-turn actions set it to
    /// 4.
    /// </summary>
    public int selectButtonIndex;
    public DevelopeDisk developeDisk;

    public GameObject SelectPanle;
    public bool isGoBed;//是否抓人睡觉

    public GameObject player;
    public GameObject timeManager;
    public GameObject gameManager;

    private void Update()
    {
        if (selectButtonIndex == 0)//盒子会消失，所以又默认图片
        {
            // Runs every frame while the index is 0, so after a reset the three boxes keep showing
            // the mask sprite.
            selectBox[0].GetComponent<Image>().sprite = UIMask.GetComponent<Image>().sprite;
            selectBox[1].GetComponent<Image>().sprite = UIMask.GetComponent<Image>().sprite;
            selectBox[2].GetComponent<Image>().sprite = UIMask.GetComponent<Image>().sprite;
        }


    }

    //清空暂存
    public void ClearTemp()
    {
        selectButtonIndex = 0;

        temp_yuyue = 0;
        temp_jie = 0;
        temp_pilao = 0;
        temp_zixin = 0;

        temp_Hour = 0;

        temp_develop = 0;

        isGoBed = false;//去掉BUG。做完又被大家抓来睡觉

        gameManager.GetComponent<GameManager>().isDone = false;//每轮NPC事件也算一次




        // Seven counters, one per action: 0 SelectIcon0, 1 SelectIcon2, 2 SelectIcon3, 3
        // SelectIcon4, 4 SelectIcon5, 5 SelectIcon6, 6 SelectIcon1.
        SituationManager.Instance.LastActionArray[0] = 0;
        SituationManager.Instance.LastActionArray[1] = 0;
        SituationManager.Instance.LastActionArray[2] = 0;
        SituationManager.Instance.LastActionArray[3] = 0;
        SituationManager.Instance.LastActionArray[4] = 0;
        SituationManager.Instance.LastActionArray[5] = 0;
        SituationManager.Instance.LastActionArray[6] = 0;


    }

    //全部暂存赋予玩家
    public void EqualityTemp()
    {
        // Player totals are added to, while SituationManager's copies below are overwritten with
        // this turn's values only.
        player.GetComponent<Player>().Ability_yuyue += temp_yuyue;
        player.GetComponent<Player>().Ability_jie += temp_jie;
        player.GetComponent<Player>().Ability_pilao += temp_pilao;
        player.GetComponent<Player>().Ability_zixin += temp_zixin;


        //这个Temp数据是用来计算NPC交互的，比玩家慢一回合
        SituationManager.Instance.Ability_yuyue = temp_yuyue ;
        SituationManager.Instance.Ability_jie = temp_jie;
        SituationManager.Instance.Ability_pilao = temp_pilao;
        SituationManager.Instance.Ability_zixin = temp_zixin;

        if (eventManager.isBoxNo)//如果有“开局没做任何事”，那就要把他的盒子关了
        {
            eventManager.NODevelope.SetActive(false);
            eventManager.isBoxNo = false;
        }

        // NOAction is hidden on every apply, whether or not anything was chosen.
        eventManager.NOAction.SetActive(false);

        //再重置
         selectButtonIndexMax=2;


        selectButtonIndex = 0;
        temp_yuyue = 0;
        temp_jie = 0;
        temp_pilao = 0;
        temp_zixin = 0;
        SelectPanle.SetActive(false);


        //可能会为0，不然第二天会在早上4点打工
        if (temp_Hour != 0)
        {
            // gameHour is not wrapped here, so 22 + 4 gives 26 and is left to the time code.
            timeManager.GetComponent<TimeManager>().gameHour += temp_Hour;
            temp_Hour = 0;
        }

    }

    public void UpdatePlayerFinsh()//计算发展度
    {
        // One EqualityPower call per SelectIcon0 pick: temp_develop 2 gives two calls, then the
        // count is cleared.
        if (temp_develop > 0)
        {
            for (int i = temp_develop; i > 0; i--)
            {
                developeDisk.EqualityPower();
            }
            temp_develop = 0;
        }

    }


    //当是0的时候，可以安排内容，否则就要应用内容了

    public void SelectIcon0()//建立自信
    {

        //自定义难免无法控制，所以大于的情况下清零
        if (selectButtonIndex <= selectButtonIndexMax)
        {
            // With the index at 1 this paints the second box; three picks leave it at 3 and the
            // guard then refuses more.
            selectBox[selectButtonIndex].GetComponent<Image>().sprite = selectButton[0].GetComponent<Image>().sprite;
            selectButtonIndex++;
            temp_develop++;
            temp_zixin += 1;
            SituationManager.Instance.LastActionArray[0]++;
        }


    }


    public void SelectIcon1()//写项目
    {
        if (selectButtonIndex == 0)//这个事件第一使用，所以写死(项目任务书是玩家每回合正常做事后的事件，不状态自行做)
        {
            selectBox[selectButtonIndex].GetComponent<Image>().sprite = selectButton[1].GetComponent<Image>().sprite;

            // Besides crossing out boxes 1 and 2, this action raises absorbMaxNum, so
            // OffOtherTempTip needs one more close click before clearing tips.
            selectBox[1].GetComponent<Image>().sprite = boxNo.GetComponent<Image>().sprite;
            selectBox[2].GetComponent<Image>().sprite = boxNo.GetComponent<Image>().sprite;

            //写项目和能力无关，只和时间和自信有关
            gameManager.GetComponent<GameManager>().absorbMaxNum ++;//指角色吸走NPC的事件

            gameManager.GetComponent<GameManager>().isDone = true;//当次事件只执行一次

            selectButtonIndex = 4;//填满安排槽
            SituationManager.Instance.LastActionArray[6]++;
        }

    }
    public void SelectIcon2()//吃零食
    {
        if (selectButtonIndex <= selectButtonIndexMax)
        {
            selectBox[selectButtonIndex].GetComponent<Image>().sprite = selectButton[2].GetComponent<Image>().sprite;
            selectButtonIndex++;
            // Two snacks in one turn give temp_yuyue 12 and temp_jie 12, with temp_pilao
            // unchanged.
            temp_yuyue += 6;
            temp_jie += 6;
            temp_pilao += 0;

            SituationManager.Instance.LastActionArray[1]++;
        }

    }
    public void SelectIcon3()//吃饭
    {
        // A meal takes the whole turn, so it is allowed only while no slot is filled.
        if (selectButtonIndex == 0)//吃饭占满整回合，显示在第一格
        {
            selectBox[0].GetComponent<Image>().sprite = selectButton[3].GetComponent<Image>().sprite;//选中的格子变成选中的图片
            selectBox[1].GetComponent<Image>().sprite = boxNo.GetComponent<Image>().sprite;//后面的格子变成红叉
            selectBox[2].GetComponent<Image>().sprite = boxNo.GetComponent<Image>().sprite;//后面的格子变成红叉

            // temp_jie goes up by 45 and temp_pilao down by 10; index 4 then blocks all other
            // picks until reset.
            temp_jie += 45;
            temp_pilao -= 10;

            selectButtonIndex = 4;
            SituationManager.Instance.LastActionArray[2]++;
        }

    }
    public void SelectIcon4()//散步
    {
        if (selectButtonIndex <= selectButtonIndexMax)
        {
            selectBox[selectButtonIndex].GetComponent<Image>().sprite = selectButton[4].GetComponent<Image>().sprite;
            selectButtonIndex++;
            // Each walk adds 5 to temp_yuyue and takes 2 from temp_pilao; three walks give 15 and
            // -6.
            temp_yuyue += 5;
            temp_jie += 0;
            temp_pilao -= 2;
            SituationManager.Instance.LastActionArray[3]++;
        }

    }
    public void SelectIcon5()//打游戏
    {
        if (selectButtonIndex <= selectButtonIndexMax)
        {
            selectBox[selectButtonIndex].GetComponent<Image>().sprite = selectButton[5].GetComponent<Image>().sprite;
            selectButtonIndex++;
            // Three games in one turn total temp_yuyue 60, temp_pilao 15 and temp_zixin -9.
            temp_yuyue += 20;
            temp_jie += 0;
            temp_pilao += 5;
            temp_zixin -= 3;
            SituationManager.Instance.LastActionArray[4]++;
        }

    }
    public void SelectIcon6()//睡觉
    {
        if (selectButtonIndex == 0)
        {
            selectBox[0].GetComponent<Image>().sprite = selectButton[6].GetComponent<Image>().sprite;//选中的格子变成选中的图片
            selectBox[1].GetComponent<Image>().sprite = boxNo.GetComponent<Image>().sprite;//后面的格子变成红叉
            selectBox[2].GetComponent<Image>().sprite = boxNo.GetComponent<Image>().sprite;//后面的格子变成红叉

            // temp_Hour 4 makes EqualityTemp move the clock four hours on; other actions leave it
            // at 0, so the hour stays.
            temp_yuyue += 40;
            temp_jie += 0;
            temp_pilao -= 100;

            selectButtonIndex = 4;
            temp_Hour = 4;

            // Stays true until ClearTemp or Loading.NoGoBed clears it.
            isGoBed = true;
            SituationManager.Instance.LastActionArray[5]++;
        }

    }
}
