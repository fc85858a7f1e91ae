/*
 * Controls one player ship in one of two modes chosen by isred. In red mode it moves with the
 * keyboard axes and fires on Space; otherwise the rigidbody velocity follows the joystick and the
 * mouse button fires. Both modes share a single fire cooldown (canfire) and a shot choice
 * (is3shot). Damage, healing and score changes go to the GameUi found in Start, so Start must run
 * before any of them. Power-ups set a flag or speed and start a coroutine that resets it after sec
 * seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Player : MonoBehaviour
{
    [SerializeField]
    private float speed = 6f;  // variable speed set to 6 ; if "[serializefield]" is used , we will be able to change the variable in Unity inspector
    /// <summary>
    /// Minimum seconds between shots. canfire holds the earliest Time.time for the next shot and
    /// starts at -2, so the first shot is never held back.
    /// </summary>
    [SerializeField]
    private float firerate =0.5f;
    [SerializeField]
    private float canfire = -2f;
    /// <summary>
    /// Lives for red mode; jeevan2 counts lives for the other mode. Only the counter matching isred
    /// is ever changed.
    /// </summary>
    [SerializeField]
    private int jeevan = 3;

    [SerializeField]
    private int jeevan2 = 3;
    /// <summary>
    /// Starts true and is cleared only by the shot3ie timer, so multi-shot stays on until sec
    /// seconds after the first shot3function call.
    /// </summary>
    [SerializeField]
    private bool is3shot = true;
    /// <summary>
    /// Duration in seconds of both timed power-ups.
    /// </summary>
    private int sec = 5;
    
    [SerializeField]
    public Joystick movementjoy;

    private Rigidbody2D rb;

    

    [SerializeField]
    private GameObject Lazerprefab;

    private spawn_manager spawnmanager;
    

    /// <summary>
    /// Selects the control scheme, fire key, life counter and UI life display used by this
    /// instance.
    /// </summary>
    [SerializeField]
    private bool isred = false;

    [SerializeField]
    private GameObject thripleshot;

    [SerializeField]
    private GameObject shieldvis;

    [SerializeField]
    private GameObject leftwing;
    [SerializeField]
    private GameObject rightwing;

    [SerializeField]
    private int score;

    private GameUi uimanager;

    private bool myshield = false;
    
    [SerializeField]
    private AudioClip lazer_aud;

    [SerializeField]
    private AudioSource audio_source;

    /// <summary>
    /// Starting x; Start places the ship at (x, 0, 0).
    /// </summary>
    [SerializeField]
    private float x;




    // Start is called before the first frame update
    void Start()
    {
        //riddibody2d handles all movement in space like gravity , velocity, ect in 2d environment
        rb = GetComponent<Rigidbody2D>();

        transform.position = new Vector3(x, 0, 0);

        //Game object is an enitity , which represents anything on the screen
        spawnmanager = GameObject.Find("spawn_manager").GetComponent<spawn_manager>();

        // Both Finds run once here. If no object has the given name, GetComponent is called on
        // null and Start throws.
        uimanager = GameObject.Find("Canvas").GetComponent<GameUi>();

        // Overwrites any inspector value with the AudioSource on this object.
        audio_source = GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Reassigned every frame so that audio_source.Play in the fire methods plays the laser
        // clip.
        audio_source.clip = lazer_aud;
        movement();
        firelazerp1();
        // Both fire methods run every frame, but each checks isred, so at most one can fire.
        firelazerp2();
        
        if(isred == true)
        {
            wingman();
        }
        else
        {
            wingmanblue();
        }
    }

    void firelazerp1()
    {
        // GetKeyDown fires once per press, whereas the other mode's GetKey repeats while the
        // button is held. For example, a shot at Time.time 10 with firerate 0.5 blocks firing
        // until Time.time passes 10.5.
        if(isred == true && Input.GetKeyDown(KeyCode.Space) && Time.time > canfire)
        {
            canfire = Time.time + firerate;
            if(is3shot == true)
            {
                // The multi-shot prefab spawns 1 unit left of the single shot's position, both 1.5
                // units above the ship.
                Instantiate(thripleshot, transform.position + new Vector3(-1,1.5f,0), Quaternion.identity);
            }
            else
            {
                Instantiate(Lazerprefab , transform.position + new Vector3(0,1.5f,0) , Quaternion.identity);
            }
            audio_source.Play();
        }
        
    }

    void firelazerp2()
    {
        if(isred == false && Input.GetKey(KeyCode.Mouse0) && Time.time > canfire)
        {
            canfire = Time.time + firerate;
            if(is3shot == true)
            {
                Instantiate(thripleshot, transform.position + new Vector3(-1,1.5f,0), Quaternion.identity);
            }
            else
            {
                Instantiate(Lazerprefab , transform.position + new Vector3(0,1.5f,0) , Quaternion.identity);
            }
            audio_source.Play();
        }
        
    }

    void movement()
    {
        //if player is red , movement will take place by "w,a,s,d"
        if(isred == true)
        {
            float horizontal = Input.GetAxis("Horizontal");
            float vertical = Input.GetAxis("Vertical");

            // Axis values are not normalised, so diagonal input moves up to about 1.41 times
            // faster than straight input.
            transform.Translate(new Vector3(horizontal,vertical,0) * speed * Time.deltaTime);
        }
        

        // this keeps the player between y = -3.8 and y = 0 and wraps it around horizontally
        if( transform.position.y >= 0)
        {
            // Vertical clamping and wrapping run in both modes, including the physics-driven
            // joystick mode, and reset z to 0.
            transform.position = new Vector3(transform.position.x, 0, 0);
        }
        else if(transform.position.y <= -3.8f)
        {
            transform.position = new Vector3(transform.position.x, -3.8f, 0);
        }

        // Crossing a horizontal edge moves the ship to the opposite edge.
        if(transform.position.x >= 12.05f)
        {
            transform.position = new Vector3(-12.06f ,transform.position.y , 0);
        }

        else if(transform.position.x <= -12.06f)
        {
            transform.position = new Vector3(12.05f ,transform.position.y , 0);
        }
    }

    public void damage ()
    {
        // An active shield absorbs the whole hit: the shield is removed and no life is lost.
        if(myshield == true)
        {
            shieldvis.SetActive(false);
            myshield = false;
        }
        else if(myshield == false)
        {
            if(isred == true)
            {
                jeevan--;
                uimanager.Updatelives(jeevan);
            }
            if(isred == false)
            {
                jeevan2--;
                uimanager.Updatelives2(jeevan2);
            }
            
        }
        

        // Once the active mode's lives reach 0, the UI's deadbro runs and this object is
        // destroyed.
        if(isred == true && jeevan == 0)
        {
            uimanager.deadbro();
            Destroy(this.gameObject);
        }

        if(isred == false && jeevan2 == 0)
        {
            uimanager.deadbro();
            Destroy(this.gameObject);
        }
    }
    

    public void shot3function() {
        is3shot = true;
        // Each pickup starts its own timer. A second pickup within sec seconds does not extend the
        // first, because the earlier timer still clears is3shot on schedule.
        StartCoroutine(shot3ie());

    }

    IEnumerator shot3ie() {
        yield return new WaitForSeconds(sec);
        is3shot = false;
    }

    

    public void speedupf() {
        // Speed becomes 11 for sec seconds, then returns to a fixed 6 rather than the inspector's
        // starting value. Overlapping pickups behave like shot3function.
        speed = 11;
        StartCoroutine(speedupie());
        

    }

    IEnumerator speedupie() {
        yield return new WaitForSeconds(sec);
        speed = 6;
        
    }

    public void shieldf() {
        // The shield has no timer; it lasts until the next damage call.
        shieldvis.SetActive(true);
        myshield = true;
    }

    /// <summary>
    /// The score is kept here, and each change's points are pushed to the UI, which adds them.
    /// </summary>
    public void scoreupdater(int points) {
        score = score + points;
        uimanager.uiscoreupdater(points);
    }

    public void heal() {
        if(isred == true)
        {
            // Lives cap at 3 here, so healing at 3 does nothing.
            if(jeevan == 3)
            {
                return;
            }
            else
            {
                jeevan++;
                uimanager.Updatelives(jeevan); //ui update last var
            }
        }

        if(isred == false)
        {
            if(jeevan2 == 3)
            {
                return;
            }
            else
            {
                jeevan2++;
                uimanager.Updatelives2(jeevan2); //ui update last var
            }
        }
        
    }
        
    /// <summary>
    /// Runs every frame. Wings are shown as lives drop: none at 3, left at 2, both at 1. Any other
    /// value leaves them unchanged.
    /// </summary>
    void wingman()
    {
        if(jeevan == 3)
        {
            leftwing.SetActive(false);
            rightwing.SetActive(false);
        }
        else if(jeevan == 2)
        {
            leftwing.SetActive(true);
            rightwing.SetActive(false);
        }
        else if(jeevan == 1)
        {
            leftwing.SetActive(true);
            rightwing.SetActive(true);
        }
    }

    void wingmanblue()
    {
        if(jeevan2 == 3)
        {
            leftwing.SetActive(false);
            rightwing.SetActive(false);
        }
        else if(jeevan2 == 2)
        {
            leftwing.SetActive(true);
            rightwing.SetActive(false);
        }
        else if(jeevan2 == 1)
        {
            leftwing.SetActive(true);
            rightwing.SetActive(true);
        }
    }
    
    private void FixedUpdate()
    {
        //joystick movement for the player that is not red
        if( isred == false && movementjoy.Direction.y != 0 )
        {
            // Velocity is set only while the joystick's y is non-zero. Input that is purely
            // horizontal falls to the else branch and stops the ship.
            rb.velocity = new Vector2(movementjoy.Direction.x * speed, movementjoy.Direction.y * speed);
        }
        else if(isred == false)
        {
            rb.velocity = Vector2.zero;
        }
    }
}
