/*
 * Tracks four development-progress values on a 0 to 100 scale, draws them as filled rings and
 * one-decimal numbers, and switches award objects on from them and from a ranking list.
 * EqualityPower, which Update does not call, grows each value from About_Zixin and the four skill
 * stats on Player. It uses a 1.25 multiplier in the early-morning period from hour 2 on, or in the
 * morning period at exactly hour 6. Update refreshes the rings, the score texts and the awards
 * every frame, then copies About_Zixin from the player and recomputes the weighted total.
 */
using UnityEngine;

using UnityEngine.UI;
using TMPro;

//语言C#

// 脚本名称：DevelopeDisk
// 脚本作用：计算并显示开发进度轮盘、游戏评分与获奖情况
public class DevelopeDisk : MonoBehaviour
{
    
    [Header("轮盘内容")]
    public float About_Plan;
    public float About_Code;
    public float About_Art;
    public float About_Music;
    public float About_Zixin;

    public GameObject disk_Plan;
    public GameObject disk_Code;
    public GameObject disk_Art;
    public GameObject disk_Music;
    public GameObject[] diskText;

    public Player player;

    public RankingList rankingList;

    /// <summary>
    /// The weighted total is 0.2 plan + 0.3 code + 0.3 art + 0.2 music. The weights sum to 1, so
    /// four scores of 100 give 100, and scores of 80, 90, 70 and 60 give 16+27+21+12 = 76.
    /// </summary>
    public float endFinish;
    //显示策划部分游戏评分
    public Text rankPlan;
    //显示程序部分游戏评分
    public Text rankCode;
    //显示美术部分游戏评分
    public Text rankArt;
    //显示音乐部分游戏评分
    public Text rankMusic;
    //算总的游戏分数
    public Text rankEnd;

    [Header("奖项显示")]
    public GameObject[] price;

    public TimeManager timeManager;

    // Update is called once per frame
    void Update()
    {
        EqualityDisk();
      
        // EqualityRandNum runs before endFinish is recomputed below, so rankEnd shows the total
        // from the previous frame.
        EqualityRandNum();//游戏评分

        PriceWork();//获奖情况函数
        
        // EqualityPower reads this copied value: with About_Zixin at 10 and skills 7, 1, 1, 1, a
        // normal call adds 0.285 × 0.79 ≈ 0.225 to About_Plan, and about 0.281 at the boosted
        // times.
        About_Zixin = player.Ability_zixin;
        //各个部门满分，游戏总评分数算出
        endFinish = About_Plan*0.2f + About_Code*0.3f + About_Art*0.3f + About_Music*0.2f;
    }
    void FixedUpdate() 
    {
    }


    //平衡开发进度
    public void EqualityPower()
    {
            //游戏凌晨（两点及以后）的补偿
        if(timeManager.gameduration.Equals("凌晨") && timeManager.gameHour >= 2)
        {
            //策划暨创意
            About_Plan +=  About_Zixin*0.0285f*1.25f * 
            (player.power_Plan*0.1f + player.power_Code*0.04f +player.power_Art*0.04f + player.power_Music*0.01f);
            //程序美学
            About_Code +=  About_Zixin*0.0285f*1.25f * 
            (player.power_Plan*0.05f + player.power_Code*0.075f +player.power_Art*0.02f + player.power_Music*0.005f);
            //美术增进来
            About_Art +=  About_Zixin*0.0285f*1.25f * 
            (player.power_Plan*0.01f + player.power_Code*0.005f +player.power_Art*0.075f + player.power_Music*0.02f);
            //音乐增进来
            About_Music +=  About_Zixin*0.0285f*1.25f * 
            (player.power_Plan*0.01f + player.power_Code*0.002f +player.power_Art*0.005f + player.power_Music*0.1f);
        }
        //游戏早上（六点）的补偿
        else if(timeManager.gameduration.Equals("早上")&& timeManager.gameHour == 6)
        {
            //策划暨创意
            About_Plan +=  About_Zixin*0.0285f*1.25f * 
            (player.power_Plan*0.1f + player.power_Code*0.04f +player.power_Art*0.04f + player.power_Music*0.01f);
            //程序美学
            About_Code +=  About_Zixin*0.0285f*1.25f * 
            (player.power_Plan*0.05f + player.power_Code*0.075f +player.power_Art*0.02f + player.power_Music*0.005f);
            //美术增进来
            About_Art +=  About_Zixin*0.0285f*1.25f * 
            (player.power_Plan*0.01f + player.power_Code*0.005f +player.power_Art*0.075f + player.power_Music*0.02f);
            //音乐增进来
            About_Music +=  About_Zixin*0.0285f*1.25f * 
            (player.power_Plan*0.01f + player.power_Code*0.002f +player.power_Art*0.005f + player.power_Music*0.1f);
        }
            //游戏正常补偿的时候
        else
        {            
            //策划暨创意
            About_Plan +=  About_Zixin*0.0285f * 
            (player.power_Plan*0.1f + player.power_Code*0.04f +player.power_Art*0.04f + player.power_Music*0.01f);
            //程序美学
            About_Code +=  About_Zixin*0.0285f * 
            (player.power_Plan*0.05f + player.power_Code*0.075f +player.power_Art*0.02f + player.power_Music*0.005f);
            //美术增进来
            About_Art +=  About_Zixin*0.0285f * 
            (player.power_Plan*0.01f + player.power_Code*0.005f +player.power_Art*0.075f + player.power_Music*0.02f);
            //音乐增进来
            About_Music +=  About_Zixin*0.0285f * 
            (player.power_Plan*0.01f + player.power_Code*0.002f +player.power_Art*0.005f + player.power_Music*0.1f);
         
        }

    }
    
