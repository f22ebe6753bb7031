/*
 * Handles settings buttons by object name: one buys the no-ads product if it is not already owned,
 * and the other toggles sound. The no-ads flag and the sound state persist in PlayerPrefs, and
 * muting works by setting the mixer's master volume parameter.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class ButtonsSetting : MonoBehaviour {

    public Sprite noads;
    public Sprite soundOn, soundOff;
    public AudioMixer masterMix;

    // Событие нажатия на кнопку. Проверка нажатой кнопки
    void OnMouseDown() {
        transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
        switch (gameObject.name) {
            case "Control":
                if (PlayerPrefs.GetInt("NoADS", 0) == 0) {
                    // The handler is added just before the purchase and removes itself when it
                    // runs, so a later purchase event does not run it again.
                    PurchaseManager.OnPurchaseNonConsumable += PurchaseManager_OnPurchaseNoAds;
                    GameObject.Find("Scene").GetComponent<PurchaseManager>().BuyNonConsumable(0);
                }
                break;
            case "Sound":
                // Sound starts on, so an unset key counts as on and the first tap mutes.
                if (PlayerPrefs.GetString("Sound", "On") == "On") {
                    gameObject.GetComponent<Image>().sprite = soundOff;
                    PlayerPrefs.SetString("Sound", "Off");
                    PlayerPrefs.Save();
                    // -80 dB on the mixer is effectively silent, while the 0 dB set below restores
                    // unity gain.
                    masterMix.SetFloat("masterVolume", -80);
                } else {
                    gameObject.GetComponent<Image>().sprite = soundOn;
                    PlayerPrefs.SetString("Sound", "On");
                    PlayerPrefs.Save();
                    masterMix.SetFloat("masterVolume", 0);
                }                
                PlayerPrefs.Save();
                break;
        }
    }

    // Событие отпускания нажатия на кнопку
    void OnMouseUp() {
        transform.localScale = new Vector3(1f, 1f, 1f);
    }

    /// <summary>
    /// Marks ads as removed both in PlayerPrefs and in the running scene's static flag, then swaps
    /// in the no-ads sprite on this button.
    /// </summary>
    private void PurchaseManager_OnPurchaseNoAds(PurchaseEventArgs args) {
        PlayerPrefs.SetInt("NoADS", 1);
        PlayerPrefs.Save();
        _MakeScene.noAds = true;
        gameObject.GetComponent<Image>().sprite = noads;
        PurchaseManager.OnPurchaseNonConsumable -= PurchaseManager_OnPurchaseNoAds;
    }
}
