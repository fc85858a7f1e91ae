using UnityEngine;

public class explosion : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The object is removed three seconds after its first frame.
        Destroy(this.gameObject , 3);
    }
}
