/*
 * Closes every temporary tip and clears each NPC's tip flag, either at once or after as many close
 * clicks as the game manager's absorb count.
 */
using UnityEngine;

public class OffOtherTempTip : MonoBehaviour
{
   public GameObject[] otherTempTip;
   public NpcShowUI[] npcState;
    public GameManager gameManager;
    public int absorbNum;
    public int absorbMaxNum;
    private void Update() {
        // Copied each frame so the threshold follows GameManager.
        absorbMaxNum=gameManager.absorbMaxNum;
    }
   public void OffTempTip()//叉掉就全清了
    {
        for (int i = 0; i < otherTempTip.Length; i++)
        {
            otherTempTip[i].gameObject.SetActive(false);
        }

        for(int i=0;i<npcState.Length;i++)
        {
            npcState[i].isTipUI=false;
        }
      
    }

     public void OffTempTip2()//叉掉就全清了
    {
        absorbNum++;
        // With absorbMaxNum 2, the first click only counts; the second clears everything and
        // resets the count to 0.
        if (absorbNum>=absorbMaxNum)//角色吸完了，求吸事件有几次
        {
             for (int i = 0; i < otherTempTip.Length; i++)
            {
                otherTempTip[i].gameObject.SetActive(false);
            }

            for(int i=0;i<npcState.Length;i++)
            {
            npcState[i].isTipUI=false;
            }
            absorbNum=0;
        }
      
    }
}
