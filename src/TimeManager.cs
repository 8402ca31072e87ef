/*
 * Keeps the game clock and exposes the current hour, day label and time period to other
 * components. HourAdd advances the clock two hours per call. Each frame, Update wraps hour 24 into
 * the next day and refreshes the period and on-screen labels. It also sets GameManager's absorb
 * limit early on day 三 and hides the main UI once the end time is reached.
 */
using UnityEngine;
using TMPro;
using UnityEngine.UI;

public class  TimeManager : MonoBehaviour
{

    [Header("游戏时间总量相关")]
    public int  gameHour;
    public string[] gameDay;
    public string gameday ;
    public string gameduration;
    public int gamedayIndex;
    public int gamedurationIndex;


    [Header("UI相关")]
    public GameObject gameHourText;
    public GameObject gameDayText;
    public GameObject gameDurationText;

    [Header("Manager获取")]    
    public GameObject gameManager;//获取GameManager

    [Header("UI获取")]
    public GameObject MainUI;
    public GameObject NextUI;
    public bool isChangeAbsorb;
    // Update is called once per frame
    void Update()
    {
        // gameday is read before the wrap below, so after crossing midnight the new day and hour
        // appear from the next frame.
        gameday = gameDay[gamedayIndex];
        
        TimeShow();

        if(gameHour >= 24)
        {
            gameHour -= 24;
            gamedayIndex ++;                      
            isChangeAbsorb = true;

            // gameDay needs at least four labels, since the index cycles through 0–3.
            if(gamedayIndex == 4)
            {
                gamedayIndex = 0;
            }
        }

        if(gameHour >=18 && gameday.Equals("三"))
            isChangeAbsorb = false;

        //时间阶段
        //凌晨
        if(gameHour < 6)
            gameduration = "凌晨";
        //上午
        if(gameHour < 12 && gameHour >= 6)
            gameduration = "早上";
        //下午
        if(gameHour < 18 && gameHour >= 12)
            gameduration = "下午";
        //傍晚
        if(gameHour < 24 && gameHour >= 18)
            gameduration = "傍晚";

        if(gameHour < 6 && gameday.Equals("三"))
        {
            if(gameManager.GetComponent<GameManager>().isDone)
                gameManager.GetComponent<GameManager>().absorbMaxNum = 4;
            else
                gameManager.GetComponent<GameManager>().absorbMaxNum = 3;
        }

        EndGame();
    }

    public void HourAdd()
    {
        // From 22 this reaches 24, which matches no period, so gameduration stays 傍晚 until Update
        // wraps the hour.
        gameHour+= 2;
        //时间阶段
        //凌晨
        if(gameHour < 6)
            gameduration = "凌晨";
        //上午
        if(gameHour < 12 && gameHour >= 6)
            gameduration = "早上";
        //下午
        if(gameHour < 18 && gameHour >= 12)
            gameduration = "下午";
        //傍晚
        if(gameHour < 24 && gameHour >= 18)
            gameduration = "傍晚";

    }

    public void TimeShow()
    {
        gameHourText.GetComponent<Text>().text = gameHour.ToString();
        gameDayText.GetComponent<Text>().text = gameday;
        gameDurationText.GetComponent<Text>().text = gameduration;
    }

    public void EndGame()
    {
        if(gameHour > 18 && gameday.Equals("三"))
        {
            MainUI.SetActive(false);
            NextUI.SetActive(false);
        }
        // Any non-negative hour passes this test, so on day 四 the UI stays hidden at all times.
        if(gameHour > -1 && gameday.Equals("四"))
        {
            MainUI.SetActive(false);
            NextUI.SetActive(false);
        }
    }
}
