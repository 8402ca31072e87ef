/*
 * Polls the legacy Input class each frame for two kinds of key. Number keys shift the hour and day
 * on the shared TimeManager as a cheat. Held keys show an overlay canvas while Tab is down and a
 * ranking panel while CapsLock is down. The isDone flag, toggled by SwitchState, switches off the
 * Tab overlay in both directions.
 */
using UnityEngine;

//本脚本依赖于旧输入系统写的

//语言C#

// 脚本名称：ControlManager
// 脚本作用：包含了全局控制的函数方法，切换界面、控制界面开启关闭
// 
// 脚本挂载物体：全局控制（GM），放置所有控制函数
public class ControlManager : MonoBehaviour
{
    //获取或者显示各个画布
    public GameObject MainCanve; 
    public GameObject RankList;

    //获得整个对象，TimeManager为总物体脚本
    public TimeManager timeManager;

    //切换介绍方法
    public GameObject NextCanve;

    //----------------------------------------------------------


    [Header("解决吸收界面的问题")]
    //未来画布切换顺序与显示方式
    public GameObject AbsortTitle1;
    public GameObject AbsortTitle2;
    //因为下列按钮也会挡住CheckButton的作用，所以将相关按钮显示与否也用判断执行
    public GameObject[] AbsortButton;
    public GameObject NextButton;
    //因上一样问题处理NPC显示问题
    public GameObject[] npcTip;
    //判断是否是结束游戏的最后页面
    public bool isDone;
    //===========================================================
    

    void Update()
    {
        //作弊方法
        CheatGame();
        //检查画布
        FindCanve();
    }
    public void CheatGame()
    {
        if(Input.GetKeyDown(KeyCode.Alpha1))
        {
            // Alpha1 acts on key down and Alpha2 on key up. Each changes gameHour by 2, and
            // nothing here bounds the result.
            timeManager.gameHour -= 2;
            
        }

        if(Input.GetKeyUp(KeyCode.Alpha2))
        {
            timeManager.gameHour += 2;
        }
        if(Input.GetKeyUp(KeyCode.Alpha3))
        {
            // The day label and gamedayIndex are always set as a pair (index 0, 1 and 2 for keys
            // 3, 4 and 5), so the two stay in step.
            timeManager.gameday = "一";
            timeManager.gamedayIndex = 0;
        }
        if(Input.GetKeyUp(KeyCode.Alpha4))
        {
            timeManager.gameday = "二";
            timeManager.gamedayIndex = 1;
        }
        if(Input.GetKeyUp(KeyCode.Alpha5))
        {
            timeManager.gameday = "三";
            timeManager.gamedayIndex = 2;
        }

    }
    //和上锁功能相关的方法
    public void SwitchState()
    {
       isDone =!isDone;
    }
    public void FindCanve()
    {
        if(Input.GetKeyDown(KeyCode.Tab)&&isDone ==false)
        {
            // A sorting order of 99 draws NextCanve above the other canvases. Releasing Tab puts
            // it back to -1, behind them.
            NextCanve.GetComponent<Canvas>().sortingOrder = 99;
            NextCanve.SetActive(true);
            AbsortTitle1.SetActive(false);
            AbsortTitle2.SetActive(true);
            NextButton.SetActive(false);
            for(int i=0; i< AbsortButton.Length;i++)
            {
                AbsortButton[i].SetActive(false);
            }
        }
        if(Input.GetKeyUp(KeyCode.Tab)&&isDone ==false)
        {
            // The release branch also checks isDone, so it runs only if the flag is still false
            // when Tab comes up. It undoes the press branch and also hides every npcTip.
            NextCanve.GetComponent<Canvas>().sortingOrder = -1;
            MainCanve.SetActive(true);      
            AbsortTitle1.SetActive(true);
            AbsortTitle2.SetActive(false);
            NextButton.SetActive(true);
            for(int i=0; i< AbsortButton.Length;i++)
            {
                AbsortButton[i].SetActive(true);
            }
            //切换回时收起NPC提示
            for(int i=0; i< npcTip.Length;i++)
            {
                npcTip[i].SetActive(false);
            }
        }

        if(Input.GetKeyDown(KeyCode.CapsLock))
        {
            RankList.SetActive(true);
            
        }
        if(Input.GetKeyUp(KeyCode.CapsLock))
        {
            RankList.SetActive(false);
        }
    }

}
