using UnityEngine;

public class enemy : MonoBehaviour
{
    
    [SerializeField]
    private float speed = 4 ;

    private Player player;

    private Player playermult;

    private Animator animboom;

    private bool ishit = false;

    [SerializeField]
    private AudioClip explosion;

    [SerializeField]
    private AudioSource audioSource;

    private GameUi uimanager;

    // Start is called before the first frame update
    void Start()
    {
        
        // The enemy starts at a random x within ±10.05 and at y 8.39, above the view.
        float randomx =  Random.Range(-10.05f,10.05f);
        transform.position = new Vector3(randomx, 8.39f, 0);
        uimanager = GameObject.Find("Canvas").GetComponent<GameUi>();
        animboom = GetComponent<Animator>();
        audioSource =  GetComponent<AudioSource>();
        audioSource.clip =  explosion;
        if(animboom == null)
        {
            Debug.LogError("Error baba");
        }
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate( Vector3.down * speed * Time.deltaTime);
        // Below y -6.7 the enemy is not destroyed but reappears at y 11 with a new random x.
        if(transform.position.y < -6.7f) 
        {
            float randomx =  Random.Range(-10.05f,10.05f);
            transform.position = new Vector3(randomx, 11f, 0);
        }
    }

    /// <summary>
    /// The Player and Player2 tags follow the same path: damage through Player, then the death
    /// animation.
    /// </summary>
    private void OnTriggerEnter2D(Collider2D other) {
        if(other.CompareTag("Player"))
            {
                // ishit marks an enemy already shot or rammed, so its dying body hurts nobody and
                // plays no second sound.
                if(! ishit)
                {
                    other.transform.GetComponent<Player>().damage();
                    audioSource.Play();
                    ishit = true;
                }
                
                // Destruction waits 2.5 seconds so the death animation and sound can finish.
                Destroy(this.gameObject ,2.5f);
                animboom.SetTrigger("onenemydeath");
            }
        if(other.CompareTag("Player2"))
            {
                if(! ishit)
                {
                    other.transform.GetComponent<Player>().damage();
                    audioSource.Play();
                    ishit = true;
                }
                
                Destroy(this.gameObject ,2.5f);
                animboom.SetTrigger("onenemydeath");
            }
            if(other.CompareTag("Lazer"))
            {
                if(! ishit)
                {
                    Destroy(other.gameObject);
                    audioSource.Play();
                    uimanager.uiscoreupdater(10);
                }
                // The flag is set after the check, so only the first laser is consumed, plays the
                // sound and scores.
                ishit = true;
                Destroy(this.gameObject , 2.5f);
                animboom.SetTrigger("onenemydeath");
            }
        
    }
}
