/*
 * Animates a hit effect on a child of an object carrying hochkomme. While the parent's deady is 1,
 * it appears, grows, holds, shrinks and hides over a frame count; otherwise it stays hidden at its
 * base scale. It mirrors its rotation to the parent's x flip and pins its local x to 0.
 */
using UnityEngine;

public class hitbiggoose : MonoBehaviour
{
	public object pos;
	public int i;
	public int richtung = 1;
	
	public GameObject scri;
	
	public void Start ()
	{
		pos = -11;
		renderer.enabled = false;
		
	}
	
	public void Update ()
	{
		if (GlobalVariable.PAUSE != 1)
			{
		if (transform.parent.localScale.x < 0) transform.rotation = Quaternion.Euler(90, 180, 180); else transform.rotation = Quaternion.Euler(90, 180, 0);
		Vector3 position = transform.localPosition;
		position.x = 0;
		transform.localPosition = position;
		
		Vector3 scale;
		
		if (transform.parent.GetComponent<hochkomme>().deady == 1)
		{
			i++;
			if (i == 1) renderer.enabled = true;
			
			// Growth runs for i 1–9, adding 0.63 and taking the reset scale 0.7 × 0.5 to 1.33 ×
			// 1.13; frames 10–49 hold and 50–59 shrink.
			if (i < 10) 
			{
				scale = transform.localScale;
				scale.x = transform.localScale.x + 0.07f;
				scale.z = transform.localScale.z + 0.07f;
				transform.localScale = scale;
			}
			else if ((i < 50) && (i >= 10))
			{
				
			}
			else if ((i < 60) && (i >= 50))
			{
				if (transform.localScale.x > 0)
				{
					scale = transform.localScale;
					scale.x = transform.localScale.x - 0.1f;
					scale.z = transform.localScale.z - 0.1f;
					transform.localScale = scale;
				}
			}
			else if (i >= 60)
			
			renderer.enabled = false;
		}
		else
		{
			// Clearing i here lets the next hit replay the effect from frame 1.
			i = 0;
			renderer.enabled = false;
			scale = transform.localScale;
			scale.x = 0.7f;
			scale.z = 0.5f;
			transform.localScale = scale;
		}
		
		
		
		
			}
	}
}
