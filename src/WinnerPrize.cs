/*
 * Sets seven public prize-name strings in Start, three rank prizes and four category prizes,
 * replacing any values set on the component.
 */
using UnityEngine;

public class WinnerPrize : MonoBehaviour
{

    public string prize1;
    public string prize2;
    public string prize3;

    public string prize_wanfa;
    public string prize_meishu;
    public string prize_zhuti;
    public string prize_music;

    void Start()
    {
        prize1 = "金奖";
        prize2 = "银奖";
        prize3 = "铜奖";

        prize_wanfa = "最佳玩法设计奖";
        prize_meishu = "最佳美术风格奖";
        prize_zhuti = "最佳主题诠释奖";
        prize_music = "最佳音乐音效奖";

    }

}
