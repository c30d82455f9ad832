/*
 * Destroys its GameObject timeOut seconds after Awake, optionally detaching children first so they
 * survive.
 */
using UnityEngine;

[System.Serializable]
public partial class TimedObjectDestructor : MonoBehaviour {
    public float timeOut;
    public bool detachChildren;
	
    public TimedObjectDestructor () {
        timeOut = 1.0f;
    }

    /// <summary>
    /// Invoke looks the method up by name, so renaming DestroyNow silently breaks the timer.
    /// </summary>
    public virtual void Awake () { Invoke ("DestroyNow", timeOut); }
    public virtual void DestroyNow () {
        if (detachChildren) {
            transform.DetachChildren ();
        }
        DestroyObject (gameObject);
    }
    public virtual void Main () { }
}
