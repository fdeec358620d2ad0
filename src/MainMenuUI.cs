/*
 * Handles the main menu buttons. Each click plays the shared button sound before loading a scene,
 * opening a store page or quitting. Start sets first-launch defaults in PlayerPrefs.
 */
using System;
using UnityEngine;

[Serializable]
public class MainMenuUI : MonoBehaviour
{
    public SoundController GameSounds;
	
	public virtual void Start()
	{
	
	 // PlayerPrefs.GetInt returns 0 for a missing key. So this branch runs only on the first
	 // launch, setting FirstTime to 1 and ShowHelp to 0.
	 if(PlayerPrefs.GetInt("FirstTime")==0)
	 {
	 	PlayerPrefs.SetInt("FirstTime",1);
	 	PlayerPrefs.SetInt("ShowHelp",0);
	 }
	}
	
	
	public virtual void PlayClick()
	{
		GameSounds.ButtonAudioSource.Play();
		// The scene is loaded by name, so SelectionScene must be included in the build settings.
		Application.LoadLevel("SelectionScene");
	}
	
	
	public virtual void MoreAppClick()
	{
		GameSounds.ButtonAudioSource.Play();
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");
		Debug.Log("MoreApp ......click");
	}
	
	
	public virtual void RateUsClick()
	{
		GameSounds.ButtonAudioSource.Play();
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.city.road.builder.crane.construction");
		Debug.Log("MoreApp ......click");
	}
	
	
	public virtual void Quit()
	{
		Application.Quit();
	}
}
