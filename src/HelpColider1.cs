/*
 * Works the same way as HelpColider: the first PlayerBodyMain entry hides this trigger zone, and
 * one second later it requests the excavator mode-switch help from GamePlayController.
 */
using System;
using UnityEngine;

[Serializable]	
public class HelpColider1 : MonoBehaviour
{
	
	public GamePlayController gpController;

    public virtual void  Start()
    {
    
    }
  
    
    public virtual void  ControlSwitchHelp()
    {
    	
    	gpController.ShowHelpForExcavatorModeSwitch();
    }
    
    
    public virtual void  OnTriggerEnter( Collider other)
    {
    	Debug.Log("Tag "+other.tag);
        if(other.tag.Equals("PlayerBodyMain"))
        {
        	// Hiding the zone first means only the first entry schedules the help call.
        	this.gameObject.SetActive(false);
        	Invoke("ControlSwitchHelp",1);
        	
        	
        }
    
    }
}
