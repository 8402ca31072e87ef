/*
 * Rolls a small team size, splits it across five slots, and turns those slot counts into four team
 * skill totals. It then grows four progress values and an overall score from those skills each
 * turn. Start runs the roll and the skill math once. Update then copies every skill and progress
 * field into UI Text components each frame, so changes made by CalculateFinish or the Button
 * methods appear on the next frame. CalculateFinish reads a flag from the Select component on
 * UIManager.Instance, and the Button methods read the period label and hour from TimeManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class BrithNpc : MonoBehaviour
{
    [Header("小组Npc人物数量")]
    public int npcNum;//npc总数量
    /// <summary>
    /// Running sum of the counts placed in slots 0 to 3 during GenerateNpc; npcNum minus this is
    /// how many people are still unassigned.
    /// </summary>
    public int npcWorkLastNum;
    /// <summary>
    /// Per-slot head counts, indexed 0 to 4 by GenerateNpc, StartNpcPower and the UI arrays, so it
    /// must hold at least five elements. Slot 4 takes whatever is left, so the five entries add up
    /// to npcNum.
    /// </summary>
    public int[] npcWork;//计算总数的临时数组
    public int npcWorkTemp;
    public int npcNumSmall;
    public int npcNumBig;
    public int npcNumTemp;
    [Header("小组能力")]
    public int npc_Plan;
    public int npc_Code;
    public int npc_Art;
    public int npc_Music;
    [Header("小组任务完成度")]
    public float finishPlan;
    public float finishCode;
    public float finishArt;
    public float finishMusic;
    public float finishEnd;
    [Header("每回合增加的倍速")]
    public float addLevel;
    [Header("Npc人数获取")]
    public GameObject npcNumObj;
    [Header("职业数量获取")]
    public GameObject[] npcWorkNum;
    [Header("能力获取")]
    public GameObject[] npcPowerNum;
    [Header("完成度获取")]
    public GameObject[] npcFinishNum;
    [Header("开发进度获取")]
    public GameObject npcEndNum;
    [Header("Text精度获取")]
    public GameObject[] TextFinish;
    [Header("开发状态")]
    public int stopCombo = 0;//硬性停止开发进度3回合
    public bool isStop = false;
    [Header("对象获取")]
    public TimeManager timeManager;
    void Start()
    {
        // Order matters: StartNpcPower reads npcNum and npcWork, which GenerateNpc has to fill
        // first.
        GenerateNpc();
        StartNpcPower();
        addLevel = 1f;
    }

    // Update is called once per frame
    void Update()
    {
        // Rewrites all skill and progress Text every frame, so no separate refresh call is needed
        // after CalculateFinish or a Button method.
        EqualityPower();
        if (stopCombo <= 0)
        {
            stopCombo = 0;
        }
    }

    #region-生成Npc
    public void GenerateNpc()
    {
        npcNumSmall = Random.Range(1,3); //生成1或2人的随机数
        npcNumBig = Random.Range(3,6);   //生成3或4或5的随机数
        npcNumTemp = Random.Range(0,100); //生成0-99的随机数
        // Rolls of 11 to 99 pick the big size and 0 to 10 the small one, so 89 rolls in 100 give 3
        // to 5 people and 11 in 100 give 1 or 2.
        npcNum = npcNumTemp > 10 ? npcNumBig : npcNumSmall;
        int total = 0;
        for (int i = 0; i < 5; i++)
        {
            // The int overload excludes its upper bound, so a slot draws at most one less than the
            // people still free; with 4 free the draw is 0 to 3. Starting from a sum of 0, this
            // keeps at least one person free after each of slots 0 to 3.
            npcWork[i] = Random.Range(0,npcNum - npcWorkLastNum);
            if (i < 4)
            {
                // Shrinks the draw: 2 and 3 both become 1, 4 becomes 2, and 0 and 1 stay as they
                // are. With at most 5 people, a slot among 0 to 3 never gets more than 2.
                if (1 < npcWork[i] && npcWork[i] < 3)
                {
                    npcWork[i] = npcWork[i] - 1;
                }
                else if (2 < npcWork[i])
                {
                    npcWork[i] -= 2;
                }
                npcWorkLastNum += npcWork[i];
            }
            // total also includes slot 4's own random draw, which only feeds the all-zero test
            // below and is overwritten on every exit. total is not cleared when the loop restarts,
            // so after a pass with any nonzero draw the all-zero exit can no longer be taken.
            total += npcWork[i];
            if (i == 4)
            {
                // Nothing was drawn anywhere, so the whole team goes into slot 4.
                if (total == 0)
                {
                    npcWork[4] = npcNum;
                    return;
                }
                else
                {
                    // Three or more people still free throws the split away. The running sum is
                    // cleared and i = -1 becomes 0 after continue, so every slot is redrawn. A
                    // remainder of 0 to 2 is accepted.
                    if (npcNum - npcWorkLastNum >= 3)
                    {
                        npcWorkLastNum = 0;
                        i = -1;
                        continue;
                    }
                    else
                    {
                        if (npcNum - npcWorkLastNum == 0)
                        {
                            npcWork[4] = 0;
                            return;
                        }
                        // Slot 4 takes the remainder so the five slots sum to npcNum. Example with
                        // npcNum 4: draws 3, 2, 0, 1 reduce to 1, 1, 0, 1 and leave 1, giving
                        // [1,1,0,1,1].
                        npcWork[4] = npcNum - npcWorkLastNum;
                        return;
                    }
                }    
            }
        }
    }
    #endregion

    #region-生成Npc的能力
    public void StartNpcPower()
    {
        // npcNumObj and the first five npcWorkNum entries each need a Text component, or
        // GetComponent returns null and setting text throws.
        npcNumObj.GetComponent<Text>().text = npcNum.ToString();

        npcWorkNum[0].GetComponent<Text>().text = npcWork[0].ToString();
        npcWorkNum[1].GetComponent<Text>().text = npcWork[1].ToString();
        npcWorkNum[2].GetComponent<Text>().text = npcWork[2].ToString();
        npcWorkNum[3].GetComponent<Text>().text = npcWork[3].ToString();
        npcWorkNum[4].GetComponent<Text>().text = npcWork[4].ToString();

        // Each skill is a weighted head count over the five slots. Slots 0 to 3 each weigh most on
        // plan, code, art and music in that order, while slot 4 weighs 4, 8, 8 and 1. For
        // [1,1,0,1,1]: plan 11+5+0+3+4 = 23, code 3+13+0+1+8 = 25, art 3+1+0+1+8 = 13, music
        // 3+1+0+15+1 = 20.
        npc_Plan = npcWork[0] * 11 + npcWork[1] * 5 + npcWork[2] * 2 + npcWork[3] * 3 + npcWork[4] * 4;//策划能力
        npc_Code = npcWork[0] * 3 + npcWork[1] * 13 + npcWork[2] * 1 + npcWork[3] * 1 + npcWork[4] * 8;//编码能力
        npc_Art = npcWork[0] * 3 + npcWork[1] * 1 + npcWork[2] * 15 + npcWork[3] * 1 + npcWork[4] * 8;//美术能力
        npc_Music = npcWork[0] * 3 + npcWork[1] * 1 + npcWork[2] * 1 + npcWork[3] * 15 + npcWork[4] * 1;//音乐能力
    }
    #endregion
    #region-并且实时计算完成度
    public void EqualityPower()
    {
        //Text-左侧的
        npcPowerNum[0].GetComponent<Text>().text = npc_Plan.ToString();
        npcPowerNum[1].GetComponent<Text>().text = npc_Code.ToString();
        npcPowerNum[2].GetComponent<Text>().text = npc_Art.ToString();
        npcPowerNum[3].GetComponent<Text>().text = npc_Music.ToString();
        //计算完成度
        npcFinishNum[0].GetComponent<Text>().text = finishPlan.ToString("#0.0");
        npcFinishNum[1].GetComponent<Text>().text = finishCode.ToString("#0.0");
        npcFinishNum[2].GetComponent<Text>().text = finishArt.ToString("#0.0");
        npcFinishNum[3].GetComponent<Text>().text = finishMusic.ToString("#0.0");
        npcEndNum.GetComponent<Text>().text = finishEnd.ToString("#0.0");
        //Text-左下侧的
        TextFinish[0].GetComponent<Text>().text = finishPlan.ToString("#0.0");  
        TextFinish[1].GetComponent<Text>().text = finishCode.ToString("#0.0");
        TextFinish[2].GetComponent<Text>().text = finishArt.ToString("#0.0");
        TextFinish[3].GetComponent<Text>().text = finishMusic.ToString("#0.0");
        TextFinish[4].GetComponent<Text>().text = finishEnd.ToString("#0.0");
    }
    #endregion

    #region-总总体完成算法
    public void CalculateFinish()
    {
        // Going to bed counts as three turns at once: stopCombo drops by 3 and the per-turn gain
        // is applied three times, but only the first application is multiplied by addLevel.
        if (UIManager.Instance.GetComponent<Select>().isGoBed == true)
        {
            stopCombo -= 3;
            // Every skill feeds every progress value with its own weight. With skills 23, 25, 13,
            // 20 and addLevel 1, plan gains 2.3+1.0+0.52+0.2 = 4.02, code gains 3.385, art 1.73
            // and music 2.345.
            finishPlan += (npc_Plan * 0.1f + npc_Code * 0.04f + npc_Art * 0.04f + npc_Music * 0.01f) * addLevel;
            finishCode += (npc_Plan * 0.05f + npc_Code * 0.075f + npc_Art * 0.02f + npc_Music * 0.005f) * addLevel;
            finishArt += (npc_Plan * 0.01f + npc_Code * 0.005f + npc_Art * 0.075f + npc_Music * 0.02f) * addLevel;
            finishMusic += (npc_Plan * 0.01f + npc_Code * 0.002f + npc_Art * 0.005f + npc_Music * 0.1f) * addLevel;
            // finishEnd is recomputed, not added to: it is a weighted mean (0.15, 0.4, 0.3 and
            // 0.15 add to 1) scaled by 1.35. From all-zero progress, the gains above give
            // (0.603+1.354+0.519+0.352)*1.35 ≈ 3.82.
            finishEnd = (finishPlan * 0.15f + finishCode * 0.4f + finishArt * 0.3f + finishMusic * 0.15f) * 1.35f;
            // The second and third steps leave out addLevel, so with addLevel 2 a night adds 2+1+1
            // = 4 base gains rather than 6.
            finishPlan += npc_Plan * 0.1f + npc_Code * 0.04f + npc_Art * 0.04f + npc_Music * 0.01f;
            finishCode += npc_Plan * 0.05f + npc_Code * 0.075f + npc_Art * 0.02f + npc_Music * 0.005f;
            finishArt += npc_Plan * 0.01f + npc_Code * 0.005f + npc_Art * 0.075f + npc_Music * 0.02f;
            finishMusic += npc_Plan * 0.01f + npc_Code * 0.002f + npc_Art * 0.005f + npc_Music * 0.1f;
            finishEnd = (finishPlan * 0.15f + finishCode * 0.4f + finishArt * 0.3f + finishMusic * 0.15f) * 1.35f;
            finishPlan += npc_Plan * 0.1f + npc_Code * 0.04f + npc_Art * 0.04f + npc_Music * 0.01f;
            finishCode += npc_Plan * 0.05f + npc_Code * 0.075f + npc_Art * 0.02f + npc_Music * 0.005f;
            finishArt += npc_Plan * 0.01f + npc_Code * 0.005f + npc_Art * 0.075f + npc_Music * 0.02f;
            finishMusic += npc_Plan * 0.01f + npc_Code * 0.002f + npc_Art * 0.005f + npc_Music * 0.1f;
            finishEnd = (finishPlan * 0.15f + finishCode * 0.4f + finishArt * 0.3f + finishMusic * 0.15f) * 1.35f;
            return;
        }
        // Normal turn: one gain scaled by addLevel, and stopCombo goes down by 1.
        stopCombo--;
        finishPlan += (npc_Plan * 0.1f + npc_Code * 0.04f + npc_Art * 0.04f + npc_Music * 0.01f) * addLevel;
        finishCode += (npc_Plan * 0.05f + npc_Code * 0.075f + npc_Art * 0.02f + npc_Music * 0.005f) * addLevel;
        finishArt += (npc_Plan * 0.01f + npc_Code * 0.005f + npc_Art * 0.075f + npc_Music * 0.02f) * addLevel;
        finishMusic += (npc_Plan * 0.01f + npc_Code * 0.002f + npc_Art * 0.005f + npc_Music * 0.1f) * addLevel;
        finishEnd = (finishPlan * 0.15f + finishCode * 0.4f + finishArt * 0.3f + finishMusic * 0.15f) * 1.35f;
    }
    #endregion

    #region-按钮的
    public void ButtonPlan()
    {
        // An action costs the team 5 points of that skill from 14:00 in the afternoon or at 18:00,
        // and 3 points otherwise. Nothing here puts a floor on the skills, so they can go
        // negative.
        if(timeManager.gameduration.Equals("下午") && timeManager.gameHour >= 14)
        {
            npc_Plan -= 5;
            return;
        }
        else if (timeManager.gameduration.Equals("傍晚") && timeManager.gameHour == 18)
        {
            npc_Plan -= 5;
            return;
        }
        // Reached for any other label or hour, including an hour of 14 or more under a different
        // label.
        npc_Plan -= 3;
    }
    /// <summary>
    /// Same cost rule as ButtonPlan, applied to npc_Code.
    /// </summary>
    public void ButtonCode()
    {
        if (timeManager.gameduration.Equals("下午") && timeManager.gameHour >= 14)
        {
            npc_Code -= 5;
            return;
        }
        else if (timeManager.gameduration.Equals("傍晚") && timeManager.gameHour == 18)
        {
            npc_Code -= 5;
            return;
        }
        npc_Code -= 3;
    }
    /// <summary>
    /// Same cost rule as ButtonPlan, applied to npc_Art.
    /// </summary>
    public void ButtonArt()
    {
        if (timeManager.gameduration.Equals("下午") && timeManager.gameHour >= 14)
        {
            npc_Art -= 5;
            return;
        }
        else if (timeManager.gameduration.Equals("傍晚") && timeManager.gameHour == 18)
        {
            npc_Art -= 5;
            return;
        }
        npc_Art -= 3;
    }
    /// <summary>
    /// Same cost rule as ButtonPlan, applied to npc_Music.
    /// </summary>
    public void ButtonMusic()
    {
        if (timeManager.gameduration.Equals("下午") && timeManager.gameHour >= 14)
        {
            npc_Music -= 5;
            return;
        }
        else if (timeManager.gameduration.Equals("傍晚") && timeManager.gameHour == 18)
        {
            npc_Music -= 5;
            return;
        }
        npc_Music -= 3;
    }
    #endregion
}
