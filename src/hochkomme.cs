/*
 * Runs one pop-up target that picks a random x, rises, stays up, sinks and waits before repeating.
 * A quick tap whose shared mouse point is within 60 × 80 of it while raised adds 100 to
 * GlobalVariable.LASTSCORE. The tap also switches the target to a slow sink that plays the frames
 * array. Update detects taps and starts the up or down coroutine each frame, chosen by downr; the
 * child hit effect reads deady.
 */
using UnityEngine;
using System.Collections;

public class hochkomme : MonoBehaviour
{
	private Vector3 lastPosition;
	public bool bStayPut = false;
	public GameObject scri;
	public GUIText label;
	
	public AudioClip audi;
	
	public Texture[] frames;
	public int currentFrame=0;
	public int a=0;
	private RaycastHit hit;
	private Ray ray;
	
	public float zeit;
	public Vector2 punkt;
	public float punkt2;
	
	public int deady=0;
	public int downr=0;
	public int i=0;
	
	public GameObject flygoose;
	public void Start ()
	{
	lastPosition = transform.localPosition;
	
	}
	
	public void Update ()
	{
	//--------------mute/pause------------------
		if (GlobalVariable.MUTE != 1) AudioListener.pause = false; else AudioListener.pause = true;
			if (GlobalVariable.PAUSE != 1)
			{
	Debug.DrawLine(new Vector3(transform.position.x-60,transform.position.y-80,transform.position.z), new Vector3(transform.position.x+60,transform.position.y+80,transform.position.z))	;
	
	if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Began)
	{
		zeit = Time.time;
		punkt = Input.GetTouch(0).position;
	}
	
	
	if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Ended)
	{
		
		zeit = Time.time - zeit;
		punkt2 = Vector2.Distance(punkt, Input.GetTouch(0).position);
				
	// Only a touch under 0.25 s that moved less than 0.1 pixels counts as a tap.
	if (!(zeit >= 0.25) && !(punkt2 >= 0.1))
		{
				int inBox = 0;
	
			float right = GlobalVariable.mousex+60;
			float top = GlobalVariable.mousey+80;
			
			float left = GlobalVariable.mousex-60;
			float bottom = GlobalVariable.mousey-80;
			
			
		// Hit box is 120 by 160 around the shared mouse point; both axes must match for inBox to
		// stay 1.
		if (transform.position.x >= left) if (transform.position.x <= right) inBox = 1;
		if (transform.position.y >= bottom)
		{
			if (transform.position.y <= top)
			{
				if (inBox == 1)
				{
					inBox = 1;
				}
				else
				{
				inBox = 0;
				}
			}
			else
			{
				inBox = 0;
			}
		}
		else
		{
			inBox = 0;
		}
		
				if (inBox == 1)
				
				{
				// Scores only above local y -28, which the target reaches once risen, since rising
				// stops at -29 or higher.
				if (!(transform.localPosition.y <= -28))
				{
				a=GlobalVariable.LASTSCORE;
			a += 100;
			GlobalVariable.LASTSCORE = a;
			
			
			label.text = "Score "+(a);
			
						StopCoroutine("up");
						StopCoroutine("down");
						downr=1;
						deady=1;
				}
				}
		}
	}
	
	
	

	
	// i marks that this cycle already has its random x; it is cleared when up finishes or down
	// completes.
	if ((downr == 0) && (i == 0))
			{
				i++;
				Vector3 startPos = transform.localPosition;
				startPos.x = (Random.Range(-1301f,1301f));
				transform.localPosition = startPos;
			}
	
	// A new coroutine starts every frame and each does one step, so rising is 9.01 per frame: from
	// -276 it takes 28 frames to pass -29.
	if (downr == 0) StartCoroutine("up");
	if (downr == 1) 
		{
		if (deady == 1) StartCoroutine("down", 1); else StartCoroutine("down", 0);
		}
		
		}
	}
	

	
	public IEnumerator up ()
	{
		if (GlobalVariable.PAUSE != 1)
			{
		if (transform.localPosition.y < -29)
		{
		Vector3 pos = transform.localPosition;
		pos.y += 9.01f;
		transform.localPosition=pos;
		
		
		lastPosition = transform.localPosition;
		}
		
	// The wait uses scaled time, so it stalls while Time.timeScale is 0; after 15.25 s sinking
	// begins.
	yield return new WaitForSeconds (15.25f);
		
	StopCoroutine("up");
	
	downr = 1;
	i = 0;
	
			}
	
	}
	
	public IEnumerator down (object dead)
	{
		if (GlobalVariable.PAUSE != 1)
			{
		downr = 1;
		
		if (transform.localPosition.y > -276)
		{
			// dead arrives boxed, so Equals against 1 tells a hit from a plain descent: hits sink
			// 1 per frame, others 3.01.
			if (object.Equals(dead, 1))
			{
			Vector3 pos = transform.localPosition;
			pos.y -= 1;
			transform.localPosition=pos;
			}
			else
			{
			Vector3 pos = transform.localPosition;
			pos.y -= 3.01f;
			transform.localPosition=pos;
			}
			
						
			lastPosition = transform.localPosition;
							
				if ((object.Equals(dead, 1)) && (currentFrame < 24))
				{
				deady = 1;
				currentFrame++;
				renderer.material.mainTexture=frames[currentFrame];
				}
				
		}
		
		else
		{
		// At the bottom, after 5.25 s the state resets and frames[25] is shown, so frames needs at
		// least 26 entries.
		yield return new WaitForSeconds (5.25f);
		
		downr = 0;
		deady = 0;
		currentFrame=0;
		renderer.material.mainTexture=frames[25];
		
		i=0;
		
		
		StopCoroutine("down");
		}
		}
	}
	
	public void ApplyDamage(float damage)
	{
	}
}
