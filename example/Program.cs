// Plays the engine's part: one level laid out in code, played from typed input.
using System;
using System.Linq;
using UnityEngine;

// Resets the engine's shared state and builds the level before any frame runs.
Fase.Montar();
GameObject jogador = GameObject.Find("/TruePlayer");
ControleJogador controle = jogador.GetComponent<ControleJogador>();
string linha;
while ((linha = Console.ReadLine()) != null)
{
    // Each line gives a frame count, the two axes and any button names, as in "25 1 0 Jump"; lines
    // with fewer than three words are skipped.
    string[] p = linha.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (p.Length < 3)
        continue;
    // float.Parse and int.Parse follow the current culture and throw on text that is not a number,
    // which ends the program.
    Input.eixos["Horizontal"] = float.Parse(p[1]);
    Input.eixos["Vertical"] = float.Parse(p[2]);
    // Quadro clears the buttons after each frame, so they act only on the first of the n frames
    // while the axes hold for all of them; with a count of zero they wait for the next line.
    Input.botoes.UnionWith(p.Skip(3));
    for (int i = 0; i < int.Parse(p[0]); i++)
        Motor.Quadro();
    // Time is frames times the fixed 0.02 s step, so 50 frames print t=1.00.
    Console.WriteLine($"t={Time.frameCount * Time.deltaTime:0.00} jogador={(Vector2)jogador.transform.position} "
        + $"vel={jogador.GetComponent<Rigidbody2D>().velocity} escalaX={jogador.transform.localScale.x} "
        + $"idAnimation={controle.idAnimation} chao={controle._chao} | "
        + string.Join(" ", Motor.raizes.Select(g => g.name + (Vector2)g.transform.position)));
}

public static class Fase
{
    /// <summary>
    /// Unparented objects join the roots so the engine runs them; a child's coordinates stay
    /// relative to its parent.
    /// </summary>
    static GameObject Criar(string nome, float x, float y, Transform pai = null)
    {
        GameObject g = new GameObject(nome);
        g.transform.localPosition = new Vector3(x, y, 0f);
        if (pai)
            g.transform.SetParent(pai);
        else
            Motor.raizes.Add(g);
        return g;
    }

    public static void Montar()
    {
        Motor.Reiniciar();
        // Never rooted or parented, bala and semente are skipped by Quadro and serve only as
        // Instantiate originals.
        GameObject bala = new GameObject("bala");
        bala.AddComponent<controleBala>();
        bala.AddComponent<Collider2D>().size = new Vector2(0.2f, 0.2f);
        GameObject semente = new GameObject("semente");
        semente.AddComponent<mamonaControle>();

        GameObject jogador = Criar("TruePlayer", 0f, 1f);
        jogador.AddComponent<Rigidbody2D>();
        jogador.AddComponent<Collider2D>();
        ControleJogador controle = jogador.AddComponent<ControleJogador>();
        controle.velocidade = 5f;
        controle.forcaPulo = 250f;
        // Must stay the first child of TruePlayer, because the tests read its Animator through
        // GetChild(0).
        GameObject player = Criar("Player", 0f, 0f, jogador.transform);
        player.AddComponent<Animator>();
        Criar("shotfix", 0f, 0.2f, player.transform);
        tiro arma = Criar("tiroSpawn", 1f, 0.2f, jogador.transform).AddComponent<tiro>();
        arma.tiro1 = bala;
        arma.vel = 0.2f;
        // Its world point (0, 0) lies on the ground's top edge, whose centre is at -0.5 with half
        // height 0.5.
        controle.VerificaChao = Criar("VerificaChao", 0f, -1f, jogador.transform).transform;
        Criar("chao", 0f, -0.5f).AddComponent<Collider2D>().size = new Vector2(100f, 1f);

        GameObject inimigo = Criar("inimigo", 6f, 1.2f);
        inimigo.tag = "inimigo";
        inimigo.AddComponent<InimigoControle>();
        inimigo.AddComponent<Collider2D>();
        Transform mamona = Criar("mamona", 10f, 0.5f).transform;
        Criar("origem", 0f, 0f, mamona);
        mamonaTiro cano = Criar("cano", -0.6f, 0.8f, mamona).AddComponent<mamonaTiro>();
        cano.tiro1 = semente;
        cano.vel = 0.1f;
        cano.maxTime = 3f;
        GameObject vitoria = Criar("vitoria", -8f, 0.6f);
        vitoria.AddComponent<Vitoria>();
        vitoria.AddComponent<Collider2D>().isTrigger = true;
        Criar("planta", 3f, 0.5f).AddComponent<planta>();
    }
}
