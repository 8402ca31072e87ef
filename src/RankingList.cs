/*
 * Ranks the player against ten NPC teams by finish value. EqualityFinsh collects the eleven
 * values, with the player last at index 10, and derives two orderings from them. RankGourpPosition
 * then moves each team's row and writes the rank numbers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RankingList : MonoBehaviour
{
   //小组名次排序
    [Header("获取最初始的数值值")]
    public BrithNpc[] npc;
    public float[] finshArray;         //获取npc 与 player的数值
    public float[] sortArray;          //给上面的数值应用来排序的       
    public int[] indexArray;           //获取排好序的下标
    public int[] indexTempArray;       //判断上面顺序不变，值改变
    public DevelopeDisk playerFinishEnd;

    [Header("获取需要被排序的对象")]
    public GameObject[] rankGroup;
    public Vector3[] rankPos;
    private KeyValuePair<float, int>[] kvArray = new KeyValuePair<float, int>[11];//为了给排序方便，而生成的中间件

    [Header("要被改的总排名UI")]
    public Text[] finshEndUI_Rank;
    public Text[] finshEndUI_Npc;

    public void SortGroup()
    {
        EqualityFinsh();
        RankGourpPosition();
    }
    public void EqualityFinsh()
    {
            finshArray[10] = playerFinishEnd.endFinish;  
            sortArray[10] = playerFinishEnd.endFinish;      
        for(int i =0;i<10;i++)
        {
            finshArray[i] = npc[i].finishEnd;
            sortArray[i] = npc[i].finishEnd;
        }  
          

        Array.Sort(sortArray);
        for(int k =0; k<11;k++)//找到顺序没变的值的下标k；
        {
            // indexTempArray[k] is team k's position in ascending order, 0 for the lowest value
            // and 10 for the highest.
            indexTempArray[k] = Array.IndexOf(sortArray,finshArray[k]);        
        }       

        kvArray[10] = new KeyValuePair<float, int>(playerFinishEnd.endFinish, 10);
        for (int i =0; i<10;i++)
        {
            kvArray[i] = new KeyValuePair<float, int>(finshArray[i],i);    

        }
        Array.Sort(kvArray, (KeyValuePair<float, int> a, KeyValuePair<float, int> b) => {
            return a.Key.CompareTo(b.Key);
        });

        for (int i = 0; i < 11; i++)
        {
            // indexArray[i] is the original index of the i-th smallest value, the inverse of
            // indexTempArray.
            indexArray[i] = kvArray[i].Value;
        }
        

    }

    public void RankGourpPosition()
    {
        for(int i = 0;i<11;i++)
        {
            // Rows fill rankPos from the end, so the highest value lands at rankPos[0]. Rank is 11
            // minus the ascending position, so position 10 becomes rank 1.
            rankGroup[indexArray[i]].transform.localPosition = rankPos[10-i];

            finshEndUI_Rank[i].text = (11-indexTempArray[i]).ToString();        
        }
        for(int i = 0;i<10;i++)
        {
            finshEndUI_Npc[i].text = (11-indexTempArray[i]).ToString();        
        }       
    }
}
