/*
 * Lets the settings panel switch its own GameObject off.
 */
using UnityEngine;

public class SettingController : MonoBehaviour {
    public void deActive()
    {
        gameObject.SetActive(false);
    }
}
