using UnityEngine;

public class planta : MonoBehaviour
{
    /// <summary>
    /// sobe refers to this object's own transform.
    /// </summary>
    Transform sobe;
    // Start is called before the first frame update
    void Start()
    {
        sobe = GetComponent<Transform>();
    }

    // Update is called once per frame
    void Update()
    {

        
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        
        
    }

}
