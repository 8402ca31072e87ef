/*
 * Switches between the main, next and loading canvases. NextButtonChange goes straight to the next
 * canvas when TimeManager.isChangeAbsorb is set and otherwise shows the loading canvas.
 * AbsorbButton counts presses and shows the loading canvas once the count reaches absorbMaxNum.
 */
using UnityEngine;

//游戏界面切换控制类
public class GameManager : MonoBehaviour
{
    public GameObject MainCanvas;
    public GameObject NextCanvas;
    public GameObject LoadingCanvas;
    public GameObject timeManager;
    public GameObject eventManager;
    public int absorbNum = 0;
    public int absorbMaxNum = 2;
    public bool isDone = false;
    public void NextButtonChange()
    {
        //判断是否切换加载界面
        if(timeManager.GetComponent<TimeManager>().isChangeAbsorb == true)
        {
            AtctiveNextCanvas();
        }
        else
        {
            LoadingCanvas.SetActive(true);
        }
    }
    #region 转换加载界面
    //开启主canvas
    public void AtctiveMainCanvas()
    {
        MainCanvas.SetActive(true);
        LoadingCanvas.SetActive(false);
    }
    //开启下一个canvas
    public void AtctiveNextCanvas()
    {
        MainCanvas.SetActive(false);
        NextCanvas.SetActive(true);
    }
    //开启加载canvas
    public void AtctiveLoadingCanvas()
    {
        LoadingCanvas.SetActive(true);
    }
    #endregion

    #region-是否完成回合切换

    public void AbsorbButton()
    {
        absorbNum++;
        // With absorbMaxNum 2, the second press opens loading and resets the counter, the limit
        // and isDone for the next round.
        if (absorbNum >= absorbMaxNum)
        {
            AtctiveLoadingCanvas();
            absorbNum = 0;
            absorbMaxNum = 2;
            isDone = false;
        }
    }

    public void NextRoundeUpdateAbsorbNum()
    {
        absorbNum = 0;
        absorbMaxNum = 2;
    }
    #endregion
}
