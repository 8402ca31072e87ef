/*
 * Holds the player's four skill values and four health meters, and turns extreme health values
 * into ending screens. OnEnable copies the starting skills and per-action gains from the
 * ClassSelect on the object tagged Class. NextSubAbility applies the time-of-day health drain read
 * from timeManager. CheckAbilityNum clamps the meters and raises death flags, and
 * CheckAbilityCheck then opens the matching ending panel. Update's CheckAbilityNormal clears any
 * flag whose meter is back in range. The AddPower methods grow a skill and its pending total,
 * which AddUI displays and then zeroes.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Player : MonoBehaviour
{   
    [Header("人物能力")]
    public int power_Plan;          //策划能力
    public int power_Code;          //程序能力
    public int power_Art;           //美术能力
    public int power_Music;         //音效能力


    [Header("人物健康")]
    public int Ability_yuyue;          //愉悦
    public int Ability_jie;            //饱腹
    public int Ability_pilao;          //疲劳
    public int Ability_zixin;          //自信   

    [Header("获取健康失败结局")]
    public GameObject[] endingPanel;
    public GameObject selectClass;

    //是否死亡
    public bool isYuyueDie;         //是否抑郁导致死亡
    public bool isJieDie;           //是否饥饿或过饱导致死亡 
    public bool isPilaoDie;         //是否疲劳死亡   
    public bool isZixinDie;         //不自信死亡

    [Header("对象获取")]
    public TimeManager timeManager;
    public Text[] powerUIText;        //获取每回合变化量UI
    public int addPlan;
    public int addCode;
    public int addArt;
    public int addMusic;
    public int addPlanSum;        //开发每回合数值和
    public int addCodeSum;
    public int addArtSum;
    public int addMusicSum;

    private void OnEnable()
    {
        // Needs an object tagged Class carrying ClassSelect when this component is enabled. Its
        // values are copied here and are not read again afterwards.
        selectClass = GameObject.FindGameObjectWithTag("Class");

        power_Plan = selectClass.GetComponent<ClassSelect>().power_Plan;
        power_Code = selectClass.GetComponent<ClassSelect>().power_Code;
        power_Art = selectClass.GetComponent<ClassSelect>().power_Art;
        power_Music = selectClass.GetComponent<ClassSelect>().power_Music;

        addPlan = selectClass.GetComponent<ClassSelect>().addPlan;
        addCode = selectClass.GetComponent<ClassSelect>().addCode;
        addArt = selectClass.GetComponent<ClassSelect>().addArt;
        addMusic = selectClass.GetComponent<ClassSelect>().addMusic;
    }

    void Update()
    {
        CheckAbilityNormal();   
    }

    //小健康值变化
    public void NextSubAbility()
    {
        //傍晚变化
        if(timeManager.gameduration.Equals("傍晚"))
        {
            // The hour chooses between two rates for each period. For any hour below 24, these
            // amounts equal the ones SituationManager.DurationText prints and tallies.
            if(timeManager.gameHour  == 18)
            {
                Ability_yuyue -= 12;
                Ability_jie -= 12;
                Ability_pilao += 10;
            }
            else
            {
                Ability_yuyue -= 7;
                Ability_jie -= 10;
                Ability_pilao += 10;
            }
        }


        //凌晨
        if(timeManager.gameduration.Equals("凌晨"))
        {
            if(timeManager.gameHour  == 0)
            {
                Ability_yuyue -= 7;
                Ability_jie -= 10;
                Ability_pilao += 10;
            }
            else
            {
                Ability_yuyue -= 15;
                Ability_jie -= 10;
                Ability_pilao += 15;
            }
        }
        
        //上午
        if(timeManager.gameduration.Equals("早上"))
        {
            if(timeManager.gameHour  == 6)
            {
                Ability_yuyue -= 15;
                Ability_jie -= 10;
                Ability_pilao += 15;
            }
            else
            {
                Ability_yuyue -= 10;
                Ability_jie -= 15;
                Ability_pilao += 7;
            }

        }
        
        //下午
        if(timeManager.gameduration.Equals("下午"))
        {
            // 12:00 takes the morning's rates as the first afternoon turn, except on day 三, where
            // every afternoon turn takes the lighter rates.
            if(timeManager.gameHour  == 12 && !timeManager.gameday.Equals("三"))
            {
                Ability_yuyue -= 10;
                Ability_jie -= 15;
                Ability_pilao += 7;
            }
            else if(timeManager.gameday.Equals("三"))
            {
                Ability_yuyue -= 5;
                Ability_jie -= 10;
                Ability_pilao += 5;
            }
            else
            {
                Ability_yuyue -= 12;
                Ability_jie -= 12;
                Ability_pilao += 10;           
            }


        }


    }

    //检测健康值过大过小情况
    public void CheckAbilityNum()
    {
        // Limits are pleasure 0–100, fullness 0–150, fatigue 0–100 and confidence 0 upward. A
        // death flag is raised at zero pleasure, fullness or confidence, at full fullness, and at
        // full fatigue.
        if(Ability_yuyue <= 0)
        {
            // Clamping to the exact boundary keeps the flag set, because CheckAbilityNormal clears
            // it only once the meter moves strictly back inside the range.
            Ability_yuyue = 0;
            isYuyueDie = true;
        }
        if(Ability_yuyue >= 100)
            Ability_yuyue = 100;

        if(Ability_jie <= 0)
        {
            Ability_jie = 0;
            isJieDie = true;
        }
        if(Ability_jie >= 150)
        {
            Ability_jie = 150;
            isJieDie = true;
        }

        if(Ability_pilao <= 0)
            Ability_pilao = 0;
        if(Ability_pilao >= 100)
        {
            Ability_pilao = 100;
            isPilaoDie = true;
        }

        if(Ability_zixin <= 0)
        {
            Ability_zixin = 0;
            isZixinDie = true;
        }

        
    }

    //如果健康值处于正常，设为false
    public void CheckAbilityNormal()
    {
        if(Ability_yuyue > 0)
            isYuyueDie = false;
        // Fullness counts as normal only strictly between 0 and 150, which matches the two
        // fullness death conditions.
        if(0 < Ability_jie&& Ability_jie < 150)
            isJieDie = false;
        if(Ability_pilao < 100)
            isPilaoDie = false;
        if(Ability_zixin > 0)
            isZixinDie = false;
    }

    //健康值判定到结局
    public void CheckAbilityCheck()
    {
        // endingPanel needs at least five entries: 0 pleasure, 1 hunger, 2 fatigue, 3 confidence
        // and 4 overeating. The fullness value tells the two fullness deaths apart, and several
        // panels can open at once. Run CheckAbilityNum first so the flags reflect the current
        // meters.
        if(isYuyueDie)
            endingPanel[0].SetActive(true);
        if(isJieDie&&Ability_jie<=0)
            endingPanel[1].SetActive(true);
        if(isJieDie&&Ability_jie>= 150)
            endingPanel[4].SetActive(true);
        if(isPilaoDie)
            endingPanel[2].SetActive(true);
        if(isZixinDie)
            endingPanel[3].SetActive(true);

    }

    public void AddUI()
    {
        Color colorAdd;
        ColorUtility.TryParseHtmlString("#2C9A1D",out colorAdd);

        powerUIText[0].text = "(+"+addPlanSum.ToString()+")";
        powerUIText[1].text = "(+"+addCodeSum.ToString()+")";
        powerUIText[2].text = "(+"+addArtSum.ToString()+")";
        powerUIText[3].text = "(+"+addMusicSum.ToString()+")";

        for(int i =0;i<4;i++)
        {
            powerUIText[i].color = colorAdd;
            // A skill with no gain this turn shows nothing instead of (+0).
            if(powerUIText[i].text.Equals("(+0)"))
            {
                powerUIText[i].text = "";
            }
        }

        // Zeroing the totals after display makes each call show only the gains made since the
        // previous AddUI.
        addPlanSum = 0;
        addCodeSum = 0;
        addArtSum = 0;
        addMusicSum = 0;
    }

    /// <summary>
    /// Each AddPower call raises the skill and its pending total by the class's fixed step. For
    /// example, with addPlan 2, three calls give power_Plan +6 and AddUI shows (+6).
    /// </summary>
    public void AddPowerPlan()
    {
        power_Plan += addPlan;
        addPlanSum += addPlan;
    }
    public void AddPowerCode()
    {
        power_Code += addCode;
        addCodeSum += addCode;
    }
    public void AddPowerArt()
    {
        power_Art += addArt;
        addArtSum += addArt;
    }
    public void AddPowerMusic()
    {
        power_Music += addMusic;
        addMusicSum += addMusic;
    }
}
