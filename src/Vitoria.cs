using UnityEngine;
using UnityEngine.SceneManagement;

public class Vitoria : MonoBehaviour
{
    private Rigidbody2D rb;
    bool startTime = false;
    public float time = 1;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();   
    }

    // Update is called once per frame
    void Update()
    {

        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        // Any collider entering the trigger, not only the player, removes this object one second
        // later.
        Destroy(this.gameObject , 1f);
        
    }

}
