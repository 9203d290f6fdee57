/*
 * Matches Failed except for which AdsManager show method runs on enable; disabling destroys the
 * native ad.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{

    void OnEnable()
    {
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeadd();
        AdsManager.Instance.ShowUnityHeyzapAdmob();
    }

    void OnDisable()
    {
        AdsManager.Instance.nativeadddestroy();
    }
}
