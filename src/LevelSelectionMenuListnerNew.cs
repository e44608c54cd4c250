/*
 * Drives one level button whose GameObject name is its level number. Start sets the current
 * environment and calls RefreshStatus, which shows the selected marker only on the latest unlocked
 * level and locks every higher level with its collider off. OnClick, for an unlocked level, stores
 * it as the current mission, saves, opens the inventory screen, logs the choice and plays a click
 * sound.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LevelSelectionMenuListnerNew : MonoBehaviour {
	public GameObject lockedSprite;
    public GameObject SelectedSprite;
	public MainMManager script;
    public GameObject[] dots;


    // Use this for initialization
    void Start () {
        UserPrefs.currentEnvironmentNo = MissionControler.ENVIRONMNET_ID.DUST_DAY.GetHashCode();
        RefreshStatus();
	}

    public void RefreshStatus() {

        // The name must parse as an integer or int.Parse throws.
        if (UserPrefs.currentUnlockedLevel == int.Parse(gameObject.name))
        {
            SelectedSprite.SetActive(true);
        }
        else {
            SelectedSprite.SetActive(false);
        }

        if (int.Parse(gameObject.name) > UserPrefs.currentUnlockedLevel)
        {
            lockedSprite.SetActive(true);
            gameObject.GetComponent<BoxCollider>().enabled = false;
        }
        else {
            lockedSprite.SetActive(false);
            gameObject.GetComponent<BoxCollider>().enabled = true;
        }




    }

    void playAnimation() {
        UserPrefs.newLevelUnlocked = false;
        StartCoroutine(activeDot());
    }

    IEnumerator activeDot() { 

        for (int i = 0; i < dots.Length; i++) {
            // Dots appear one every half second, and the selected marker shows after the last.
            yield return new WaitForSeconds(0.5f);
            dots[i].SetActive(true);
        }

        SelectedSprite.SetActive(true);
        yield return null;
    }

    public void OnClick()
    {
		if (UserPrefs.currentUnlockedLevel >= int.Parse(gameObject.name)) {
            UserPrefs.currentMissionNo = int.Parse(gameObject.name);
            UserPrefs.Save();
            script.switchToScreen(MainMManager.SCREEN_NAMES.INVENTORY.GetHashCode());
            SingeltonBase<GAManager>.Instance.LogDesignEvent("LevelSelectionMenu:Level" + UserPrefs.currentMissionNo + ":Selected");
            SingeltonBase<GameManager>.Instance.ChangeState(GameManager.SoundState.BUTTONCLICKSOUND);
        }        
    }
}
