/*
 * Runs the level selection screen. Awake ensures the levelLockFrom preference is at least 1. Start
 * hides the overlays and calls LockedLevels, which reads the saved level and unlock limit into
 * GameConstants and updates each level button. A button press either opens the lock dialog or
 * saves the chosen level and loads GamePlay.
 */
using System;
using UnityEngine;

[Serializable]
public class SelectionUI : MonoBehaviour
{
    /// <summary>
    /// Each level object must have at least two children: child 0 is shown when the level is
    /// locked, and child 1 marks the selected level.
    /// </summary>
    public GameObject[] Levels;
    public GameObject LockDialog;
    public bool isSelectedHoverChange;
    public SoundController GameSounds;
    public GameObject Loading;
    public GameObject ADInterstitial;
    
    public virtual void Awake()
    {
        // A missing key reads as 0, so this keeps level index 0 unlocked on a fresh install.
        if (PlayerPrefs.GetInt("levelLockFrom") == 0) PlayerPrefs.SetInt("levelLockFrom", 1);
    }

    public virtual void Start()
    {
    	Loading.SetActive(false);
        LockDialog.SetActive(false);
		LockedLevels();
    }
    
    
    /// <summary>
    /// Indices below LevelLockFrom are unlocked. For example, with five levels, levelLockFrom = 3
    /// and levelNo = 1, the lock child shows on indices 3 and 4 and the selection child shows only
    /// on index 1.
    /// </summary>
    public virtual void LockedLevels()
    {
        GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
		GameConstants.LevelLockFrom = PlayerPrefs.GetInt("levelLockFrom");
		Debug.Log("What is level lock from .... "+GameConstants.LevelLockFrom);
		if (PlayerPrefs.GetInt("levelLockFrom") == 0) PlayerPrefs.SetInt("levelLockFrom", 1);
        var levelIndex = 0;
        while (levelIndex < Levels.Length)
        {
            if (levelIndex >= GameConstants.LevelLockFrom)
            {
                Levels[levelIndex].transform.GetChild(0).gameObject.SetActive(true);
            }
            else
            {
                Levels[levelIndex].transform.GetChild(0).gameObject.SetActive(false);
            }
            if (levelIndex == GameConstants.LevelNo) Levels[levelIndex].transform.GetChild(1).gameObject.SetActive(true);
            else
            {
                Levels[levelIndex].transform.GetChild(1).gameObject.SetActive(false);
            }
            levelIndex++;
        }
    }

    /// <summary>
    /// LNo is a zero-based index into Levels, and a value outside the array throws before any state
    /// changes. A locked level only opens the dialog. An unlocked one is saved to PlayerPrefs and
    /// GameConstants, and GamePlay is requested.
    /// </summary>
    public virtual void LevelBPressed(int LNo)
    {
        GameSounds.ButtonAudioSource.Play();
        var levelIndex = 0;
        if (Levels[LNo].transform.GetChild(0).gameObject.activeSelf) isSelectedHoverChange = false;
        else isSelectedHoverChange = false;
        while (levelIndex < Levels.Length)
        {
            if (levelIndex == LNo)
            {
                if (Levels[levelIndex].transform.GetChild(0).gameObject.activeSelf) LockDialog.SetActive(true);
                else
                {
                    Levels[levelIndex].transform.GetChild(1).gameObject.SetActive(true);
                    PlayerPrefs.SetInt("levelNo", LNo);
                    GameConstants.LevelNo = PlayerPrefs.GetInt("levelNo");
					Loading.SetActive(true);
					GameSounds.ButtonAudioSource.Play();
					Application.LoadLevel("GamePlay");
                }
            }
            else if (!isSelectedHoverChange) Levels[levelIndex].transform.GetChild(1).gameObject.SetActive(false);
            levelIndex++;
        }
        
        Debug.Log("selectedlevelNo "+GameConstants.LevelNo);
        // This message is sent on every press, including presses on a locked level, once the loop
        // finishes.
        ADInterstitial.SendMessage("ShowGamePlayStartAddNonStatic");
    }

    public virtual void OkUnlockDialog()
    {
        GameSounds.ButtonAudioSource.Play();
        LockDialog.SetActive(false);
    }

    public virtual void NextClick()
    {
    	Loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel("GamePlay");
    }

    public virtual void HomeClick()
    {
    	Loading.SetActive(true);
		GameSounds.ButtonAudioSource.Play();
		Application.LoadLevel("MainMenu");
    }
}
