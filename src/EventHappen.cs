/*
 * Rolls random events for the current turn, applies their effects and lists them in a TextMeshPro
 * text. IndexSelect reads the period label and hour from the TimeManager on timeManager and runs a
 * fixed group of rolls. Each roll draws 0 to 99. On a hit it shows that event's object, adds
 * deltas to the Player component through SwitchPower and SwitchAbility, applies the same ability
 * deltas to SituationManager.Instance, and appends a colored line to EventText. Some hits also
 * show NOAction or NODevelope and change uiManager or isBoxNo. The OffPaperUI methods each hide
 * one PaperUI entry.
 */
using TMPro;//文字库
using UnityEngine;

//突发性事件控制类
public class EventHappen : MonoBehaviour
{
    [Header("傍晚事件")]
    public GameObject[] bangwan_bad;
    public GameObject[] bangwan_good;
    [Header("凌晨事件")]
    public GameObject[] lincheng_bad;
    public GameObject[] lincheng_good;
    [Header("早上事件")]
    public GameObject[] zaoshang_bad;
    public GameObject[] zaoshang_good;
    [Header("下午事件")]
    public GameObject[] xiawu_bad;
    public GameObject[] xiawu_good;

    /// <summary>
    /// Holds the latest 0 to 99 roll; each roll method overwrites it, so after IndexSelect only the
    /// final roll is left.
    /// </summary>
    public int index = 0;
    /// <summary>
    /// Count of events that fired this turn: IndexSelect sets it to 0 and each hit adds 1.
    /// </summary>
    public int temp = 0;
    /// <summary>
    /// Needs at least 14 entries for OffPaperUI0 to OffPaperUI13.
    /// </summary>
    public GameObject[] PaperUI;
    public GameObject timeManager;
    public GameObject player;
    /// <summary>
    /// The events that reduce actions set selectButtonIndexMax on this component to 1.
    /// </summary>
    public Select uiManager;
    [Header("禁止开发和减少行动")]
    public GameObject NODevelope;
    public GameObject NOAction;
    /// <summary>
    /// Set to true by both xiawu bad events; nothing in this class sets it back to false.
    /// </summary>
    public bool isBoxNo = false;
    [Header("获取事件文字")]
    public GameObject EventText;
    //下一回合的索引选择判断
    public void IndexSelect()
    {
        temp = 0;
        // The four checks are separate ifs on distinct labels, so at most one runs. At the hour
        // each branch singles out (18, 0, 6 or 12), the group tied to the label before it in the
        // order "下午", "傍晚", "凌晨", "早上" is rolled instead. For example, "傍晚" at 18 rolls the xiawu
        // group.
        if (timeManager.GetComponent<TimeManager>().gameduration == "傍晚")
        {
            if (timeManager.GetComponent<TimeManager>().gameHour == 18)
            {
                // Rolls in a group are independent, so several events can fire in one turn. For
                // the xiawu group the chance of none is 0.92 × 0.90 × 0.45 ≈ 0.37.
                Index_xiawu_bad1();
                Index_xiawu_bad2();
                Index_xiawu_good1();
            }
            else
            {
                // Chance that no bangwan event fires: 0.40 × 0.80 × 0.70 × 0.92 ≈ 0.21.
                Index_bangwan_bad1();
                Index_bangwan_bad2();
                Index_bangwan_good1();
                Index_bangwan_good2();
            }
        }
        if (timeManager.GetComponent<TimeManager>().gameduration == "凌晨")
        {
            if (timeManager.GetComponent<TimeManager>().gameHour == 0)
            {
                Index_bangwan_bad1();
                Index_bangwan_bad2();
                Index_bangwan_good1();
                Index_bangwan_good2();
            }
            else
            {
                // Chance that no lincheng event fires: 0.50 × 0.80 × 0.93 × 0.40 ≈ 0.15.
                Index_lincheng_bad1();
                Index_lincheng_bad2();
                Index_lincheng_bad3();
                Index_lincheng_good1();
            }
        }
        if (timeManager.GetComponent<TimeManager>().gameduration == "早上")
        {
            if (timeManager.GetComponent<TimeManager>().gameHour == 6)
            {
                Index_lincheng_bad1();
                Index_lincheng_bad2();
                Index_lincheng_bad3();
                Index_lincheng_good1();
            }
            else
            {
                Index_zaoshang_bad1();
                Index_zaoshang_bad2();
                Index_zaoshang_good1();
            }
        }
        if (timeManager.GetComponent<TimeManager>().gameduration == "下午")
        {
            if (timeManager.GetComponent<TimeManager>().gameHour == 12)
            {
                Index_zaoshang_bad1();
                Index_zaoshang_bad2();
                Index_zaoshang_good1();
            }
            else
            {
                Index_xiawu_bad1();
                Index_xiawu_bad2();
                Index_xiawu_good1();
            }
        }
    }

