/*
 * Runs the main menu by switching between the main, settings, level, quit and loading panels. It
 * unlocks level buttons from saved progress and saves the chosen level and control scheme in
 * PlayerPrefs, where the gameplay scene reads them. The static PlayUI.IsNextLevel flag decides
 * whether the menu opens straight on the level panel.
 */
using UnityEngine;
using UnityEngine.UI;
using Holoville.HOTween;
using UnityEngine.SceneManagement;

public class LevelSelection : MonoBehaviour {

    public static LevelSelection Instance { get; set; }
    public GameObject MainPanel;
    public GameObject SettingPanel;
    public GameObject LevelPanel;
    public GameObject QuitPanel;
    public GameObject LoadingPanel;
    public Button[] b;



    public GameObject Steering;
    public GameObject Touch;
    public GameObject Tilt;


    private void Awake()
    {
        Time.timeScale = 1;
        AudioListener.volume = 1;
        // PlayUI.OnClickNext sets this flag, and it is cleared here so later loads of the menu
        // open on the main panel.
        if (PlayUI.IsNextLevel == true)
        {
            MainPanel.SetActive(false);
            LevelPanel.SetActive(true);
            PlayUI.IsNextLevel = false;
        }
        // Starts MissionCheck at 1 once level 1 has been chosen, and leaves any nonzero stored
        // value alone.
        if (PlayerPrefs.GetInt("Level") == 1)
        {
            if (PlayerPrefs.GetInt("MissionCheck") == 0)
            {
                PlayerPrefs.SetInt("MissionCheck", 1);
            }
        }


       
        // Button 0 is never touched. Button i unlocks when i is below MissionCheck, so a value of
        // 3 unlocks buttons 1 and 2, and a value of 0 or 1 leaves all of them disabled.
        for (int i = 1; i < b.Length; i++)
        {
            if (i < PlayerPrefs.GetInt("MissionCheck"))
            {
                b[i].transform.Find("lockimage").gameObject.SetActive(false);

                b[i].interactable = true;
            }
            else
                b[i].interactable = false;
        }
    }

    void Start () {

    }

    public void OnClicPlay()
    {
        MainPanel.SetActive(false);
        LevelPanel.SetActive(true);
    }
    public void OnClickLevelBack()
    {
        LevelPanel.SetActive(false);
        MainPanel.SetActive(true);
        AdsManager.Instance.HideBanner();
        AdsManager.Instance.nativeadd();
    }



    public void OnClickSettings()
    {
        MainPanel.SetActive(false);
        SettingPanel.SetActive(true);
    }







    /// <summary>
    /// The level is saved before the scene load so that gameplay can read it.
    /// </summary>
    public void OnLevelSelect(int level)
    {
        PlayerPrefs.SetInt("Level", level);
        LevelPanel.SetActive(false);
        LoadingPanel.SetActive(true);
        SceneManager.LoadSceneAsync("GamePlay");
  
    }




    public void onExit()
    {
        MainPanel.SetActive(false);
        QuitPanel.SetActive(true);
    }
    public void OnClickYes()
    {
        Application.Quit();
    }
    public void OnClickNo()
    {
        QuitPanel.SetActive(false);
        MainPanel.SetActive(true);
    }



    public void MoreUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000&hl=en");
    }

    public void RateUs()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.zoo.animal.transport.game");
    }


    public void OnOk()
    {
        ControlChange();

        SettingPanel.SetActive(false);
        MainPanel.SetActive(true);
    }

    /// <summary>
    /// GameObject.Find sees only active objects, so whichever toggle is active sets the value:
    /// Steering 0, Touch 1, Tilt 2. If none is active, nothing is saved.
    /// </summary>
    void ControlChange()
    {
        if (GameObject.Find("Steering"))
        {
            PlayerPrefs.SetInt("Control", 0);
        }
        else if (GameObject.Find("Touch"))
        {
            PlayerPrefs.SetInt("Control", 1);
        }
        else if (GameObject.Find("Tilt"))
        {
            PlayerPrefs.SetInt("Control", 2);
        }
    }
    /// <summary>
    /// Cycles Steering, Touch, Tilt and back to Steering. The else-if chain stops one click from
    /// advancing twice.
    /// </summary>
    public void OnControlSelect()
    {
        if (GameObject.Find("Steering"))
        {
            Steering.SetActive(false);
            Touch.SetActive(true);
        }
        else if (GameObject.Find("Touch"))
        {
            Touch.SetActive(false);
            Tilt.SetActive(true);
        }
        else if (GameObject.Find("Tilt"))
        {
            Tilt.SetActive(false);
            Steering.SetActive(true);
        }
    }

}
