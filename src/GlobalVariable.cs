/*
 * Each frame, turns a Fire1 press into a world point stored in static fields; gedruckt is 1 only
 * on that frame, and presses are ignored once SCHUSS drops to zero.
 */
using UnityEngine;

[System.Serializable]
public partial class GlobalVariable : MonoBehaviour {
    public static int SCHUSS, LASTSCORE, PAUSE, MUTE;
    public static float mousex, mousey, gedruckt;
	
    public GlobalVariable () {
    }

    static GlobalVariable () {
        SCHUSS = 8;
    }

    public virtual void Start () { }
    public virtual void Update () {
        if (Input.GetButtonDown ("Fire1") && SCHUSS > 0) {
            Vector3 mousePos =  Input.mousePosition;
            // ScreenToWorldPoint reads z as the distance in front of the camera.
            mousePos.z = 235f;
            Vector3 v = camera.ScreenToWorldPoint(mousePos);
            mousex = v.x;
            mousey = v.y;
            gedruckt = 1;
        } else {
            gedruckt = 0;
        }
    }
    public virtual void Main () { }
}
