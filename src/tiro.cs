/*
 * Spawns a controleBala projectile on each Fire1 press. The projectile travels along the unit
 * vector from the shotfix transform to this object. The direction is recomputed every frame, so it
 * follows the current positions when the button is pressed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class tiro : MonoBehaviour
{
    
    public Vector2 direction = new Vector2 (0,0);
    public float module;
    public Transform fix;
    public Transform ponto;
    public float vel;
    public GameObject tiro1;

    void Start()
    {
        ponto = gameObject.GetComponent<Transform>();
        // Looks up shotfix by its full hierarchy path from the root TruePlayer, so renaming or
        // moving any object on that path breaks this lookup.
        fix = GameObject.Find("/TruePlayer/Player/shotfix").GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {
        module = Mathf.Sqrt(((ponto.position.x-fix.position.x)*(ponto.position.x-fix.position.x))
        + ((ponto.position.y-fix.position.y)*(ponto.position.y-fix.position.y)));

        direction =  new Vector2((ponto.position.x-fix.position.x)/module,
         (ponto.position.y-fix.position.y)/module);

        if(Input.GetButtonDown("Fire1"))
        {
            
                GameObject b = Instantiate(tiro1, ponto.position, Quaternion.identity);
                b.GetComponent<controleBala>().direction = direction;
                b.GetComponent<controleBala>().vel = vel;
        }
    }

}
