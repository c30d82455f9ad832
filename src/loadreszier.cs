/*
 * Each frame sizes this object to 20% of the screen's pixel width and height. It also places it at
 * the world point for screen position (20%, 20%) on the near clip plane.
 */
using UnityEngine;

public class loadreszier : MonoBehaviour
{
	public void Start ()
	{
	}
	
	public void Update ()
	{
		
		Vector3 scale = transform.localScale;
		scale.x = Screen.width*0.2f;
		scale.y = Screen.height*0.2f;
		transform.localScale = scale;
		transform.position = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width*0.2f, Screen.height*0.2f, Camera.main.nearClipPlane));
		
	}
}
