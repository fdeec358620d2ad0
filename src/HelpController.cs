/*
 * Owns five help panels and hides all of them at Start. Each button handler hides only its own
 * panel, and nothing here shows one. RaceButton also tells GamePlayController to show the
 * first-time objective. All six inspector references must be assigned, or Start or the handlers
 * throw.
 */
using System;
using UnityEngine;

[Serializable]
public class HelpController : MonoBehaviour
{
	public GameObject RaceHelp;
	public GameObject ExcavatorModeSwitchHelp;
	public GameObject ExGearBoxHelp;
	public GameObject TruckGearBoxHelp;
	public GameObject AboutDirtHelp;
	
	
	public GamePlayController gPController;
		
	
    /// <summary>
    /// Start clears every panel, so each panel only appears after other code activates it during
    /// play.
    /// </summary>
    public virtual void Start()
    {
    	RaceHelp.SetActive(false);
    	ExcavatorModeSwitchHelp.SetActive(false);
    	ExGearBoxHelp.SetActive(false);
    	TruckGearBoxHelp.SetActive(false);
    	AboutDirtHelp.SetActive(false);
    }
    
    
    public virtual void FirstTimeShowObjectiveHelp()
    {
    	
    	gPController.FirstTimeShowObjective();
    }
  
    
    /// <summary>
    /// The objective request comes before the race panel is hidden, so GamePlayController acts
    /// while the panel is still active.
    /// </summary>
    public virtual void RaceButton()
    {
    	FirstTimeShowObjectiveHelp();
        RaceHelp.SetActive(false);
    }
    
    
    public virtual void ExcavatorModeSwitchButton()
    {
        ExcavatorModeSwitchHelp.SetActive(false);
    
    }
    
    
     public virtual void ExGearBoxButton()
    {
        ExGearBoxHelp.SetActive(false);
    
    }
    
    
    public virtual void TruckGearBoxButton()
    {
        TruckGearBoxHelp.SetActive(false);
    
    }
    
    
    public virtual void AboutDirtButton()
    {
        AboutDirtHelp.SetActive(false);
    
    }

}
