/*
 * Each enable hides the banner and requests a native ad plus another ad call; disabling destroys
 * that native ad.
 */
using UnityEngine;

public class Failed : MonoBehaviour
{
    void OnEnable()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeadd();
        AdsManager.Instance.ShowHeyzappUnityAndAdmob();
    }

    void OnDisable()
    {
        AdsManager.Instance.nativeadddestroy();
    }
}
