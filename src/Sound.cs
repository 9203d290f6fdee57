/*
 * Mutes or unmutes all game audio by pausing the AudioListener, keeps that choice in PlayerPrefs
 * under "SoundOnOrOff", and shows the matching sprite on the button. Awake and Start both restore
 * the saved state, and SoundOnOffSprite toggles it.
 */
using UnityEngine;
using UnityEngine.UI;
public class Sound : MonoBehaviour {
    public Sprite soundOn;
    public Sprite SoundOf;
    public Button soundButton;

    void Start() {
        // If nothing is saved, the default 0 means sound on; any nonzero value pauses audio.
        AudioListener.pause = PlayerPrefs.GetInt("SoundOnOrOff", 0) != 0;
        soundButton.GetComponent<Image>().sprite = AudioListener.pause ? SoundOf : soundOn;
    }
    void Awake() {
        if (PlayerPrefs.GetInt("SoundOnOrOff", 0) == 0) {
            AudioListener.pause = false;
            soundButton.GetComponent<Image>().sprite = soundOn;
        } else {
            AudioListener.pause = true;
            soundButton.GetComponent<Image>().sprite = SoundOf;
        }
    }
    /// <summary>
    /// Flips the live pause state and saves 0 for on or 1 for off.
    /// </summary>
    public void SoundOnOffSprite() {
        if (AudioListener.pause == true) {
            AudioListener.pause = false;
            PlayerPrefs.SetInt("SoundOnOrOff", 0);
            soundButton.GetComponent<Image>().sprite = soundOn;
        } else {
            PlayerPrefs.SetInt("SoundOnOrOff", 1);
            AudioListener.pause = true;
            soundButton.GetComponent<Image>().sprite = SoundOf;
        }
    }
}
