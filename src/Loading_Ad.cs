/*
 * When disabled, it hides the banner and shows a smart banner at the top.
 */
using UnityEngine;

public class Loading_Ad : MonoBehaviour {
	void OnDisable () {

        AdsManager.Instance.HideBanner();
        AdsManager.Instance.ShowSmartBannerAtTop();
    }
}