    #region 判断事件
    #region-傍晚部分事件
    public void Index_bangwan_bad1()
    {
        // Random.Range(0, 100) excludes 100, so index < 60 hits on 60 of 100 values, a 60% chance.
        // Every other roll uses the same pattern with its own threshold.
        index = Random.Range(0, 100);
        if (index < 60)
        {
            //蚊子
            bangwan_bad[0].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(-2, 0, 0, 0);
            // Only the first hit of a turn still finds the placeholder and clears it; later hits
            // append after the earlier lines. The match is exact, so any other text is kept.
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            // Each line carries its own color tag and ends with a newline, so the next hit starts
            // on a new line.
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">蚊子:(愉悦值-2)\n";
            temp++;
            // Ability deltas go to both the Player and SituationManager.Instance. Changing an
            // event's numbers means changing both calls and the display line.
            SituationManager.Instance.Ability_yuyue -= 2;
        }
    }
    public void Index_bangwan_bad2()
    {
        index = Random.Range(0, 100);
        if (index < 20)
        {
            bangwan_bad[1].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(-5, 0, 0, 0);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">宿舍查寝:(愉悦值-5，行动数减少)\n";
            temp++;
            //减少行动力
            NOAction.SetActive(true);
            // This is assigned, not decremented, so several action-reducing hits in one turn still
            // leave it at 1.
            uiManager.selectButtonIndexMax = 1;
            SituationManager.Instance.Ability_yuyue -= 5;
        }
    }
    public void Index_bangwan_good1()
    {
        index = Random.Range(0, 100);
        if (index < 30)
        {
            //宵夜
            bangwan_good[0].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(0, 12, 0, 0);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"purple\">宿舍宵夜:(饱食值+12)\n";
            temp++;
            SituationManager.Instance.Ability_jie += 12;
        }
    }
    public void Index_bangwan_good2()
    {
        index = Random.Range(0, 100);
        if (index < 8)
        {
            //福利蛋糕
            bangwan_good[1].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(10, 12, 0, 0);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"purple\">生日蛋糕:(愉悦值+10，饱食度+12)\n";
            temp++;
            SituationManager.Instance.Ability_yuyue += 10;
            SituationManager.Instance.Ability_jie += 12;
        }
    }
    #endregion
    #region-凌晨部分事件
    public void Index_lincheng_bad1()
    {
        index = Random.Range(0, 100);
        if (index < 50)
        {
            //吵醒舍友
            lincheng_bad[0].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(0, 0, 0, -2);

            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">吵醒舍友:(自信值-2)\n";
            temp++;
            SituationManager.Instance.Ability_zixin -= 2;
        }
    }
    public void Index_lincheng_bad2()
    {
        index = Random.Range(0, 100);
        if (index < 20)
        {
            //来自半夜的交响曲
            lincheng_bad[1].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(-7, 0, 0, 0);
            // At 20 or more music, the player's -7 happiness is cancelled by +7 and music rises by
            // 5. SituationManager gets +7 before the -7 below, so its happiness also nets 0. Below
            // 20, both lose 7.
            if (player.GetComponent<Player>().power_Music >= 20)
            {
                SwitchPower(0, 0, 0, 5);
                SwitchAbility(7, 0, 0, 0);
                SituationManager.Instance.Ability_yuyue += 7;
            }
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">来自半夜的交响曲:(愉悦值-7，当音乐值>20时候，解锁“音乐感”，不仅不会烦躁，还能提供音乐开发灵感，音乐能力+5)\n";
            temp++;
            SituationManager.Instance.Ability_yuyue -= 7;
            SituationManager.Instance.Ability_jie += 0;
            SituationManager.Instance.Ability_pilao += 0;
            SituationManager.Instance.Ability_zixin += 0;
        }
    }
    public void Index_lincheng_bad3()
    {
        index = Random.Range(0, 100);
        if (index < 7)
        {
            //引起公愤
            lincheng_bad[2].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(-12, 0, 0, -5);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">引起公愤:(愉悦值-12，自信值-5)\n";
            temp++;
            SituationManager.Instance.Ability_yuyue -= 12;
            SituationManager.Instance.Ability_zixin -= 5;
        }
    }
    public void Index_lincheng_good1()
    {
        index = Random.Range(0, 100);
        if (index < 60)
        {
            //思想活跃
            lincheng_good[0].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(0, 0, 0, 3);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"purple\">思想活跃:(自信值+3)\n";
            temp++;
            SituationManager.Instance.Ability_zixin += 3;
        }
    }
    #endregion
    #region-早上部分事件
    public void Index_zaoshang_bad1()
    {
        index = Random.Range(0, 100);
        if (index < 45)
        {
            //买早餐
            zaoshang_bad[0].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(-2, 0, 0, 0);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">被要求买早餐:(喜悦值-2)\n";
            temp++;
            SituationManager.Instance.Ability_yuyue -= 2;
        }
    }
    public void Index_zaoshang_bad2()
    {
        index = Random.Range(0, 100);
        if (index < 45)
        {
            //回笼觉
            zaoshang_bad[1].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(0, 0, -15, -2);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">回笼觉:(行动数量减少，疲劳值-15，自信值-2)\n";
            temp++;
            //减少行动力
            NOAction.SetActive(true);
            uiManager.selectButtonIndexMax = 1;
            SituationManager.Instance.Ability_pilao -= 15;
            SituationManager.Instance.Ability_zixin -= 2;
        }
    }
    public void Index_zaoshang_good1()
    {
        index = Random.Range(0, 100);
        if (index < 35)
        {
            //免费的早餐
            zaoshang_good[0].SetActive(true);
            SwitchPower(0, 0, 0, 0); 
            SwitchAbility(0, 12, 0, 3);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"purple\">天下免费的早餐:(饱食值+12，自信+3)\n";
            temp++;
            SituationManager.Instance.Ability_jie += 12;
            SituationManager.Instance.Ability_zixin += 3;
        }
    }
    #endregion
    #region-下午部分事件
    public void Index_xiawu_bad1()
    {
        index = Random.Range(0, 100);
        if (index < 8)
        {
            //突然断电
            xiawu_bad[0].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(-12, 0, 0, -4);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">突然断电:(不能进行“开发”行为，愉悦值-12，自信心-4)\n";
            temp++;
            // The xiawu bad2 event sets the same two things, so either hit leaves NODevelope shown
            // and isBoxNo true.
            NODevelope.SetActive(true);
            isBoxNo = true;
            SituationManager.Instance.Ability_yuyue -= 12;
            SituationManager.Instance.Ability_zixin -= 4;
        }
    }
    public void Index_xiawu_bad2()
    {
        index = Random.Range(0, 100);
        if (index < 10)
        {
            //补课
            xiawu_bad[1].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(-8, 0, 0, 0);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"red\">补课通知:(不能进行“开发”行为，愉悦-8)\n";
            temp++;
            NODevelope.SetActive(true);
            isBoxNo = true;
            SituationManager.Instance.Ability_yuyue -= 8;
        }
    }
    public void Index_xiawu_good1()
    {
        index = Random.Range(0, 100);
        if (index < 55)
        {
            //买冰棍
            xiawu_good[0].SetActive(true);
            SwitchPower(0, 0, 0, 0);
            SwitchAbility(5, 0, -5, 0);
            if (EventText.GetComponent<TMP_Text>().text.Equals("本回合没有突发事件~"))
            {
                EventText.GetComponent<TMP_Text>().text = "";
            }
            EventText.GetComponent<TMP_Text>().text += "<color=\"purple\">买冰棍:(行动力减少，愉悦值+5，疲劳值-5)\n";
            temp++;
            NOAction.SetActive(true);
            uiManager.selectButtonIndexMax = 1;
            SituationManager.Instance.Ability_yuyue += 5;
            SituationManager.Instance.Ability_pilao -= 5;

        }
    }
    #endregion
    #endregion

