/*
 * Sends named ad messages to one registered game object through static entry points, so callers
 * need no reference to it. Start stores this component's game object in a shared static field.
 * Each static method then calls SendMessage with a fixed method name ending in NonStatic. If
 * several instances exist, the one whose Start ran last receives the messages.
 */
using System;
using UnityEngine;

[Serializable]
public class AdInitializerJS : MonoBehaviour
{

    /// <summary>
    /// Stays null until some instance runs Start, so a static call made before that throws a
    /// NullReferenceException.
    /// </summary>
    [NonSerialized]
    public static GameObject CurrentgameObject;

    public virtual void Start()
    {
     CurrentgameObject = this.gameObject;
    }


    public virtual void Update()
    {
    
    }
    
    
    
    
     /// <summary>
     /// Unity's default SendMessage option logs an error if no component on the object has a method
     /// with this name.
     /// </summary>
     public static void ShowStartButtonPressAdd()
    {
         CurrentgameObject.SendMessage("ShowStartButtonPressAddNonStatic");
    }
    
     public static void ShowGamePlayStartAdd()
    {
         CurrentgameObject.SendMessage("ShowGamePlayStartAddNonStatic");
    }
    
     public static void ShowGamePausedAdd()
    {
         CurrentgameObject.SendMessage("ShowGamePausedAddNonStatic");
    }
    
      public static void ShowGameCompleteScreenAdd()
    {
         CurrentgameObject.SendMessage("ShowGameCompleteScreenAddNonStatic");
    }
    
      public static void ShowGameFaillScreenAdd()
    {
         CurrentgameObject.SendMessage("ShowGameFaillScreenAddNonStatic");
    }
    
      public static void ShowBackToMainMenuScreenAdd()
    {
         CurrentgameObject.SendMessage("ShowBackToMainMenuScreenAddNonStatic");
    }
    
      public static void ShowSelectionScreenEntredAd()
    {
         CurrentgameObject.SendMessage("ShowSelectionScreenEntredAdNonStatic");
    }
    
    
     public static void ShowGameStartedAdd()
    {
         CurrentgameObject.SendMessage("ShowGameStartedAddNonStatic");
    }
}
