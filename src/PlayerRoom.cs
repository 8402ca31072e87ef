/*
 * Each frame reads the hour from TimeManager and shows one of four room backgrounds: index 3
 * before hour 6, 0 for 6 to 11, 1 for 12 to 17, 2 for 18 to 23.
 */
using UnityEngine;

public class PlayerRoom : MonoBehaviour
{
    public GameObject timeManager;
    public GameObject[] room;

    private void Update()
    {
        SwitchRoom();
    }

    //根据时间切换背景
    private void SwitchRoom()
    {
        // The four ranges do not overlap, so at most one branch runs; an hour of 24 or more
        // matches none and leaves the last room shown. room needs at least four entries.
        if(timeManager.GetComponent<TimeManager>().gameHour<6)//非活动时间
        {
            room[0].SetActive(false);
            room[1].SetActive(false);
            room[2].SetActive(false);
            room[3].SetActive(true);
        }
        if (timeManager.GetComponent<TimeManager>().gameHour<12 && timeManager.GetComponent<TimeManager>().gameHour >=6)//大厅
        {
            room[0].SetActive(true);
            room[1].SetActive(false);
            room[2].SetActive(false);
            room[3].SetActive(false);
        }

        if (timeManager.GetComponent<TimeManager>().gameHour < 18 && timeManager.GetComponent<TimeManager>().gameHour >= 12)//书屋
        {
            room[0].SetActive(false);
            room[1].SetActive(true);
            room[2].SetActive(false);
            room[3].SetActive(false);
        }
        if (timeManager.GetComponent<TimeManager>().gameHour < 24 && timeManager.GetComponent<TimeManager>().gameHour >= 18)//游戏间
        {
            room[0].SetActive(false);
            room[1].SetActive(false);
            room[2].SetActive(true);
            room[3].SetActive(false);
        }
    }
}
