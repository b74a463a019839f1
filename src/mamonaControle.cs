using UnityEngine;

public class mamonaControle : MonoBehaviour
{
    public Vector2 direction;
    public float vel;
    // Start is called before the first frame update
    void Start()
    {
        // Removed after 10 seconds. This script handles no collisions itself.
        Destroy(this.gameObject,10f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.Translate(new Vector2(direction.x*vel,direction.y*vel));
    }
}
