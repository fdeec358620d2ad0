/*
 * Gives scene objects instance methods that forward each ad request to the static method of the
 * same name on AdInitializerJS. Start and Update do nothing. Every forwarder needs an
 * AdInitializerJS Start to have run first, because the static calls go through the game object
 * stored there.
 */
using System;
using UnityEngine;

[Serializable]
public class AdCallingTestJS : MonoBehaviour
{

   
    
    public virtual void Start()
    {
    
    
    
    }
    
    
    public virtual void Update()
    {
    
    }
    
   
     /// <summary>
     /// Unity's SendMessage delivers synchronously, so whichever component on the stored object
     /// handles the message runs before this forwarder returns.
     /// </summary>
     public virtual void ShowStartButtonPressAdd()
    {
        AdInitializerJS.ShowStartButtonPressAdd();
    }
    
    
     public virtual void ShowGamePlayStartAdd()
    {
        AdInitializerJS.ShowGamePlayStartAdd();
    }
    
    
     public virtual void ShowGamePausedAdd()
    {
        AdInitializerJS.ShowGamePausedAdd();
    }
    
    
     public virtual void ShowGameCompleteScreenAdd()
    {
        AdInitializerJS.ShowGameCompleteScreenAdd();
    }
    
    
     public virtual void ShowGameFaillScreenAdd()
    {
        AdInitializerJS.ShowGameFaillScreenAdd();
    }
    
    
     public virtual void ShowBackToMainMenuScreenAdd()
    {
        AdInitializerJS.ShowBackToMainMenuScreenAdd();
    }
    
    
     public virtual void ShowSelectionScreenEntredAd()
    {
        AdInitializerJS.ShowSelectionScreenEntredAd();
    }
    
     public virtual void ShowGameStartedAdd()
    {
        AdInitializerJS.ShowGameStartedAdd();
    }
    
}
