// Plays the engine's part: makes the scenes, runs the frames and prints the screen as text.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    // The loaded scene's buttons, with the panel that shows them.
    static readonly Dictionary<string, (GameObject panel, Action click)> botones = new();

    public static void Main()
    {
        // The scene list must be set and scene 0 loaded before the first command, since Paso reads
        // the active scene after every accepted command.
        Escenas();
        string orden;
        // Stops once Engine.quit is set, or when input ends and ReadLine returns null.
        while (!Engine.quit && (orden = Console.ReadLine()) != null)
        {
            Console.WriteLine(Paso(orden.Trim()));
        }
    }

    public static void Escenas()
    {
        // Array order is the build index, so LoadScene(0) runs MenuInicial and Juego is index 1.
        // Each load clears the engine's objects before its builder runs.
        Engine.scenes = new (string, Action)[] { ("MenuInicial", MenuInicial), ("Juego", Juego) };
        SceneManager.LoadScene(0);
    }

    static void MenuInicial()
    {
        // Each builder starts its own button set. The objects the old entries pointed to were
        // dropped by Engine.Load.
        botones.Clear();
        var menu = new GameObject("menu").AddComponent<MenuIniciall>();
        botones["Jugar"] = (menu.gameObject, menu.Jugar);
        botones["Salir"] = (menu.gameObject, menu.Salir);
    }

    static void Juego()
    {
        botones.Clear();
        new GameObject("suelo") { tag = "Suelo" };
        var pingui = new GameObject("pingui") { tag = "Player" }.AddComponent<MovimientoPingui>();
        pingui.miRigi = pingui.gameObject.AddComponent<Rigidbody2D>();
        pingui.sprite = pingui.gameObject.AddComponent<SpriteRenderer>();
        pingui.puntuacion = new GameObject("puntuacion").AddComponent<Text>();
        pingui.puntuacion.text = "0";
        pingui.finDeJuego = new GameObject("finDeJuego") { activeSelf = false };
        botones["reiniciarJuego"] = (pingui.finDeJuego, pingui.reiniciarJuego);
        // Both end-of-game buttons use the finDeJuego panel. It starts inactive, so Paso rejects
        // them until it is shown.
        botones["Menu"] = (pingui.finDeJuego, pingui.finDeJuego.AddComponent<MenuIniciall>().Menu);
        // The spawners' originals are not on screen themselves.
        new GameObject("bombas").AddComponent<Bombass>().bombas = new GameObject("bomba") { tag = "Bombas", activeSelf = false };
        new GameObject("diamantes").AddComponent<Diamantess>().diamantes = new GameObject("diamante") { tag = "Diamantes", activeSelf = false };
    }

    // Seconds to wait, a key, a button of the shown panel or a tag to run into; then one frame.
    public static string Paso(string orden)
    {
        // A number runs that many seconds of frames: "1" gives 1 / 0.02 = 50 frames, plus the one
        // frame every command runs at the end.
        if (int.TryParse(orden, out int segundos))
        {
            for (int i = 0; i < segundos / Time.deltaTime; i++)
            {
                Engine.Frame();
            }
        }
        else if (Enum.TryParse(orden, out KeyCode tecla))
        {
            Engine.pressed.Add(tecla);
        }
        else if (botones.TryGetValue(orden, out var boton) && boton.panel.activeSelf)
        {
            boton.click();
        }
        else if (GameObject.Find("pingui") is GameObject pingui && GameObject.FindGameObjectWithTag(orden) is GameObject otro)
        {
            Engine.Collide(pingui, otro);
        }
        else
        {
            return "No hay " + orden;
        }
        Engine.Frame();
        var escena = SceneManager.GetActiveScene().name;
        // The menu scene has no pingui, so there only the scene name comes back.
        var p = GameObject.Find("pingui")?.GetComponent<MovimientoPingui>();
        return p == null ? escena : $"{escena}: velocidad {p.miRigi.velocity.x},{p.miRigi.velocity.y} flipX {p.sprite.flipX}, " +
            $"puntos {p.puntuacion.text}, fin {p.finDeJuego.activeSelf}, bombas {EnPantalla("Bombas")}, diamantes {EnPantalla("Diamantes")}";
    }

    /// <summary>
    /// Inactive objects, such as the spawners' originals, are not counted.
    /// </summary>
    static int EnPantalla(string tag) => Engine.objects.Count(o => o.activeSelf && o.tag == tag);
}
