/*
 * Shows the loading screen for six seconds, then loads the main menu with an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	void Start () {
        Time.timeScale = 1;
        StartCoroutine("TyreBar");
        AdsManager.Instance.nativeadd();
    }

    IEnumerator TyreBar()
    {
        // WaitForSeconds uses scaled time, which is why Start resets the time scale to 1.
        yield return new WaitForSeconds(6);
        SceneManager.LoadSceneAsync("MainMenu");
        AdsManager.Instance.ShowInterstitial();
    }
}