    //对轮盘显示的处理
    private void EqualityDisk()
    {
        // Dividing by 100 maps a progress of 100 to a full ring. A Unity Image clamps fillAmount
        // to 0..1, so values above 100 still show a full ring.
        disk_Plan.GetComponent<Image>().fillAmount = About_Plan/100;
        disk_Code.GetComponent<Image>().fillAmount = About_Code/100;
        disk_Art.GetComponent<Image>().fillAmount = About_Art/100;
        disk_Music.GetComponent<Image>().fillAmount = About_Music/100;

        // The format #0.0 always gives one decimal and at least one integer digit, so 7 shows as
        // 7.0. diskText needs at least four entries, each with a Text component.
        diskText[0].GetComponent<Text>().text = About_Plan.ToString("#0.0");
        diskText[1].GetComponent<Text>().text = About_Code.ToString("#0.0");
        diskText[2].GetComponent<Text>().text = About_Art.ToString("#0.0");
        diskText[3].GetComponent<Text>().text = About_Music.ToString("#0.0");
    }

    //对游戏页面评分的处理
    public void EqualityRandNum()
    {
        //各项策划分数
        rankPlan.text = About_Plan.ToString("#0.0");
        //各项程序分数
        rankCode.text = About_Code.ToString("#0.0");
        //各项美术分数
        rankArt.text = About_Art.ToString("#0.0");
        //各项音乐分数
        rankMusic.text = About_Music.ToString("#0.0");
        //总游戏分数评分（满分标准和轮盘的一致）
        rankEnd.text = endFinish.ToString("#0.0");
    }
    public void PriceWork()
    {
        //获奖：前三的奖项
        if( (11-rankingList.indexTempArray[10]) == 1 )
        {
            // 11 minus indexTempArray[10] gives the place, so a value of 10 means first place and
            // price[0]. Each top-three branch shows one award and hides the other two, while a
            // place outside 1 to 3 leaves them as they were.
            price[0].SetActive(true);
            price[1].SetActive(false);
            price[2].SetActive(false);
        }
        if( (11-rankingList.indexTempArray[10]) == 2 )
        {
            price[0].SetActive(false);
            price[1].SetActive(true);
            price[2].SetActive(false);
        }
        if( (11-rankingList.indexTempArray[10]) == 3 )
        {
            price[0].SetActive(false);
            price[1].SetActive(false);
            price[2].SetActive(true);
        }
        //获奖：小游戏的优秀奖【只要分数满足，就算重叠也是显示】
        if( About_Plan > 85f )
        {
            // The merit awards price[3] to price[6] are only ever switched on here, never off, so
            // once a score passes 85 its award stays visible even if the score later drops.
            price[3].SetActive(true);
        }
        if( About_Code > 85f)
        {
            price[4].SetActive(true);
        }
        if( About_Art > 85f)
        {
            price[5].SetActive(true);
        }
        if( About_Music > 85f)
        {
            price[6].SetActive(true);
        }
        
    }
}
