/*
 * When enabled, it removes the native ad and shows a banner at the top.
 */
using UnityEngine;

public class Level_Ad : MonoBehaviour {
	void OnEnable () {

        AdsManager.Instance.nativeadddestroy();
        AdsManager.Instance.ShowBannerAtTop();
    }
}
