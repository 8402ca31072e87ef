/*
 * Shared UI hub reached through the static Instance. Each frame it copies the player's four power
 * values and four Ability values into text fields; on request it colors the Ability texts by
 * thresholds, toggles the select panel, resets the scrollbar and steps through plot notes. The
 * notes share paperUITemp as a step counter, advanced by NextPaperUI and CheckPaperUI, so each
 * fires once and in order.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class UIManager : MonoBehaviour
{
    /// <summary>
    /// Reassigned in each Awake, so the last UIManager to wake is the one others reach.
    /// </summary>
    public static UIManager Instance;

    [Header("UI人物能力")]
    public GameObject UI_Plan;
    public GameObject UI_Code;
    public GameObject UI_Art;
    public GameObject UI_Music;

    [Header("UI人物属性")]
    public GameObject UI_yuyue;
    public GameObject UI_jie;
    public GameObject UI_pilao;
    public GameObject UI_zixin;


    [Header("剧情UI")]
    public GameObject paperUI;
    public GameObject[] paperIText;
    public bool isPlot;
    /// <summary>
    /// Plot step counter: 0 and 1 are day one's pages, 2 to 4 gate the later notes, and 5 is past
    /// all of them.
    /// </summary>
    public int paperUITemp;

    [Header("玩法说明书提示UI")]
    public GameObject[] instructionUI;


    [Header("其他UI")]
    public GameObject selectPanel;
    bool isSelectPanel=false;//首次为false

    public GameObject npcUI;

    public GameObject playerManager;

    public TimeManager timeManager;

    public GameObject NoAbsortUI;

    [Header("获取事件文字")]
    public GameObject EventText;

    [Header("获取滑块大小")]
    public Scrollbar slide;

 

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        
    }
    // Update is called once per frame
    void Update()
    {
        // Texts refresh every frame, so Player changes show up on the next frame without other
        // calls.
        EqualityPower();
        SwitchNpcUI();
    }

    //下一句
    public void NextPaperUI()
    {
        // Day one's pages 0 to 2 advance one per click; any click with the count at 2 or more
        // closes the paper, which also dismisses each later single-page note.
        if (paperUITemp == 0)
        {
            paperIText[0].SetActive(false);
            paperIText[1].SetActive(true);
            paperUITemp++;
        }
        else if (paperUITemp == 1)
        {
            paperIText[1].SetActive(false);
            paperIText[2].SetActive(true);
            paperUITemp++;
        }
        else
        {
            paperUI.SetActive(false);
        }


    }


    //剧情提示UI开启

    public void CheckPaperUI()
    {
        // Day one fires whenever the hour is exactly 18, with no paperUITemp check; it opens page 0
        // and leaves the count to NextPaperUI.
        if (timeManager.gameday.Equals("一") && timeManager.gameHour==18)
        {
            paperUI.SetActive(true);
            for (int i = 0; i < paperIText.Length; i++)
            {
                paperIText[i].SetActive(false);
            }
            paperIText[0].SetActive(true);
        }

        // Each later note needs paperUITemp to equal the step before it, so the notes fire once
        // and in order; the two NextPaperUI clicks through day one's pages make 2.
        if (timeManager.gameday.Equals("二") && timeManager.gameHour >= 0 && paperUITemp ==2 )//当天零点就触发
        {
            paperUI.SetActive(true);
            for (int i = 0; i < paperIText.Length; i++)
            {
                paperIText[i].SetActive(false);
            }
            paperIText[3].SetActive(true);
            NoAbsortUI.SetActive(false);//写项目任务书，吸收的要求在第二天
            paperUITemp++;
        }


        // Needs the count at 3, so it can only follow day two's note; it sets 4 for the noon note
        // below.
        if (timeManager.gameday.Equals("三") && timeManager.gameHour >=0 && paperUITemp == 3)
        {
            paperUI.SetActive(true);
            for (int i = 0; i < paperIText.Length; i++)
            {
                paperIText[i].SetActive(false);
            }
            paperIText[4].SetActive(true);
            paperUITemp++;
        }

        //在正午触发全员会玩时的事件
        if (timeManager.gameday.Equals("三") && timeManager.gameHour>=12 && paperUITemp == 4)
        {
            // Needs 4 and hour 12 or later on day three; it leaves the count at 5, past every
            // note.
            paperUI.SetActive(true);
            for (int i = 0; i < paperIText.Length; i++)
            {
                paperIText[i].SetActive(false);
            }
            paperIText[5].SetActive(true);
            paperUITemp++;
        }
    }



    //刷新能力值
    public void EqualityPower()
    {
        //能力值刷新
        UI_Plan.GetComponent<Text>().text = playerManager.GetComponent<Player>().power_Plan.ToString();
        UI_Code.GetComponent<Text>().text = playerManager.GetComponent<Player>().power_Code.ToString();
        UI_Art.GetComponent<Text>().text = playerManager.GetComponent<Player>().power_Art.ToString();
        UI_Music.GetComponent<Text>().text = playerManager.GetComponent<Player>().power_Music.ToString();

        //数值刷新
        UI_yuyue.GetComponent<Text>().text = playerManager.GetComponent<Player>().Ability_yuyue.ToString();
        UI_jie.GetComponent<Text>().text = playerManager.GetComponent<Player>().Ability_jie.ToString();
        UI_pilao.GetComponent<Text>().text = playerManager.GetComponent<Player>().Ability_pilao.ToString();
        UI_zixin.GetComponent<Text>().text = playerManager.GetComponent<Player>().Ability_zixin.ToString();
    }






    //改变数据颜色

    public void SwitchPowerTextColor()
    {

        //绿字替换文字
        ColorUtility.TryParseHtmlString("#2C9A1D", out Color green_ok);
        //黄字替换文字
        ColorUtility.TryParseHtmlString("#D48E00", out Color yellow_warning);
        //红字替换文字
        ColorUtility.TryParseHtmlString("#F82000", out Color red_danger);


        //愉悦//不可能出现比10低的
        if (playerManager.GetComponent<Player>().Ability_yuyue <= 10)
        {
            // Ability_yuyue and Ability_jie share bands: 10 or less red, above 10 up to 30 yellow,
            // above 30 green; for example, 25 turns yellow.
            UI_yuyue.GetComponent<Text>().color = red_danger;
        }
        if (10 < playerManager.GetComponent<Player>().Ability_yuyue && playerManager.GetComponent<Player>().Ability_yuyue <= 30)
        {
            UI_yuyue.GetComponent<Text>().color = yellow_warning;
        }
        if (30 < playerManager.GetComponent<Player>().Ability_yuyue)
        {
            UI_yuyue.GetComponent<Text>().color = green_ok;
        }

        //饱腹
        if (playerManager.GetComponent<Player>().Ability_jie <= 10)
        {
            UI_jie.GetComponent<Text>().color = red_danger;
        }
        if (10 < playerManager.GetComponent<Player>().Ability_jie && playerManager.GetComponent<Player>().Ability_jie <= 30)
        {
            UI_jie.GetComponent<Text>().color = yellow_warning;
        }
        if (30 < playerManager.GetComponent<Player>().Ability_jie)
        {
            UI_jie.GetComponent<Text>().color = green_ok;
        }

        //疲
        if (playerManager.GetComponent<Player>().Ability_pilao < 70)
        {
            // Ability_pilao runs the other way: below 70 green, 70 up to 90 yellow, 90 or more
            // red.
            UI_pilao.GetComponent<Text>().color = green_ok;
        }if (70 <= playerManager.GetComponent<Player>().Ability_pilao && playerManager.GetComponent<Player>().Ability_pilao < 90)
        {
            UI_pilao.GetComponent<Text>().color = yellow_warning;
        }if (90 <= playerManager.GetComponent<Player>().Ability_pilao)
        {
            UI_pilao.GetComponent<Text>().color = red_danger;
        }

        //自信//不可能出现比5低的
        if (playerManager.GetComponent<Player>().Ability_zixin <= 5)
        {
            // Ability_zixin: 5 or less red, above 5 up to 15 yellow, above 15 green.
            UI_zixin.GetComponent<Text>().color = red_danger;
        }
        if (5 < playerManager.GetComponent<Player>().Ability_zixin && playerManager.GetComponent<Player>().Ability_zixin <= 15)
        {
            UI_zixin.GetComponent<Text>().color = yellow_warning;
        }
        if (15 < playerManager.GetComponent<Player>().Ability_zixin)
        {
            UI_zixin.GetComponent<Text>().color = green_ok;
        }
    }




    //选择面板UI
    public void OnSelectPanel()
    {
        // Toggles, so each call flips the panel; OffSelectPanel hides it and clears this flag.
        isSelectPanel = !isSelectPanel;
        selectPanel.SetActive(isSelectPanel);
    }

    public void OffSelectPanel()
    {
        isSelectPanel = false;
        // Clearing the flag makes the next OnSelectPanel call open the panel instead of toggling
        // it shut.
        selectPanel.SetActive(false);
    }


    /// <summary>
    ///显示本回合没有突发事件
    /// </summary>
    public void OffEventText()
    {
        
        EventText.GetComponent<TMP_Text>().text = "本回合没有突发事件~";

    }

    public void SwitchNpcUI()
    {
        Input.GetKeyDown(KeyCode.Tab);
    }


    public void ReturnSlide()
    {
        // Scrollbar values run from 0 to 1, so 1 moves it to the end of its range;
        // Loading.AbilityEnd calls this after the ability checks.
        slide.value = 1;//重设为1
    }
}
