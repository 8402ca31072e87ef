/*
 * Holds four skill stats, a pool of free points and a per-skill cost for a point-allocation
 * screen. A Select method loads one of five presets, the Add and Sub methods move single points
 * between the pool and a stat, and Update writes the numbers into UI text every frame. While the
 * free-allocation flag is on, Update also works out each cost again from the current tier of its
 * stat. The object is kept across scene loads, so the values chosen here stay on it afterwards.
 */
using UnityEngine;

using UnityEngine.UI;
using TMPro;

//语言C#

// 脚本名称：ClassSelect
// 脚本作用：选择职业并设置初始属性点，支持自由加减点
public class ClassSelect : MonoBehaviour
{
    public int power_Plan;
    public int power_Code;
    public int power_Art;
    public int power_Music;
    /// <summary>
    /// Pool of unassigned points: each Add takes one point from it and each Sub returns one, so
    /// across those calls the four stats plus the pool stay constant.
    /// </summary>
    public int power_Sum;


    [Header("对象获取")]
    public Text power_PlanText;
    public Text power_CodeText;
    public Text power_ArtText;
    public Text power_MusicText;
    public Text power_SumText;
    public GameObject selfAddPanel;

    //自由分配开关
    public bool isOpen;

    //这些int变量标记每个技能获取是会需要的点数（随着属性会有变化）
    public int addPlan;
    public int addCode;
    public int addArt;
    public int addMusic;
    void Start()
    {
        // Keeping the object across scene loads means the stat fields set on this screen are not
        // destroyed when another scene loads.
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        UpdatePowerText();
        
        // Costs are re-tiered only while free allocation is on. Otherwise they keep whatever the
        // last Select call wrote.
        if(isOpen)
        {
            UpdateGift_Plan();
            UpdateGift_Code();
            UpdateGift_Art();
            UpdateGift_Music();
        }

    }
    public void OffIsOpen()
    {
        // Clears the flag without hiding selfAddPanel, whereas SwitchSelfAddPanel changes both.
        isOpen = false;
    }

    //组长 7，代 1，画 1，音 1
    public void SelectPlan()
    {
        // Every preset spends exactly 10 points across the four stats (7+1+1+1 here) and leaves
        // power_Sum as it was.
        power_Plan = 7;
        power_Code = 1;
        power_Art = 1;
        power_Music = 1;

        // Preset costs follow the same tiers as the UpdateGift methods: the stat at 7 gets 5 and
        // the stats below 4 get 3.
        addPlan = 5;
        addCode = 3;
        addArt = 3;
        addMusic = 3;
    }
    //代 7，组 2，画 1，音 0
    public void SelectCode()
    {
        power_Plan = 2;
        power_Code = 7;
        power_Art = 1;
        power_Music = 0;

        addPlan = 3;
        addCode = 5;
        addArt = 3;
        addMusic = 3;
    }
    //画 7，组 3，代 0，音 0
    public void SelectArt()
    {
        power_Plan = 3;
        power_Code = 0;
        power_Art = 7;
        power_Music = 0;

        addPlan = 3;
        addCode = 3;
        addArt = 5;
        addMusic = 3;
    }
    //音 7，组 2，代 0，画 1
    public void SelectMusic()
    {
        power_Plan = 2;
        power_Code = 0;
        power_Art = 1;
        power_Music = 7;  

        addPlan = 3;
        addCode = 3;
        addArt = 3;
        addMusic = 5;
    }
    //代 4，组 2，画 4，音 0
    public void SelectTA()
    {
        power_Plan = 2;
        power_Code = 4;
        power_Art = 4;
        power_Music = 0; 

        addPlan = 3;
        addCode = 4;
        addArt = 4;
        addMusic = 3;
    }
    //文本显示
    public void UpdatePowerText() 
    {
        power_PlanText.text = power_Plan.ToString();
        power_CodeText.text = power_Code.ToString();
        power_ArtText.text = power_Art.ToString();
        power_MusicText.text = power_Music.ToString();
        power_SumText.text = power_Sum.ToString();
    }
    //加点更新
    public void UpdateGift_Plan()
    {
        // There are three tiers: 7 or more costs 5, 4 to 6 costs 4, and anything lower costs 3.
        // For example, raising power_Plan from 6 to 7 lifts addPlan from 4 to 5.
        if(power_Plan >= 7 )
        {
            addPlan = 5;
        }
        else if(4 <= power_Plan && power_Plan < 7)
        {
            addPlan = 4;
        }
        else
        {
            addPlan = 3;
        }
    }
    public void UpdateGift_Code()
    {
        if(power_Code >= 7 )
        {
            addCode = 5;
        }
        else if(4 <= power_Code && power_Code < 7)
        {
            addCode = 4;
        }
        else
        {
            addCode = 3;
        }
    }
    public void UpdateGift_Art()
    {
        if(power_Art >= 7 )
        {
            addArt = 5;
        }
        else if(4 <= power_Art && power_Art < 7)
        {
            addArt = 4;
        }
        else
        {
            addArt = 3;
        }
    }
    public void UpdateGift_Music()
    {
        if(power_Music >= 7 )
        {
            addMusic = 5;
        }
        else if(4 <= power_Music && power_Music < 7)
        {
            addMusic = 4;
        }
        else
        {
            addMusic = 3;
        }
    }

    //自由加点属性

    public void AddPlan()
    {
        // A point can be added only while the pool is nonzero. Every Add method repeats this check
        // for its own stat.
        if(power_Sum!=0)
        {
            power_Plan = power_Plan + 1;
            power_Sum = power_Sum - 1;
        }
    }
    public void SubPlan()
    {
        // A stat at zero cannot be lowered, so Sub never pushes a stat below zero.
        if(power_Plan > 0)
        {
            power_Plan = power_Plan - 1;
            power_Sum = power_Sum + 1;
        }

    }
    public void AddCode()
    {
        if(power_Sum!=0)
        {
            power_Code = power_Code + 1;
            power_Sum = power_Sum - 1;
        }
    }
    public void SubCode()
    {
        if(power_Code > 0)
        {
            power_Code = power_Code - 1;
            power_Sum = power_Sum + 1;
        }

    }
    public void AddArt()
    {
        if(power_Sum!=0)
        {
            power_Art = power_Art + 1;
            power_Sum = power_Sum - 1;
        }
    }
    public void SubArt()
    {
        if(power_Art > 0)
        {
            power_Art = power_Art - 1;
            power_Sum = power_Sum + 1;
        }

    }
    public void AddMusic()
    {
        if(power_Sum!=0)
        {
            power_Music = power_Music + 1;
            power_Sum = power_Sum - 1;
        }
    }
    public void SubMusic()
    {
        if(power_Music > 0)
        {
            power_Music = power_Music - 1;
            power_Sum = power_Sum + 1;
        }

    }
    public void SwitchSelfAddPanel()
    {
        // The flag and the panel are flipped together, so after a toggle here the panel is visible
        // exactly when Update is recalculating costs.
        isOpen =!isOpen;
        selfAddPanel.SetActive(isOpen);
    }
}
