/*
 * Counts a level timer down from SetTime seconds and writes the remaining time into displayText as
 * minutes and seconds. It also writes the wall-clock time into timeText every frame. Setting
 * isFinishedLevel stops the countdown. Both Text fields must be assigned, or Update throws.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public class Timer : MonoBehaviour
{

    public float SetTime=70;
    public bool isFinishedLevel=false;
    
    public Text displayText;
    public Text timeText;
    
    private float  oldTimer;
    
    
    public Timer()
    {
        SetTime = 70;
    }
    
    
    public virtual void Start()
    {
        oldTimer=SetTime;
    }
    
    
    public virtual void Update()
    {
    	// Once the level is finished, SetTime stays fixed, so the display keeps showing the last
    	// value.
    	if(!isFinishedLevel)
    	SetTime -= Time.deltaTime;
        
        // At zero or below, this block is skipped, and the text keeps the last time written.
        if(SetTime > 0)
        {
            // With 75.4 seconds left, minute becomes "1" and the remainder of 15.4 gives a seconds
            // value of "15", displayed as "01 : 15". With 65.3 seconds left, the remainder of 5.3
            // is padded to "05".
            var  minute = UnityBuiltins.parseInt(SetTime/60).ToString();
            var  second = UnityBuiltins.parseInt(SetTime).ToString();
            
            
            
            if(SetTime - UnityBuiltins.parseInt(minute)*60 < 10)
            {
                second = "0" + UnityBuiltins.parseInt(SetTime - UnityBuiltins.parseInt(minute)*60).ToString();
            }
            else
            {
                 second = UnityBuiltins.parseInt(SetTime - UnityBuiltins.parseInt(minute)*60).ToString();
            }
            
            displayText.text = "0" + minute + " : " + second;
        }
        
        CurrentTime();
        
    }
    
    
    public virtual void CurrentTime()
    {
        
        var dateTime= System.DateTime.Now;
        var hour = dateTime.Hour;
        var minute = dateTime.Minute;
        var second = dateTime.Second;
        
        // The hour, minute and second values are joined without padding, so 9:05:03 appears as
        // 9:5:3.
        timeText.text=hour+":"+minute+":"+second;
    }
    
    
}
