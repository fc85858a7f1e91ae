/*
 * Spins slowly. When something tagged Lazer enters its trigger, it spawns a copy of astroidprefb
 * at its position, destroys the laser and itself, and calls spawnmanager.spawn.
 */
using UnityEngine;

public class astroid : MonoBehaviour
{
    [SerializeField]
    private GameObject astroidprefb;

    private spawn_manager spawnmanager;

    

    void Start()
    {
        astroidprefb.SetActive(false);
        spawnmanager = GameObject.Find("spawn_manager").GetComponent<spawn_manager>();
    }

    void Update()
    {
        transform.Rotate(0f, 0f, 30 * Time.deltaTime);
    }

    private void OnTriggerEnter2D(Collider2D other) {
        
        if(other.CompareTag("Lazer"))
        {
            // Reactivated just before Instantiate, because the copy takes its active state from
            // the source object.
            astroidprefb.SetActive(true);
            Instantiate(astroidprefb,transform.position,Quaternion.identity);
            Destroy(other.gameObject);
            spawnmanager.spawn();
            Destroy(this.gameObject);
        }
    }
}
