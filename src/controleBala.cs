using UnityEngine;

public class controleBala : MonoBehaviour
{
    public Vector2 direction;
    public float vel;

    public InimigoControle inimigoControle;
    // Start is called before the first frame update
    void Start()
    {
        
        // A bullet that never collides is removed after 10 seconds.
        Destroy(this.gameObject,10f);
        
    }

    // Update is called once per frame
    void Update()
    {
        // Moves by direction times vel each frame, so distance per second depends on frame rate.
        transform.Translate(new Vector2(direction.x*vel,direction.y*vel));
        
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.tag == "inimigo")
        {
            Destroy(collision.gameObject);
        }
        // The bullet is destroyed on any collision, whether or not the other object is tagged
        // "inimigo".
        Destroy(this.gameObject);

    }
}
