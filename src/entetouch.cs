/*
 * Holds a GUIText reference; its Start and Update do nothing.
 */
using UnityEngine;

public class entetouch : MonoBehaviour{
	public GUIText label;
	
	public void Start ()
	{
	}
	
	

	public void Update ()
	{
	}
	
}
