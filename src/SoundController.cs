/*
 * Supplies the button sounds that the menu scripts play. In Start, each assigned clip replaces its
 * AudioSource with one that GameConstants builds on this object.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundController : MonoBehaviour
{
	public AudioSource   ButtonAudioSource;
    public AudioClip ButtonAudioClip;
    
    public AudioSource   SwitchButtonAudioSource;
    public AudioClip SwitchButtonAudioClip;
    

    public virtual void Start()
    {
    	// When no clip is assigned, whatever AudioSource the inspector holds is kept unchanged.
    	if(ButtonAudioClip)
    	ButtonAudioSource=GameConstants.CreateAudioSource(ButtonAudioClip,this.gameObject);
    	
    	
    	if(SwitchButtonAudioClip)
    	SwitchButtonAudioSource=GameConstants.CreateAudioSource(SwitchButtonAudioClip,this.gameObject);
    }
}
