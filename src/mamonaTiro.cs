/*
 * Fires a projectile every maxTime seconds along the unit vector from fix (the parent's first
 * child) to this object. Start caches the parent, this transform and fix, and requires a parent
 * with at least one child. Update recomputes the direction every frame and runs the countdown.
 */
using UnityEngine;

public class mamonaTiro : MonoBehaviour
{
    public GameObject parent;

    public float module;
    public Transform fix;
    public Transform ponto;
    public Vector2 direction = new Vector2 (0,0);
    public float vel = 5;
    public float time = 5;
    public float maxTime = 5;
    public GameObject tiro1;

    void Start()
    {
        
        
        parent = gameObject.transform.parent.gameObject;
        ponto = gameObject.GetComponent<Transform>();
        fix = parent.transform.GetChild(0);
        time = maxTime;    
    }

    // Update is called once per frame
    void Update()
    {

        // Distance between ponto and fix; e.g. ponto (3,4) and fix (0,0) give 5, so direction
        // (0.6,0.8).
        module = Mathf.Sqrt(((ponto.position.x-fix.position.x)*(ponto.position.x-fix.position.x))
        + ((ponto.position.y-fix.position.y)*(ponto.position.y-fix.position.y)));

        direction =  new Vector2((ponto.position.x-fix.position.x)/module,
         (ponto.position.y-fix.position.y)/module);


        // Start sets time to maxTime, so the first shot comes after a full interval.
        time = time - Time.deltaTime;
        if(time <= 0)
        {
                time = maxTime;

                
                // tiro1 must carry mamonaControle, which then moves the shot along direction at
                // vel.
                GameObject b = Instantiate(tiro1, ponto.position, Quaternion.identity);
                b.GetComponent<mamonaControle>().direction = direction;
                b.GetComponent<mamonaControle>().vel = vel;
        }
            
        
        
        
    }

}
