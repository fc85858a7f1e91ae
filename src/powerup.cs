/*
 * A pickup that falls at a constant speed and destroys itself when it leaves the bottom of the
 * screen. When it touches a player it plays the shared pickup sound and gives the effect chosen by
 * powerid.
 */
using UnityEngine;

public class powerup : MonoBehaviour {
    [SerializeField]
    private int powerid;
    spawn_manager spawnmanager;

    [SerializeField] private float speed = 3.0f;
    private void Start() {
        spawnmanager = GameObject.Find("spawn_manager").GetComponent<spawn_manager>();
    }

    void Update() {
        transform.Translate(Vector3.down * speed * Time.deltaTime);
        // Once it goes below y = -6.5 the pickup is destroyed.
        if (transform.position.y < -6.5f) {
            Destroy(this.gameObject);
        }
    }

    private void OnTriggerEnter2D(Collider2D other) {
        // Both tags are treated the same, and each needs a Player component on the collider's
        // object.
        if (other.CompareTag("Player") || other.CompareTag("Player2")) {
            spawnmanager.powerupsound();
            // Ids 0 to 3 pick triple shot, speed, shield or heal. Any other id only plays the
            // sound and removes the pickup.
            if (powerid == 0) {
                other.transform.GetComponent<Player>().shot3function();
            }
            else if (powerid == 1) {
                other.transform.GetComponent<Player>().speedupf();
            } else if (powerid == 2) {
                other.transform.GetComponent<Player>().shieldf();
            }
            else if (powerid == 3) {
                other.transform.GetComponent<Player>().heal();
            }
            Destroy(this.gameObject);
        }
    }
}
