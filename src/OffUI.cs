/*
 * Button hook that deactivates the assigned target.
 */
using UnityEngine;
using UnityEngine.UI;

public class OffUI : MonoBehaviour
{

    public GameObject target;
    public void OffMe()
    {
        target.SetActive(false);
    }
}
