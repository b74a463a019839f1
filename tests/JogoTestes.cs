/*
 * Checks the level's behaviour frame by frame: xUnit builds a new instance for each test, so the
 * constructor's Fase.Montar resets the shared engine state and rebuilds the scene. Each test
 * drives input through Quadros, which sets both axes and a button and runs Motor.Quadro, then
 * reads positions, velocities, clones and animator parameters from the static engine lists. Since
 * Input and Motor are static, the tests rely on xUnit not running tests of one class in parallel.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class JogoTestes
{
    readonly GameObject jogador;

    public JogoTestes()
    {
        Fase.Montar();
        jogador = GameObject.Find("/TruePlayer");
    }

    static void Quadros(int n, float horizontal = 0f, float vertical = 0f, string botao = "")
    {
        Input.eixos["Horizontal"] = horizontal;
        Input.eixos["Vertical"] = vertical;
        // The button lasts only for the first frame, since Quadro clears the set afterwards.
        Input.botoes.Add(botao);
        for (int i = 0; i < n; i++)
            Motor.Quadro();
    }

    static GameObject[] Clones(string nome) => Motor.raizes.Where(g => g.name == nome + "(Clone)").ToArray();

    Vector2 Velocidade => jogador.GetComponent<Rigidbody2D>().velocity;

    /// <summary>
    /// Child 0 is Player, the first child created under TruePlayer; this throws if the script never
    /// set the parameter.
    /// </summary>
    object IdAnimation => jogador.transform.GetChild(0).GetComponent<Animator>().parametros["idAnimation"];

    [Fact]
    public void AndaEParaSemEntrada()
    {
        Quadros(2, 1f);
        Assert.Equal(5f, Velocidade.x);
        Assert.Equal(1, IdAnimation);
        Quadros(2);
        Assert.Equal(0f, Velocidade.x);
        Assert.Equal(0, IdAnimation);
    }

    [Fact]
    public void AbaixadoNoChaoNaoAnda()
    {
        Quadros(2, 1f, -1f);
        Assert.Equal(0f, Velocidade.x);
    }

    [Fact]
    public void PulaSoNoChao()
    {
        Quadros(1, botao: "Jump");
        // 5 is forcaPulo 250 times the 0.02 s step.
        Assert.Equal(5f, Velocidade.y);
        Quadros(10);
        Quadros(1, botao: "Jump");
        Assert.Equal(5f, Velocidade.y);
    }

    [Fact]
    public void VirarParaEsquerdaEspelhaOJogador()
    {
        Quadros(3, -1f);
        Quadros(1, botao: "Jump");
        Assert.Equal(5f, Velocidade.y);
        Quadros(1, botao: "Fire1");
        Assert.True(Assert.Single(Clones("bala")).GetComponent<controleBala>().direction.x < 0f);
        Quadros(1, 1f);
        Assert.Equal(1f, jogador.transform.localScale.x);
    }

    [Fact]
    public void BalaRemoveInimigoOuSomeEm10Segundos()
    {
        Quadros(1, botao: "Fire1");
        // tiroSpawn's local (1, 0.2) under the player at (0, 1).
        Assert.Equal(new Vector2(1f, 1.2f), (Vector2)Assert.Single(Clones("bala")).transform.position);
        Quadros(30);
        Assert.Null(GameObject.Find("/inimigo"));
        Assert.Empty(Clones("bala"));
        Quadros(1, botao: "Fire1");
        // Together with the firing frame, this makes 500 frames of 0.02 s, or 10 s.
        Quadros(499);
        Assert.Single(Clones("bala"));
        Quadros(1);
        Assert.Empty(Clones("bala"));
    }

    [Fact]
    public void InimigoComecaCom10EMorreSemVida()
    {
        InimigoControle inimigo = GameObject.Find("/inimigo").GetComponent<InimigoControle>();
        Quadros(1);
        Assert.Equal(10, inimigo.vida);
        inimigo.vida = 0;
        Quadros(1);
        Assert.Null(GameObject.Find("/inimigo"));
    }

    [Fact]
    public void MamonaAtiraACadaMaxTime()
    {
        int quadros = 0;
        while (Clones("semente").Length == 0 && quadros++ < 200)
            Quadros(1);
        // 150 frames is maxTime 3 s at 0.02 s a frame.
        Assert.InRange(quadros, 150, 151);
        GameObject semente = Assert.Single(Clones("semente"));
        Quadros(1);
        Assert.Equal(9.34f, semente.transform.position.x, 4);
        Assert.Equal(1.38f, semente.transform.position.y, 4);
        Quadros(498);
        Assert.Contains(semente, Motor.raizes);
        Quadros(1);
        Assert.DoesNotContain(semente, Motor.raizes);
    }

    [Fact]
    public void VitoriaSomeUmSegundoDepoisDoJogadorEntrar()
    {
        // Set through localPosition because the stub's position has no setter; the player is a
        // root, so the two agree.
        jogador.transform.localPosition = GameObject.Find("/vitoria").transform.position;
        Quadros(49);
        Assert.NotNull(GameObject.Find("/vitoria"));
        Quadros(1);
        Assert.Null(GameObject.Find("/vitoria"));
    }
}
