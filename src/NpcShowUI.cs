/*
 * Shows a tooltip panel while the pointer is over this element, unless OnTipUI has pinned it.
 * Pinning toggles the panel's visibility and suspends hover handling until the panel is unpinned.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using TMPro;

public class NpcShowUI : MonoBehaviour, IPointerEnterHandler,IPointerExitHandler
{   
    [Header("提示UI")]
    public GameObject TipUI;
    public bool isTipUI;               //通过布尔值判断固定和缩回提示UI

    public Vector2 pos;             //提示UI移动锚点方向
    public Vector3 dir;             //按钮向右偏移量

    //滑动指针进入
    public void OnPointerEnter(PointerEventData eventData)          
    {
        if (!isTipUI)
        {
            TipUI.SetActive(true);
            TipUI.GetComponent<RectTransform>().pivot = pos;
            // pos sets which point of the panel acts as its pivot. The panel is placed at this
            // element's world position plus dir times 120.
            TipUI.transform.position = this.transform.position+dir*120;
        }

    }

    //滑动指针移除
    public void OnPointerExit(PointerEventData eventData)           
    {
        if (!isTipUI)
        {
            TipUI.SetActive(false);
        }   

    }

    //固定提示框
    public void OnTipUI()
    {
        isTipUI = !isTipUI;
        TipUI.SetActive(isTipUI);

    }
}
