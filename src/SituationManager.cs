/*
 * Builds the turn summary text and the health-change labels. BrithText clears situationText and
 * then appends, in order: the time-period description and health drain, any storyline unlock, the
 * actions recorded for the previous turn, the net health change and a scroll hint. DurationText
 * both prints the period's drain and subtracts it from the Ability_* fields, which
 * AbilityFinalText reports as the turn's net change. Nothing in this class resets those fields.
 * Instance is assigned in Awake for static access.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class SituationManager : MonoBehaviour
{
    /// <summary>
    /// Holds the most recently awakened instance, since each Awake overwrites it.
    /// </summary>
    public static SituationManager Instance;
    [Header("对象获取")]
    public TMP_Text situationText;
    public TimeManager timeManager;

     //回合健康值结算
    [Header("回合健康值结算")]
    public int Ability_yuyue;          //愉悦
    public int Ability_jie;            //饱腹
    public int Ability_pilao;          //疲劳
    public int Ability_zixin;          //自信  

    [Header("上一回合行动")]
    public int[] LastActionArray;

    [Header("AbilitiUIText")]
    public Text[] abilitiUIText; 

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Order matters. ClearText must come first because every other step appends, and DurationText
    /// must run before AbilityFinalText so the drain is included in the printed totals.
    /// </summary>
    public void BrithText()//生成简报
    {
        ClearText();
        DurationText();
        StorylineText();
        LastActionText();
        AbilityFinalText();
        PrintDownline();
    }

    public void ClearText()//清除文本内容
    {
        situationText.text = "";

    }
     public void DurationText()//健康值简报
    {
        //时间阶段
        //傍晚变化
        if(timeManager.gameduration.Equals("傍晚")&&timeManager.gameHour != 24)
        {
            situationText.text += "<color=#D63400>本回合为傍晚阶段：</color>凉爽宜人、月色朦胧。在本时间段开发，每回合<color=#64B45D>愉悦值减少变少</color>。\t";
            situationText.text += "\n\n<size=125%><color=#7D1C1C><b>健康值变化：</b></color></size>\r";

            // The first turn of each period (18, 0, 6) uses different rates from the rest. Here,
            // 18 gives -12/-12/+10, while 20 or 22 give -7/-10/+10.
            if(timeManager.gameHour  == 18)
            {
                situationText.text += "\n该回合愉悦值-12，饱腹值-12，疲劳值+10。(该时段每回合变化)\t";
                Ability_yuyue -= 12;
                Ability_jie -= 12;
                Ability_pilao += 10;
            }
            else
            {
                situationText.text += "\n该回合愉悦值-7，饱腹值-10，疲劳值+10。(该时段每回合变化)\t";
                Ability_yuyue -= 7;
                Ability_jie -= 10;
                Ability_pilao += 10;
            }
        }


        //时间阶段
        //凌晨
        if(timeManager.gameduration.Equals("凌晨")||(timeManager.gameduration.Equals("傍晚")&&timeManager.gameHour == 24))
        {
            situationText.text += "<color=#D63400>本回合为凌晨阶段：</color>夜深人静、困倦乏力。在本时间段开发，每回合<color=#FF3742>愉悦值减少变多，疲劳值增加变多。</color>但是万籁俱寂，妙思泉涌，每次<color=#64B45D>进行“开发进程”行为，进度增加变多。</color>\t";
            situationText.text += "\n\n<size=125%><color=#7D1C1C><b>健康值变化：</b></color></size>\r";
            if(timeManager.gameHour  == 0)
            {
                situationText.text += "\n该回合愉悦值-7，饱腹值-10，疲劳值+10。(该时段每回合变化)\t";
                Ability_yuyue -= 7;
                Ability_jie -= 10;
                Ability_pilao += 10;
            }
            else
            {
                situationText.text += "\n该回合愉悦值-15，饱腹值-10，疲劳值+15。(该时段每回合变化)\t";
                Ability_yuyue -= 15;
                Ability_jie -= 10;
                Ability_pilao += 15;
            }
        }
        
        //时间阶段
        //早上
        if(timeManager.gameduration.Equals("早上"))
        {
            situationText.text += "<color=#D63400>本回合为早上阶段：</color>晨光初照、嗷嗷待哺。在本时间段开发，每回合<color=#FF3742>饱腹值减少变多</color>，<color=#64B45D>疲劳值增加变少。</color>\t";
            situationText.text += "\n\n<size=125%><color=#7D1C1C><b>健康值变化：</b></color></size>\r";
            // At 6:00 the first morning turn uses the late-night -15/-10/+15 rate, the same
            // amounts Player.NextSubAbility applies.
            if(timeManager.gameHour  == 6)
            {
                situationText.text += "\n该回合愉悦值-15，饱腹值-10，疲劳值+15。(该时段每回合变化)\t";
                Ability_yuyue -= 15;
                Ability_jie -= 10;
                Ability_pilao += 15;
            }
            else
            {
                situationText.text += "\n该回合愉悦值-10，饱腹值-15，疲劳值+7。(该时段每回合变化)\t";
                Ability_yuyue -= 10;
                Ability_jie -= 15;
                Ability_pilao += 7;
            }

        }
        
        //时间阶段
        //下午
        if(timeManager.gameduration.Equals("下午"))
        {
            situationText.text += "<color=#D63400>本回合为下午阶段：</color>汗流浃背、烈日炎炎。在本时间段开发，<color=#FF3742>每回合愉悦值减少变多，疲劳值增加变多。</color>但是其他开发组热到想摆烂，每次<color=#64B45D>进行“吸收能力”行为，能力减少变多</color>\t";
            situationText.text += "\n\n<size=125%><color=#7D1C1C><b>健康值变化：</b></color></size>\r";
            // Day 三 is checked before the hour, so on that day even 12:00 takes the lighter
            // -5/-10/+5 rate.
            if(timeManager.gameday.Equals("三"))
            {
                situationText.text += "\n该回合愉悦值-5，饱腹值-10，疲劳值+5。(该时段每回合变化)\t";
                Ability_yuyue -= 5;
                Ability_jie -= 10;
                Ability_pilao += 5;
            }
            else
            {
                if(timeManager.gameHour  == 12)
                {
                    situationText.text += "\n该回合愉悦值-10，饱腹值-15，疲劳值+7。(该时段每回合变化)\t";
                    Ability_yuyue -= 10;
                    Ability_jie -= 15;
                    Ability_pilao += 7;
                }
                else
                {
                    situationText.text += "\n该回合愉悦值-12，饱腹值-12，疲劳值+10。(该时段每回合变化)\t";
                    Ability_yuyue -= 12;
                    Ability_jie -= 12;
                    Ability_pilao += 10;           
                }               
            }
        }       
    }

    public void StorylineText()//剧情变化
    {

        // Each unlock notice fires only at one specific day and hour, so it appears in a single
        // report.
        if(timeManager.gameday.Equals("二")&&timeManager.gameHour  == 0)
        {
            situationText.text += "\n\n<color=#71DBDA>解锁“发觉事态的严重性”剧情：解锁“吸收知识”的能力。</color>\t";
        }
        if(timeManager.gameday.Equals("三")&&timeManager.gameHour  == 0)
        {
            situationText.text += "\n\n<color=#71DBDA>解锁“赤红耀眼”剧情：在接下来的“半夜”时间段，你的“吸收知识”的行为次数增加，同时能力减少变多</color>\t";
        }
        if(timeManager.gameday.Equals("三")&&timeManager.gameHour  == 12)
        {
            situationText.text += "\n\n<color=#71DBDA>解锁“最后的冲刺”剧情：每回合的喜悦值、疲劳值负面变化变少，自信度不会再改变了。</color>\t";
        }

    }

    public void  LastActionText()
    {
        situationText.text += "<b><color=#7D1C1C>\n\n上回合行动:</color></b>\t";

        //还没操作过的情况下
        if(LastActionArray[0]==0&&
           LastActionArray[1]==0&&LastActionArray[2]==0&&  
           LastActionArray[3]==0 &&LastActionArray[4]==0&&  
           LastActionArray[5]==0&&LastActionArray[6]==0 )
        {
            situationText.text += "\n你在上一回合没有任何的行动\t";

        }
        else
        {
            // Runs three passes, each printing one line per non-zero counter and decrementing it,
            // so a counter shows at most three times and the lines interleave. For example,
            // [2,0,1,0,0,0,0] prints develop, meal, develop and leaves every counter at zero. The
            // counters are consumed, so a second call in the same turn prints less.
            for(int i =0;i<3;i++)
            {
                if(LastActionArray[0] != 0)
                {
                    situationText.text += "\n<color=#B7549F>“开发进程”(自信值+1)</color>\t";
                    LastActionArray[0]--;
                }
                if(LastActionArray[1] != 0)
                {
                    situationText.text += "\n<color=#B7549F>“吃零食”(愉悦值+6，饱腹值+6)</color>\t";
                    LastActionArray[1]--;
                }     
                if(LastActionArray[2] != 0)
                {
                    situationText.text += "\n<color=#B7549F>“吃饭”(饱腹值+45，疲劳值-10)</color>\t";
                    LastActionArray[2]--;
                }    
                if(LastActionArray[3] != 0)
                {
                    situationText.text += "\n<color=#B7549F>“散步”(愉悦值+6，疲劳值-2)</color>\t";
                    LastActionArray[3]--;
                }    
                if(LastActionArray[4] != 0)
                {
                    situationText.text += "\n<color=#B7549F>“打游戏”(愉悦值+20，疲劳值+5，自信值-3)</color>\t";
                    LastActionArray[4]--;
                }    
                if(LastActionArray[5] != 0)
                {
                    situationText.text += "\n<color=#B7549F>“睡觉”(愉悦值+30，饱腹值-10，疲劳值-90)</color>\t";
                    LastActionArray[5]--;
                }        
                if(LastActionArray[6] != 0)
                {
                    situationText.text += "\n除了“吸收知识”，你没有采取额外的行动\t";
                    LastActionArray[6]--;
                }        

 
            }


        }

    }

    public void AbilityFinalText()
    {
        // Non-negative values get an explicit plus sign, so zero shows as +0.
        string fixedAbility_yuyue = Ability_yuyue>=0?   "+"+Ability_yuyue.ToString() :  Ability_yuyue.ToString();
        string fixedAbility_jie = Ability_jie>=0?   "+"+Ability_jie.ToString() :  Ability_jie.ToString();
        string fixedAbility_pilao = Ability_pilao>=0?   "+"+Ability_pilao.ToString() :  Ability_pilao.ToString();
        string fixedAbility_zixin = Ability_zixin>=0?   "+"+Ability_zixin.ToString() :  Ability_zixin.ToString();

        // The printed totals are the Ability_* contents after this turn's drain, and the same
        // signed strings feed the four labels.
        situationText.text += "\n<color=#D63400>\r\n则本回合健康值最终变化为:</color>\n愉悦值"+
                fixedAbility_yuyue+"\n饱腹值"
                +fixedAbility_jie +"\n疲劳值"
                +fixedAbility_pilao +"\n自信值"
                +fixedAbility_zixin +"\t";          

        abilitiUIText[0].text = "("+fixedAbility_yuyue+")";
        abilitiUIText[1].text = "("+fixedAbility_jie+")";
        abilitiUIText[2].text = "("+fixedAbility_pilao+")";
        abilitiUIText[3].text = "("+fixedAbility_zixin+")";

        Color colorAdd,colorSub;
        ColorUtility.TryParseHtmlString("#2C9A1D",out colorAdd);
        ColorUtility.TryParseHtmlString("#F82000",out colorSub);

        abilitiUIText[0].color = Ability_yuyue>=0 ?colorAdd:colorSub;
        abilitiUIText[1].color = Ability_jie>=0 ?colorAdd:colorSub;
        // Rising fatigue is harmful, so its colors are swapped: increases show red and decreases
        // show green.
        abilitiUIText[2].color = Ability_pilao>=0 ?colorSub:colorAdd;
        abilitiUIText[3].color = Ability_zixin>=0 ?colorAdd:colorSub;

        for(int i =0;i<4;i++)
        {           
            // A zero change leaves its label blank instead of showing (+0).
            if(abilitiUIText[i].text.Equals("(+0)"))
            {
                abilitiUIText[i].text = "";
            }
        }

        

    }
    public void PrintDownline()//打印下滑提示
    {
        situationText.text += "\n<</----------------下滑可以查看其他小组情况----------------->>";
    }
}
