/*
 * Drives the player from input: Update reads the axes and the Jump and Fire1 buttons, and stores
 * horizontal input in movimento. FixedUpdate turns movimento into horizontal velocity and
 * refreshes the ground flag _chao. Update then uses _chao to allow jumps and crouch stops. Each
 * frame, the Animator on the first child gets the movement state and ground flag.
 */
using UnityEngine;

public class ControleJogador : MonoBehaviour
{
    private Rigidbody2D rb;

    public Transform VerificaChao;

    private Animator animacao;

    Vector3 direcao = Vector3.right;

    public GameObject tiro;
    public Transform tiroSpawn;

    private float movimento;
    private float abaixar;

    public float velocidade;
    public float forcaPulo;

    public bool olharEsquerda;
    public bool _chao;

    public int idAnimation;
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        animacao = gameObject.transform.GetChild(0).GetComponent<Animator>();
       
    }

    private void FixedUpdate()
    {
        // Only x is replaced, so gravity and jumps keep driving y; e.g. movimento 0.5 and
        // velocidade 4 give x = 2.
        rb.velocity = new Vector2(movimento * velocidade, rb.velocity.y);
        // No layer mask is passed, so any collider inside the 0.02-radius circle counts as ground.
        _chao = Physics2D.OverlapCircle(VerificaChao.position,0.02f);

        tiroSpawn = transform.Find("tiroSpawn");
    }

    // Update is called once per frame
    void Update()
    {
       movimento = Input.GetAxis ("Horizontal");
       abaixar = Input.GetAxis("Vertical");

       // Flips only when input opposes the current facing; zero input never flips.
       if((movimento > 0f && olharEsquerda) || (movimento < 0f && !olharEsquerda))
        virar();
       
       // Holding down while grounded zeroes movimento, stopping horizontal motion and switching to
       // animation 0.
       if(abaixar < 0f)
       {
        if(_chao)
        movimento = 0f;
       } 

       if(Input.GetButtonDown("Jump") && _chao)
       rb.AddForce(new Vector2(0f,forcaPulo));

       if(Input.GetButtonDown("Fire1"))
       fire();


       // GetAxis eases back toward zero, so idAnimation stays 1 until the axis reaches exactly 0.
       if(movimento == 0)
       idAnimation = 0;
       else
       idAnimation = 1;
       animacao.SetInteger("idAnimation",idAnimation);
       animacao.SetBool("ground", _chao);

       
        
    }

    /// <summary>
    /// Mirrors the player left to right by negating localScale.x. direcao.x keeps the new sign.
    /// </summary>
    private void virar()
    {
        olharEsquerda = !olharEsquerda;

        float olharPara = transform.localScale.x;
        olharPara *= -1;

        transform.localScale = new Vector3(olharPara,transform.localScale.y,transform.localScale.z);

        direcao.x = olharPara;
    }

    private void fire()
    {
    }

    
}
