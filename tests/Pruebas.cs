/*
 * Drives the example through Program.Paso, with the same commands a user types, and checks the
 * returned status line, the active scene and fields of the engine and the spawners. Each test
 * starts from the menu that Escenas rebuilds. The spawner tests wait in whole seconds of frames,
 * or with CincoPuntos until a lifetime changes.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Program;

// One class, since the stand-in's state is static.
public class Pruebas
{
    /// <summary>
    /// xUnit makes a new instance for each test, so reloading scene 0 here gives each test a fresh
    /// object list and button set.
    /// </summary>
    public Pruebas() => Escenas();

    // Puts the score at 5, then runs frames until the next spawn changes a lifetime.
    static void CincoPuntos(Func<float> tiempo)
    {
        GameObject.Find("pingui").GetComponent<MovimientoPingui>().puntos = 5;
        var antes = tiempo();
        // The loop stops after at most 300 frames, 6 seconds at 0.02 each, so a lifetime that
        // never changes ends the wait instead of hanging.
        for (int i = 0; i < 300 && tiempo() == antes; i++)
        {
            Engine.Frame();
        }
    }

    [Fact]
    public void Jugar()
    {
        Assert.StartsWith("Juego:", Paso("Jugar"));
        Assert.Equal(1, SceneManager.GetActiveScene().buildIndex);
    }

    [Fact]
    public void Salir()
    {
        Paso("Salir");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void Menu()
    {
        Paso("Jugar");
        // Running into a bomb shows the finDeJuego panel (see Bomba). Without it, Paso rejects
        // Menu.
        Paso("Bombas");
        Assert.Equal("MenuInicial", Paso("Menu"));
    }

    [Fact]
    public void Flechas()
    {
        Paso("Jugar");
        Assert.Contains("velocidad -2,0 flipX True", Paso("LeftArrow"));
        Assert.Contains("velocidad 2,0 flipX False", Paso("RightArrow"));
    }

    [Fact]
    public void SaltoSoloDesdeElSuelo()
    {
        Paso("Jugar");
        Assert.Contains("velocidad 0,8", Paso("Space"));
        Assert.Contains("velocidad 2,8", Paso("RightArrow"));
        // Falling, out of reach of the ground.
        GameObject.Find("pingui").GetComponent<Rigidbody2D>().velocity = new Vector2(2, -1);
        // Off the ground, Space leaves the fall speed alone. The Suelo contact below makes the
        // next jump work again.
        Assert.Contains("velocidad 2,-1", Paso("Space"));
        Paso("Suelo");
        Assert.Contains("velocidad 2,8", Paso("Space"));
    }

    [Fact]
    public void Diamante()
    {
        Paso("Jugar");
        for (int puntos = 1; puntos <= 2; puntos++)
        {
            // Waits up to five one-second steps for a spawned diamond, because the inactive
            // original is never found by tag.
            for (int s = 0; s < 5 && GameObject.FindGameObjectWithTag("Diamantes") == null; s++)
            {
                Paso("1");
            }
            var diamante = GameObject.FindGameObjectWithTag("Diamantes");
            Assert.Contains("puntos " + puntos, Paso("Diamantes"));
            Assert.DoesNotContain(diamante, Engine.objects);
        }
    }

    [Fact]
    public void Bomba()
    {
        Paso("Jugar");
        Assert.Contains("fin True", Paso("Bombas"));
        Paso("LeftArrow");
        Paso("RightArrow");
        // After the bomb, the arrows and Space no longer change the velocity.
        Assert.Contains("velocidad 0,0", Paso("Space"));
    }

    [Fact]
    public void ReiniciarJuego()
    {
        Paso("Jugar");
        Paso("Diamantes");
        Paso("Bombas");
        Assert.Equal("Juego: velocidad 0,0 flipX False, puntos 0, fin False, bombas 1, diamantes 1", Paso("reiniciarJuego"));
    }

    [Fact]
    public void Bombass()
    {
        Paso("Jugar");
        var bomba = GameObject.FindGameObjectWithTag("Bombas");
        Assert.InRange(bomba.transform.position.x, -8.3f, 8.3f);
        // "4" runs 201 frames, about 4 seconds, and by then a second bomb is on screen.
        Assert.Contains("bombas 2", Paso("4"));
        Paso("1");
        Assert.DoesNotContain(bomba, Engine.objects);

        // global:: is needed because, inside Pruebas, the name Bombass first finds the test method
        // of that name.
        var bombas = GameObject.Find("bombas").GetComponent<global::Bombass>();
        CincoPuntos(() => bombas.tiempoDestruccion);
        Paso("4");
        Assert.Equal((10f, 3.5f), (bombas.tiempoDestruccion, bombas.spawn));
    }

    [Fact]
    public void Diamantess()
    {
        Paso("Jugar");
        var diamante = GameObject.FindGameObjectWithTag("Diamantes");
        Paso("3");
        // The first diamond is still there after about 3 seconds and gone one second later.
        Assert.Contains(diamante, Engine.objects);
        Paso("1");
        Assert.DoesNotContain(diamante, Engine.objects);

        var diamantes = GameObject.Find("diamantes").GetComponent<global::Diamantess>();
        CincoPuntos(() => diamantes.tiempoDestruccionD);
        Assert.Equal(4.4f, diamantes.tiempoDestruccionD, 3);
    }
}
