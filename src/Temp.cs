/*
 * A component that holds one integer field, isTemp, and nothing else.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class Temp : MonoBehaviour
{
    public int isTemp;
}
