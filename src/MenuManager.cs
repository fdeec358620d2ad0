using System;
using UnityEngine;

[Serializable]
public class MenuManager : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {
	
	}

    /// <summary>
    /// Both links are empty; the store links live in MainMenuUI.
    /// </summary>
    public virtual void rateUsNow()
    {
    }

    public virtual void moreAppsLinks()
    {
    }
}
