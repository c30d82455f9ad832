/*
 * Draws a full-screen texture on every GUI pass while Start waits one second of game time, which
 * MyWaitFunction measures by polling Time.time each frame. It then loads the scene at build index
 * 1.
 */
using UnityEngine;
using System.Collections;

public class loadingscreen : MonoBehaviour {
	
	public Texture2D FillTexture;
	
	public void Awake()
	{
	}
	
	public void OnGUI() {
    GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), FillTexture);
	}
	
	public IEnumerator Start() {
	
		
	
	yield return StartCoroutine( MyWaitFunction(1.0f) );
	
    
    
    
    Application.LoadLevel(1);
	
	}
	
	
	
   
 public IEnumerator MyWaitFunction (float delay) 
{
     float timer = Time.time + delay;

     while(Time.time < timer)
        yield return null;
}
}
