using UnityEngine;

public class InimigoControle : MonoBehaviour
{
    public int vida ;
    // Start is called before the first frame update
    void Start()
    {

        // Overwrites any vida set in the Inspector with 10.
        vida = 10;
        
    }

    // Update is called once per frame
    void Update()
    {
        // Removed on the first frame after vida reaches zero or below.
        if(vida <= 0)
        Destroy(this.gameObject);
        
    }
}
