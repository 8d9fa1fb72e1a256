/*
 * Drives the player: arrow keys set horizontal speed, space jumps only after touching ground, and
 * collisions count diamonds or end the game. Its puntos field is what both spawners read to scale
 * difficulty.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MovimientoPingui : MonoBehaviour
{
    private GameObject pingui;

    public int velocidadLados = 2;      // velocidad lateral
    public int velocidadArriva = 8;     // velocidad de salto

    private bool enSuelo = true;
    private bool pinguinoVivo = true;
    public Rigidbody2D miRigi;          // referencia al rigidbody
    public SpriteRenderer sprite;

    public int puntos;
    public Text puntuacion;

    public GameObject finDeJuego;



    void Start()
    {
        pingui = GameObject.Find("pingui");

    }

    void Update()
    {
        // Resets the rotation of the object found by name each frame, so physics cannot tip it
        // over.
        pingui.transform.rotation = Quaternion.identity;
        // Movimiento horizontal
        if (Input.GetKeyDown(KeyCode.LeftArrow) && pinguinoVivo)
        {
            miRigi.velocity = new Vector2(-velocidadLados, miRigi.velocity.y);
            sprite.flipX = true;
        }
        else if (Input.GetKeyDown(KeyCode.RightArrow) && pinguinoVivo)
        {
            miRigi.velocity = new Vector2(velocidadLados, miRigi.velocity.y);
            sprite.flipX = false;
        }

        // Salto con espacio
        if (Input.GetKeyDown(KeyCode.Space) && enSuelo && pinguinoVivo)
        {
            miRigi.velocity = new Vector2(miRigi.velocity.x, velocidadArriva);
            enSuelo = false;
        }
    }

    private void OnCollisionEnter2D(Collision2D colision)
    {
        if (colision.transform.CompareTag("Suelo"))
        {
            // Any contact with a Suelo-tagged object re-enables jumping, and only a jump clears
            // the flag again.
            enSuelo = true;
        }
        if (colision.transform.CompareTag("Diamantes") && pinguinoVivo)
        {
            Debug.Log("Diamante recolectado");
            puntos++;
            puntuacion.text = puntos.ToString();
            Destroy(colision.gameObject);

        }

        if (colision.transform.CompareTag("Bombas"))
        {
            // Bomb contact blocks input and collecting; physics and spawning keep running.
            finDeJuego.SetActive(true);
            pinguinoVivo = false;

        }
    }



    public void reiniciarJuego()
    {
        Debug.Log("Reiniciando el juego...");
        // Reloading the active scene recreates its objects, so the score and the alive flag start
        // over.
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }
}
