/*
 * Unity calls Update every frame, which invokes EqualityText, whose body is empty.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class TempSituation : MonoBehaviour
{

    public GameObject[] endText;
    public GameObject npcGroup;

    private void Update() 
    {
        EqualityText();

    }

    public void EqualityText()
    {
    }


}
