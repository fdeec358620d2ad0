/*
 * Switches a camera object between SmoothFollow tracking and a drag-orbit mode. Start finds the
 * SmoothFollow on the same object, enables it and sends DisableDragMouseOrbit to that object's
 * components. Each frame, a held left button or touch inside a central screen region disables the
 * follow and sends EnableDragMouseOrbit. Nothing in this file returns the camera to follow mode
 * after Start.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class FollowOrbitHandler : MonoBehaviour
{
	 public SmoothFollow Follow; //Follow Component
	 
	 
	    public virtual void Start()
	    {
	        Follow = gameObject.GetComponent<SmoothFollow>();
	        EnableFollow();
	    }
	    
	    
	    public virtual void EnableFollow()
	    {
	        Follow.enabled = true;
	        gameObject.SendMessage("DisableDragMouseOrbit");
	    }
	    
	    
	    public virtual void EnableOrbit()
	    {
	        Follow.enabled = false;
	        gameObject.SendMessage("EnableDragMouseOrbit");
	    }
	    
	    
	    /// <summary>
	    /// Works in Input.mousePosition pixels, which start at the bottom-left corner. On a
	    /// 1280x720 screen, x must fall between 200 and 1080 and y between 200 and 620, all
	    /// exclusive. So a touch at (640, 650) returns false.
	    /// </summary>
	    public virtual bool isValidTouch( float xPosition,  float yPosition)
	    {
	        //Valid xPosition is  200 < xPosition < Screen.width-200 
	        //and Valid yPosition is  200 < yPosition <  Screen.height-100          
	
	        bool  isValid=false;
	        
	        if(xPosition > 200 && xPosition < (Screen.width - 200) && yPosition > 200 && yPosition < (Screen.height-100))
	        {
	            isValid=true;
	            Debug.LogError("Valid Touch");
	        }
	        
	        return isValid;
	    }
	    
	    
	
	    
	    public virtual void  Update()
	    {
	        Vector3  touch=Input.mousePosition;
	        
	        
	        // This runs every frame while the button is held, so EnableOrbit and its message
	        // repeat until the button is released.
	        if(Input.GetMouseButton(0) && isValidTouch(touch.x,touch.y))
	        {
	            Debug.LogError("Valid Touch");
	        	Debug.Log("Enable Orbit");
	            EnableOrbit();     
	        }
	    }
}
