/*
 * Turns touch into movement: drags pan this object sideways and leave a glide after release, taps
 * spend GlobalVariable.SCHUSS and shake briefly, and pinches move it along z. Escape or Menu
 * toggles GlobalVariable.PAUSE and Time.timeScale, which other scripts read. Bounds and the fixed
 * height are enforced on Camera.main's position, while translations move this object.
 */
using UnityEngine;

public class move : MonoBehaviour {
	public GameObject scri;
	public static int pressed = 0;
	
	public GUIText label;
	public float lastdistance;
	
	public float richtung;
	
	public int i = 2;
	
	public float speed = 5;
	
	public int shakercounter = 0;
	
	public int maxx1 = 30;
	public int maxx2 = -30;
	
	public int maxy1 = 100;
	public int maxy2 = -100;
	
	public float movex;
	
	public int multis;
	
	public float zeit;
	public Vector2 punkt;
	public float punkt2;
	
	//Sounds
	
	public AudioClip audi;
	public AudioClip audi2;
	
	public object merke;
	public object ystabil;
	
	
	public void Awake ()
	{
		
		if (GlobalVariable.MUTE == 1) audio.volume = 0; else audio.volume = 100;
		
		}
	
	public void Start ()
	{
		
		GlobalVariable.PAUSE = 0;
		
		// The starting camera height is restored every unpaused frame, so vertical offsets never
		// persist.
		ystabil = Camera.main.transform.position.y;
		
		Vector3 camPos = Camera.main.transform.position;
		camPos.z = -18.99f;
		Camera.main.transform.position = camPos;
	}
	
	public void Update ()
	{
		Vector2 deltaPosition = new Vector2();
		
		if (GlobalVariable.MUTE == 1) audio.volume = 0; else audio.volume = 100;
		
		if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
			{
				
			if (GlobalVariable.PAUSE != 1)
			{
			GlobalVariable.PAUSE = 1;
			Time.timeScale = 0;
			}
			else
			{
			GlobalVariable.PAUSE = 0;
			Time.timeScale = 1;
			}
				
			}
		
		if (GlobalVariable.PAUSE != 1)
			{
		
		Vector3 camPos = Camera.main.transform.position;
		camPos.y = (float)ystabil;
		Camera.main.transform.position = camPos;
		
		if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Moved)
		{
                deltaPosition = Input.GetTouch(0).deltaPosition;
                

                // Moves against the finger at 7 × speed per pixel: with speed 5, a 2-pixel move
                // shifts -70 units.
                transform.Translate(-deltaPosition.x * 7 * speed, 0, 0);
        }
        
           	
		if (Camera.main.transform.position.x <= -1100)
		{
			camPos = Camera.main.transform.position;
			camPos.x = -1100;
			Camera.main.transform.position = camPos;
		}
		
		if (Camera.main.transform.position.x >= 1200)
		{
			camPos = Camera.main.transform.position;
			camPos.x = 1200;
			Camera.main.transform.position = camPos;
		}
		
		if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Began)
		{
		i = 1;
		richtung = 0;
		
				zeit = Time.time;
		punkt = Input.GetTouch(0).position;
		}
		
		if (Input.touchCount > 0) if (Input.GetTouch(0).phase == TouchPhase.Ended)
		{
		i = 0;
		

		
		zeit = Time.time - zeit;
		punkt2 = Vector2.Distance(punkt, Input.GetTouch(0).position);
		// A tap is a touch shorter than 0.55 s that moved under 0.5 pixels.
		if (!(zeit >= 0.55) && !(punkt2 >= 0.5))
		{
		//PLAY SOUND
		
		if (GlobalVariable.SCHUSS == 1) audio.PlayOneShot(audi);
		// With no shots left the tap plays audi2 and costs 40 points, floored at 0.
		if (GlobalVariable.SCHUSS < 1)
		{
		audio.PlayOneShot(audi2);
		GlobalVariable.LASTSCORE -= 40;
		if (GlobalVariable.LASTSCORE < 0) GlobalVariable.LASTSCORE = 0;
		label.text = "Score "+(GlobalVariable.LASTSCORE);
		}
		
		
		GlobalVariable.SCHUSS--;
		
		//SHAKESHAKE
		if ((GlobalVariable.SCHUSS < 1) || (GlobalVariable.SCHUSS > 8)) return;
		if (GlobalVariable.SCHUSS < 8) audio.PlayOneShot(audi);
		
		// The camera position is saved only when no shake is running, so overlapping taps restore
		// to the first saved spot.
		if (shakercounter == 0) merke = Camera.main.transform.position;
		shakercounter = 1;
		
		
		}
		}
		
		
		if (shakercounter > 0)
		{
			shakercounter ++;
			
			// Integer Random.Range excludes the max, so at counter 2 the jitter is -4..3 and
			// narrows each frame; at 7 the camera returns to merke.
			transform.Translate(deltaPosition.x+Random.Range(-1*(6-shakercounter),6-shakercounter), deltaPosition.y+Random.Range(-1*(6-shakercounter),6-shakercounter), 0);
			if(shakercounter > 6) {
				shakercounter = 0;
				Camera.main.transform.position = (Vector3)merke;
			}
		}
		
		  // richtung keeps the last nonzero horizontal drag and is cleared when a new touch
		  // begins.
		  if (!(deltaPosition.x == 0)) richtung = deltaPosition.x;
        
        // With no finger down and the camera inside its bounds, a last drag beyond 1 pixel keeps
        // gliding each frame by punkt2/10 × speed in the drag's direction. For example, a
        // 200-pixel swipe at speed 5 glides 100 units per frame until a bound or a new touch. The
        // else binds to the richtung test.
        if (i == 0) if(!((Camera.main.transform.position.x) <= -1100)) if(!((Camera.main.transform.position.x) >= 1200)) if (!((richtung*-1) >= -1)) transform.Translate((-deltaPosition.x-(punkt2/10))*speed, 0, 0);
        else
        {
        	if (!((richtung*-1) <= 1)) transform.Translate((deltaPosition.x+(punkt2/10))*speed, 0, 0);
        }
        
        
        
        
        if (Input.touchCount >= 2) if(Input.GetTouch(0).phase == TouchPhase.Moved)
        {
                Vector2 touchZero = new Vector2();
                Vector2 touchOne = new Vector2();
                
                float distance;
                
                float zoomer;
                
                touchZero = Input.GetTouch(0).position;
                touchOne = Input.GetTouch(1).position;
                
                distance = Vector2.Distance(touchZero, touchOne);
                
                
                // Compares with the previous distance: shrinking moves -0.04 × distance on z,
                // growing +0.04 × distance unless camera z is 19 or more. lastdistance survives
                // between gestures, so a new pinch first compares to the old one's last value.
                if (distance < lastdistance)
                {
                zoomer = -distance*0.4f;
                }
                
                else
                {
                zoomer = distance*0.4f;
                if (Camera.main.transform.position.z >= 19) zoomer = 0;
                }
                
                
                transform.Translate(0, 0, zoomer*0.1f);
                lastdistance = distance;
        }
        
        // Camera z is kept at -19 or above.
        if (!(Camera.main.transform.position.z >= -19))
		{
			camPos = Camera.main.transform.position;
			camPos.z = -19;
			Camera.main.transform.position = camPos;
		}
		
		
        
        
        
        }
	}
}
