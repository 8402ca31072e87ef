/*
 * Shows a tip panel while the pointer is over this element and hides it on exit.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ShowUI : MonoBehaviour,IPointerEnterHandler,IPointerExitHandler
{

    [Header("选择操作的UI")]
    public GameObject selectTipUI;
    public void OnPointerEnter(PointerEventData eventData)
    {
        selectTipUI.SetActive(true);
        selectTipUI.GetComponent<RectTransform>().pivot = new Vector2(0.16f, 0f);//枢纽拉到最下面方便选择。
        // With the bottom pivot, the panel's bottom edge sits 120 units above this element.
        selectTipUI.transform.position = this.transform.position +Vector3.up*120f;

    }

    public void OnPointerExit(PointerEventData eventData)
    {
        selectTipUI.SetActive(false);
    }


}