    #region 对象功能转换
    /// <summary>
    /// Adds signed deltas to the player's four skills. Nothing here bounds them, so skills
    /// can go below zero or grow without limit.
    /// </summary>
    public void SwitchPower(int power_Plan, int power_Code, int power_Art, int power_Music)
    {
        // player must carry a Player component; each line fetches it again.
        player.GetComponent<Player>().power_Plan += power_Plan;
        player.GetComponent<Player>().power_Code += power_Code;
        player.GetComponent<Player>().power_Art += power_Art;
        player.GetComponent<Player>().power_Music += power_Music;
    }
    /// <summary>
    /// Adds signed deltas to the Player's four ability fields. Each event hit passes the same
    /// numbers it applies to SituationManager.Instance. No bounds are applied here.
    /// </summary>
    public void SwitchAbility(int Ability_yuyue, int Ability_jie, int Ability_pilao, int Ability_zixin)
    {
        player.GetComponent<Player>().Ability_yuyue += Ability_yuyue;
        player.GetComponent<Player>().Ability_jie += Ability_jie;
        player.GetComponent<Player>().Ability_pilao += Ability_pilao;
        player.GetComponent<Player>().Ability_zixin += Ability_zixin;
    }
    #endregion

    #region OffPaperUI关闭事件UI面板
    public void OffPaperUI0()
    {
        // Each OffPaperUI method hides the PaperUI entry with its own number; an index past the
        // array's length throws.
        PaperUI[0].SetActive(false);
    }
    public void OffPaperUI1()
    {
        PaperUI[1].SetActive(false);
    }
    public void OffPaperUI2()
    {
        PaperUI[2].SetActive(false);
    }
    public void OffPaperUI3()
    {
        PaperUI[3].SetActive(false);
    }
    public void OffPaperUI4()
    {
        PaperUI[4].SetActive(false);
    }
    public void OffPaperUI5()
    {
        PaperUI[5].SetActive(false);
    }
    public void OffPaperUI6()
    {
        PaperUI[6].SetActive(false);
    }
    public void OffPaperUI7()
    {
        PaperUI[7].SetActive(false);
    }
    public void OffPaperUI8()
    {
        PaperUI[8].SetActive(false);
    }
    public void OffPaperUI9()
    {
        PaperUI[9].SetActive(false);
    }
    public void OffPaperUI10()
    {
        PaperUI[10].SetActive(false);
    }
    public void OffPaperUI11()
    {
        PaperUI[11].SetActive(false);
    }
    public void OffPaperUI12()
    {
        PaperUI[12].SetActive(false);
    }
    public void OffPaperUI13()
    {
        PaperUI[13].SetActive(false);
    }
    #endregion
}
