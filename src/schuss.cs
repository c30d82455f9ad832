/*
 * Draws one image button whose texture follows the shared GlobalVariable.SCHUSS value. Awake sets
 * that value to 8, and each OnGUI pass maps 0–7 to the matching cd entry and 8 or 9 to cd[8]. A
 * click takes effect only while the value is below 1, setting it to 9.
 */
using UnityEngine;

[System.Serializable]
public class schuss : MonoBehaviour {

	public Texture[] cd = new Texture[8];
	public GameObject scri;
	private RaycastHit hit;
	private Ray ray ;
	public int a ;
	public Texture TextureButton;
	public GUIText x ;
	public float zeit ;
	public Vector2 punkt;
	public float punkt2;
	public GUIStyle myGuiStyle ;
	
	public virtual void Start () {
		
	}
	
	public virtual void Awake (){
		TextureButton = cd[8];
		this.a=8;
		GlobalVariable.SCHUSS = 8;		
	}
	
	public virtual void OnGUI (){
		
		// GUI.Button runs before the counter test, so the button is drawn on every pass and the
		// counter only decides whether a click counts.
		if (GUI.Button(new Rect(Screen.width/2+90,Screen.height-95,280,660),TextureButton, this.myGuiStyle) && GlobalVariable.SCHUSS<1 ){
			TextureButton = cd[8];
			GlobalVariable.SCHUSS = 9;
			}
		
		// A value outside 0–9 leaves the previous texture in place.
		if (GlobalVariable.SCHUSS == 0)
			TextureButton =  cd[0];
		
		if (GlobalVariable.SCHUSS == 1)
			TextureButton =  cd[1];
		
		if (GlobalVariable.SCHUSS == 2)
			TextureButton =  cd[2];
		
		if (GlobalVariable.SCHUSS == 3)
			TextureButton =  cd[3];

		if (GlobalVariable.SCHUSS == 4)
			TextureButton =  cd[4];

		if (GlobalVariable.SCHUSS == 5)
			TextureButton =  cd[5];

		if (GlobalVariable.SCHUSS == 6)
			TextureButton =  cd[6];

		if (GlobalVariable.SCHUSS == 7)
			TextureButton =  cd[7];

		if (GlobalVariable.SCHUSS == 8)
			TextureButton =  cd[8];
		
		if (GlobalVariable.SCHUSS == 9)
			TextureButton =  cd[8];
		
	}
	
	
	public virtual void Main (){}
}
