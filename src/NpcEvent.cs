/*
 * Runs the random per-turn events for the ten NPC teams and writes them into a shared rich-text
 * log. NpcEventHappen rolls once for each active team. It sets that team's addLevel multiplier and
 * emoji animation, then passes the 1-based team number to StopEvent, BadEvent, NormalEvent or
 * GoodEvent. Each of those appends one styled line to NpcEventText. NpcCalculateFinish separately
 * asks every team to compute its finish value. Both loops index the first ten entries of npcArray
 * and npcEmoji, so each array needs at least ten elements.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;


public class NpcEvent : MonoBehaviour
{
    //其他小组干事事件
    public int index;                    
    public int indexEvent;
    public int plotWork;
    public string[] workName;
    public TMP_Text NpcEventText;

     //Npc进度情况
    public BrithNpc[] npcArray;
    /// <summary>
    /// Parallel to npcArray: entry i is the emotion display for team i+1, and it needs an Animator
    /// with states named stop, bad, none and good.
    /// </summary>
    public GameObject[] npcEmoji;//情绪

    public void NpcCalculateFinish()
    {
        for(int i =0;i<10;i++)
        {
            npcArray[i].CalculateFinish();           
        }
    }

    public void NpcEventHappen()
    {
        NpcEventText.text += "\n<size=125%><color=#7D1C1C><b>\n其他小组情况：</b></color></size>\r";

        for(int i =0;i<10;i++)
        {          
           // A team whose stopCombo is above zero is mid-stoppage and gets no roll, so its
           // previous addLevel, isStop and emoji stay as they were.
           if(npcArray[i].stopCombo <=0)//该小组未停止开发时才有事件
           {
                //随机事件轮盘。0-4 停止开发  5-16 坏事件  17-84 稳定  85-99 好事件
                index = UnityEngine.Random.Range(0,100);
                // The four ranges do not overlap, so exactly one branch runs per roll: 5 in 100
                // stop, 12 bad, 68 stable and 15 good.
                if(index < 5)
                {
                    npcArray[i].isStop = true;
                    // A stopped team's multiplier is zero, and StopEvent then decides how many
                    // turns the stoppage lasts.
                    npcArray[i].addLevel = 0f;                    

                    StopEvent(i+1);
                    npcEmoji[i].GetComponent<Animator>().Play("stop");                 
                }    
                if(5 <= index && index < 17)
                {
                    npcArray[i].addLevel = 0.75f;

                    BadEvent(i+1);
                    npcEmoji[i].GetComponent<Animator>().Play("bad");
                }       
                if(17 <= index && index < 85)
                {
                    npcArray[i].addLevel = 1f;

                    // Only a stable roll clears isStop, and the recovery line is written only when
                    // the team was stopped, so ordinary stable turns add no text. Bad and good
                    // rolls leave isStop unchanged.
                    if(npcArray[i].isStop)
                    {
                        npcArray[i].isStop = false;

                        NormalEvent(i+1);
                    }
                    npcEmoji[i].GetComponent<Animator>().Play("none");
                }     
                if(85 <= index && index < 100)
                {
                    npcArray[i].addLevel = 1.75f;

                    GoodEvent(i+1);
                    npcEmoji[i].GetComponent<Animator>().Play("good");
                }             
   
           }           

            
        }
    }

    /// <summary>
    /// teamNumber is the 1-based team number shown to the player, so array lookups subtract 1.
    /// </summary>
    public void StopEvent(int teamNumber) 
    {
        NpcEventText.text += "\n<color=#373013>第"+teamNumber.ToString()+"组：</color><color=#373013>";
        //解决问题的时间久一点
        indexEvent = UnityEngine.Random.Range(0,10);
        // A 0–9 roll sets the stoppage length: 0 gives 3 turns (1 in 10), 1–3 give 2 turns (3 in
        // 10), and 4–9 give 1 turn (6 in 10).
        if(indexEvent < 1)
        {
            // Writing stopCombo is what makes NpcEventHappen skip this team on later turns while
            // the value stays above zero.
            npcArray[teamNumber-1].stopCombo = 3;
            NpcEventText.text += "<color=#877ECF>该组由于不眠不休的特种兵训练，使得小组成员们都爆肝过度，于是后面觉得狗命要紧，决定集体睡觉。（该小组开发停止剩余3回合）</color>\r";
        }
        if(1 <= indexEvent && indexEvent < 4)
        {
            npcArray[teamNumber-1].stopCombo = 2;
            NpcEventText.text += "<color=#877ECF>在开发途中发生了争执，需要重写策划书调整进程。（该小组开发停止剩余2回合）</color>\r";
        }     
        if(4 <= indexEvent && indexEvent < 10)
        {
            npcArray[teamNumber-1].stopCombo = 1;
            NpcEventText.text += "<color=#877ECF>该组十分地佛系，天真地认为时间很充裕，他们决定先摆一会先。（该小组开发停止剩余1回合）</color>\r";
        }    
    }    

    public void BadEvent(int teamNumber)
    {
        // plotWork picks a role from workName for the four role-specific messages (7–10), so
        // workName needs at least four entries. It is rolled even when a generic message is
        // chosen.
        plotWork = UnityEngine.Random.Range(0,4);

        NpcEventText.text += "\n<color=#373013>第"+teamNumber.ToString()+"组：</color><color=#373013>";
        // For integers the upper bound of Random.Range is exclusive, so this gives 0–10: eleven
        // equally likely messages.
        indexEvent = UnityEngine.Random.Range(0,11);   
        if(indexEvent == 0)
        {NpcEventText.text += "<color=#FF3742>发现队里的成员有的是0基础,无法独立实现功能。</color> \r";}
        if(indexEvent == 1)
        {NpcEventText.text += "<color=#FF3742>因为程序与美术迟迟没有交出素材，使策划没有及时了解进程开始摆烂睡觉。</color> \r";}
        if(indexEvent == 2)
        {NpcEventText.text += "<color=#FF3742>项目程序里面突然出现天大的bug，各种数值都开始崩坏，同样的，崩坏的还有程序。</color> \r";}
        if(indexEvent == 3)
        {NpcEventText.text += "<color=#FF3742>由于这次的主程是一个小白，在实现新功能的时候，项目里面的屎山代码终于塌了...</color> \r";}
        if(indexEvent == 4)
        {NpcEventText.text += "<color=#FF3742>美术在渲染场景的过程中，美术决定去睡一觉，惊喜地是，他忘记给笔记本充电了...</color> \r";}
        if(indexEvent == 5)
        {NpcEventText.text += "<color=#FF3742>美术画了两个小时的素材，突然发现自己画错了图层，想开摆了起来。</color> \r";}
        if(indexEvent == 6)
        {NpcEventText.text += "<color=#FF3742>策划要求过猛，其他小组成员决定先暴打策划一顿先。</color> \r";}
        if(indexEvent == 7)
        {NpcEventText.text += "<color=#FF3742>小组中的"+workName[plotWork]+"电脑蓝屏死机，失去同步不只是电脑还有人...</color> \r";}
        if(indexEvent == 8)
        {NpcEventText.text += "<color=#FF3742>组内的"+ workName[plotWork]+"在制作途中，软件突然闪退，忘记保存了，麻了....</color> \r";}
        if(indexEvent == 9)
        {NpcEventText.text += "<color=#FF3742>组内的"+ workName[plotWork]+"在扣扣群说他要通宵爆肝去了，然后他就在也没出现过了...。</color> \r";}
        if(indexEvent == 10)
        {NpcEventText.text += "<color=#FF3742>组内的"+ workName[plotWork]+"因爆肝过度，弱不胜衣，需要休息躺平一会。</color> \r";}
    }

    public void NormalEvent(int teamNumber)
    {
        NpcEventText.text += "\n<color=#373013>第"+teamNumber.ToString()+"组：</color><color=#373013>";
        NpcEventText.text += "<color=#ECBF0D>恢复到正常的开发状态中...</color> \r";

    }

    public void GoodEvent(int teamNumber)
    {
        NpcEventText.text += "\n<color=#373013>第"+teamNumber.ToString()+"组：</color><color=#373013>";

        // A 0–19 roll weights the four messages 10, 4, 4 and 2 in 20.
        indexEvent = UnityEngine.Random.Range(0,20);
        if(indexEvent < 10)
        {NpcEventText.text += "<color=#64B45D>小组成员集体爆肝，精神抖擞起来。</color> \r";}
        if(10 <= indexEvent && indexEvent < 14)
        {NpcEventText.text += "<color=#64B45D>小组成员发现以前写过类似功能，很快的实现了起来。</color> \r";}
        if(14 <= indexEvent && indexEvent < 18)
        {NpcEventText.text += "<color=#64B45D>项目流程规划的很好，成员们彼此鼓励帮助，精神高昂了起来。</color> \r";}
        if(18 <= indexEvent && indexEvent < 20)
        {NpcEventText.text += "<color=#64B45D>那位常年在扣扣群失踪的成员,他带着大量的素材回来了,远远超过了目前项目的预期。</color> \r";}

        
    }
}
