/*
 * Drives one flying sprite that waits for a random launch, crosses horizontally at a speed set by
 * its depth and bobs up and down. Once its texture is named "dead", it falls and spins instead,
 * then resets and becomes more likely to relaunch. Start picks the height, phase and direction.
 * Update moves it while GlobalVariable.PAUSE is not 1, with lnow placing it at the edge and
 * starter rolling the launch.
 */
using UnityEngine;

public class enteflugscript : MonoBehaviour
{
	public GameObject scri;
	public int t_max = 10;
	public int l_max = 221;
	public int t_original = -30;
	public object t_now;
	
	public int wahrscheinlich= 4995;
	
	
	public int l_now;
	public int l_now2;
	public int l;
	
	public float fast;
	public bool starte = false;
	
	public int randomulti1;
	
	
	public GUIText label;
	
	private int richtungx;
	
	public void Start ()
	{
		t_original = Random.Range(-85, 65);
		
		l_now=Random.Range(-1000,1000);
		
		randomulti1 = Random.Range(1,100);
		
		// C# % keeps the sign, so a negative odd t_original gives -1; only 0 mirrors the sprite,
		// and both 1 and -1 take the unmirrored path.
		richtungx = t_original % 2;
		
		if (richtungx == 0)
		{
			Vector3 scale = transform.localScale;
			scale.x = (transform.localScale.x * -1);
			transform.localScale = scale;
		}
		
		
		
	}
	public void Update ()
	{
		
	if (GlobalVariable.PAUSE != 1)
	{
		starter();
			
			if (starte)
			{
		
		
		if (renderer.material.mainTexture.name != "dead")
		{
			
		l ++;
		
		// l rises every frame but only even values move the sprite, so flight advances every
		// second frame.
		if (l % 2 == 0)
		{
		 transform.rotation = Quaternion.Euler(90, 180, 0); 
		  // Height is t_original minus a cosine of the flight counter; with t_max 10 the swing is
		  // 10 × 0.55 = 5.5 units either side.
		  t_now = t_original-Mathf.Cos(5.969026f*l_now/l_max/2)*t_max*0.55f;
		  // fast changes only at these exact depths; any other z keeps the previous value.
		  if (transform.localPosition.z == 230) fast = 4.5f;
		  if (transform.localPosition.z == 350) fast = 8.5f;
		  if (transform.localPosition.z == 460) fast = 16.5f;
		  
		 
		 
		 if ((transform.localPosition.x > 2100) || (transform.localPosition.x < -2100))
		 {
		 	t_original = Random.Range(-85, 125);
			lnow();
		 }
		 
		 	Vector3 pos;
		 	if (richtungx == 0)
		  	{
		  		pos = transform.localPosition;
		  		pos.x = (l_now*fast*-1);
		  		transform.localPosition = pos;
		  	}
		  	else
		  	{
		  		pos = transform.localPosition;
		  		pos.x = (l_now*fast);
		  		transform.localPosition = pos;
		  	}
		  	pos = transform.localPosition;
		  	pos.y = (float)t_now;
		  	transform.localPosition = pos;
		  	if ((transform.localPosition.x > 2100) || (transform.localPosition.x < -2100)) starte = false;
		  	l_now ++;
		  	
		}
		
		}
		else
		{
			Vector3 fallPos = transform.localPosition;
			fallPos.y = (transform.localPosition.y - 1.2f);
			transform.localPosition = fallPos;
			if (transform.position.y < -292)
			{
			 if (richtungx == 0)
		  	{
		  		transform.rotation = Quaternion.Euler(90, 180, 0);
		  	}
		  	else
		  	{
		  		transform.rotation = Quaternion.Euler(90, 180, 0);
		  	}
		      	// Each fall lowers the threshold starter tests by a random 0 to randomulti1-1,
		      	// raising later launch odds.
		      	wahrscheinlich -= Random.Range(0,randomulti1);
		      	
		      	
				t_original = Random.Range(-85, 125);
				starte = false;
				lnow();
			
			}
			else if (richtungx == 0) transform.Rotate(Vector3.up * Time.deltaTime * -15);
			else transform.Rotate(Vector3.up * Time.deltaTime * 25);
		}
		
			}
		}
	}
	public void lnow ()
	{
		// Puts the start just inside the edge: with fast 4.5, -2099/4.5 = -466.4 truncates to
		// -466, so x = -2097, or +2097 when mirrored.
		l_now=(int)(-2099/fast);
	}
	public void starter ()
	{
		
		
		// Random.Range(0,5000) yields 0–4999, so with wahrscheinlich 4995 only 4996–4999 pass: 4
		// in 5000 per unpaused frame.
		if ((starte == false) && (Random.Range(0,5000) > wahrscheinlich)) starte = true;
		
	}
}
