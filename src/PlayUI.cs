/*
 * Handles the gameplay scene's buttons. At start it applies the saved control scheme to the
 * vehicle settings, and the buttons then pause, resume, retry or leave the level. Next sets a
 * static flag that makes the menu reopen its level list, and Home returns to the menu through the
 * loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayUI : MonoBehaviour {

    public GameObject LevelCompletePanel;
    public GameObject LevelPausePanel;
    public GameObject LevelFailedPanel;
    public GameObject MainCanvas;


    public static bool IsNextLevel = false;

    void Start () {
        ChangeCont();

    }
    /// <summary>
    /// Control 0 uses the steering wheel, 1 uses neither the wheel nor the accelerometer, and 2
    /// uses the accelerometer. An unset key reads as 0, so the steering wheel is the default.
    /// </summary>
    void ChangeCont()
    {
        if (PlayerPrefs.GetInt("Control")==0)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = true;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }
        else if (PlayerPrefs.GetInt("Control") == 1)
        {
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
            RCC_Settings.Instance.useAccelerometerForSteering = false;
        }
        else if (PlayerPrefs.GetInt("Control") == 2)
        {
            RCC_Settings.Instance.useAccelerometerForSteering = true;
            RCC_Settings.Instance.useSteeringWheelForSteering = false;
        }
    }

    public void OnClickNext()
    {
        IsNextLevel = true;
        SceneManager.LoadScene("MainMenu");

    }



    public void OnRetryButton()
    {
        Time.timeScale = 1f;
        SceneManager.LoadScene("GamePlay");
        AdsManager.Instance.ShowSmartBannerAtTop();
    }

    public void OnPauseButton()
    {
        // Time slows to a thousandth of normal speed rather than stopping. Resume, retry and home
        // all restore it to 1.
        Time.timeScale = 0.001f;
        LevelPausePanel.SetActive(true);
    }

    public void OnResumeButton()
    {
        LevelPausePanel.SetActive(false);
        MainCanvas.transform.Find("PlayUI").gameObject.SetActive(true);
        Time.timeScale = 1f;
        AdsManager.Instance.ShowSmartBannerAtTop();
    }

    public void OnHomeButton()
    {
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync("Loading");
    }

}
