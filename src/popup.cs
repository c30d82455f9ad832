/*
 * Acts as the pause menu: each touch start raycasts from the main camera and acts on the hit
 * object's name. Each frame it follows the camera's x and y while GlobalVariable.PAUSE is 1, or
 * moves to a fixed y otherwise.
 */
using UnityEngine;

public class popup : MonoBehaviour
{
	public AudioClip warning2;
	public GUIText x;
	
	
	private RaycastHit hit;
	private Ray ray;
	
	public GameObject scri;
	
	public void Start ()
	{
		
		
	}
	
	public void Update (){
	
		if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Began)
		{
		
		
		ray = Camera.main.ScreenPointToRay (iPhoneInput.touches[0].position);
			if (Physics.Raycast(ray.origin, ray.direction * 10, out hit))
				{
				
				// Buttons react whether or not the game is paused; replay and home restore
				// Time.timeScale, which stays global across scene loads.
				if (hit.transform.name == "replay")
				{
				Time.timeScale = 1;
				
				GlobalVariable.PAUSE = 0;
				
				Application.LoadLevel("level1");
				}
				
				if (hit.transform.name == "exit")
				{
				
				GlobalVariable.PAUSE = 0;
				
				Application.Quit();
				}
				
				// Cancel undoes what move.cs sets on pause, putting PAUSE back to 0 and timeScale
				// to 1.
				if (hit.transform.name == "cancel")
				{
				GlobalVariable.PAUSE = 0;
				
				Time.timeScale = 1;
				}
				
				if (hit.transform.name == "home")
				{
				Time.timeScale = 1;
				
				GlobalVariable.PAUSE = 0;
				
				Application.LoadLevel("level0");
				}
				
				
				
				
				
				}
			}
			
			if (GlobalVariable.PAUSE == 1)
			{
			Vector3 pos = transform.localPosition;
			pos.y = Camera.main.transform.position.y;
			pos.x = Camera.main.transform.position.x;
			transform.localPosition = pos;
			}
			else
			{
				
				Vector3 pos = transform.localPosition;
				pos.y = -9128;
				transform.localPosition = pos;
				
			}
	}
}
