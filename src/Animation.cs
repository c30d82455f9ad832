/*
 * Plays a texture animation on this object's renderer and makes it a touch target: a touch near it
 * shows a hit frame, adds depth-based points to the shared score and label, and resumes the loop
 * after nine seconds. Animate reschedules itself each frame, and ApplyDamage halts and restarts it
 * through the stop flag and currentFrame.
 */
using UnityEngine;
using System.Collections;

//attached to a plane object with your animation
public class Animation:MonoBehaviour
{
    private int i = 0;
    private int currentScore = 0;
    private int points = 0;
    public GameObject scri;
    public AudioClip audi;
    public bool stop;
    private float zeit;
    private Vector2 punkt;
    private float punkt2;
    public GUIText label;
    private float secondsToWait;
    public float FPS;
    public bool Loop;
    public Texture[] frames;
    private int currentFrame;



void Start()
{
    currentFrame = 0;
    secondsToWait = 1 / FPS;
    StartCoroutine(Animate());
        GlobalVariable.LASTSCORE = 0;   
}

void Update(){
       
    
    if (Application.loadedLevelName != "level0"){
        if (Input.touchCount> 0){
        int hit = 0;
        // A hit needs x and y within 80 units of the stored touch point while gedruckt is 1; for
        // example, mousex 500 accepts x from 420 to 580.
        float right = GlobalVariable.mousex+80f;
        float top = GlobalVariable.mousey+80f;
        float left = GlobalVariable.mousex-80f;
        float bottom = GlobalVariable.mousey-80f;
        if (transform.position.x >= left){
            if (transform.position.x <= right && GlobalVariable.gedruckt == 1f ){
                hit = 1;
            }
        }
    
        if (transform.position.y >= bottom){
            if (transform.position.y <= top && hit == 1 ){
                if (GlobalVariable.gedruckt == 1f){
                    hit = 1;
                }
        }else{hit = 0;}
        }else{hit = 0;}
    
    
    
    if ( hit == 1){
        StartCoroutine(ApplyDamage(5f));
        }
    
        
    }
    
    }
    
}

private IEnumerator Animate(){
    if (currentFrame >= frames.Length){
        if (Loop == false){
            stop = true;
        }else{
            currentFrame = 0;
        }
    }
    // Index Length - 1 becomes 0 before display, so with 41 frames the loop shows 0 to 39, leaving
    // 40 for the hit frame.
    if (currentFrame == frames.Length - 1){
        currentFrame = 0;
    }
    yield return new WaitForSeconds(secondsToWait);
    if (stop != true){
        renderer.material.mainTexture = frames[currentFrame];
    }
    currentFrame++;
    if (stop != true){
        StartCoroutine(Animate());
    }
    Debug.Log(Loop);
}


private IEnumerator ApplyDamage(float damage)
{




    // Above 39 a hit is already showing, so further touches are ignored until the reset.
    if (currentFrame > 39){
        yield break; 
    }else{
    
    currentFrame = 40;
    renderer.material.mainTexture = frames[40];
    stop = true;
    currentScore = GlobalVariable.LASTSCORE;
    Vector3 pos = transform.position;
        // Any other depth adds the points kept from this object's previous hit.
        if (pos.z == 230){points = 10;}
        if (pos.z == 350){points = 25;}
        if (pos.z == 460){points = 50;}  
    currentScore += points;
    GlobalVariable.LASTSCORE = currentScore;
    label.text = "Score " + currentScore;

    

    yield return new WaitForSeconds(9);
    currentFrame = 0;
    secondsToWait = 1 / FPS;
    stop = false;
    renderer.material.mainTexture = frames[0];
    StartCoroutine(Animate());
    }
}

}
