/*
 * Spawns bomb prefabs at random positions on a timer and destroys each after a lifetime, making
 * both harsher as the player's score reaches multiples of 5. Start spawns one bomb at once and
 * seeds the timer, and Update calls generamos each time the timer reaches spawn.
 */
using UnityEngine;

public class Bombass : MonoBehaviour
{
    public GameObject bombas;          // Asigna la imagen desde el inspector
    public float spawn = 4f;
    private float timer;
    public float tiempoDestruccion = 5f;
    public float desplazamintoAlt;
    private int ultimoAumento;

    void Start()
    {
        // A random head start puts the first timed spawn anywhere from 0 to spawn seconds away.
        timer = Random.Range(0, spawn);
        generamos();
    }

    void Update()
    {
        if (timer < spawn)
        {
            timer += Time.deltaTime;
        }
        else
        {
            generamos();
            timer = 0;
        }
    }

    void generamos()
    {
        float limiteInferior = transform.position.y - desplazamintoAlt;
        float limiteSuperior = transform.position.y + desplazamintoAlt;

        float limiteMaxX = 8.3f;
        float limiteMinX = -8.3f;

        float randomX = Random.Range(limiteMinX, limiteMaxX);
        Vector3 posicionRandom = new Vector3(
            randomX,
            Random.Range(limiteInferior, limiteSuperior),
            0
        );

        GameObject bomba = Instantiate(bombas, posicionRandom, transform.rotation);

        // The score is read only here, when a bomb spawns, so a multiple of 5 reached and passed
        // between two spawns raises nothing.
        int puntos = GameObject.FindGameObjectWithTag("Player").GetComponent<MovimientoPingui>().puntos;

        // Runs once at each multiple of 5. If spawn ever reaches zero or below, Update spawns
        // every frame.
        if (puntos % 5 == 0 && puntos > 0 && puntos != ultimoAumento)
        {
            ultimoAumento = puntos;
            // At 5 points, for example, the lifetime goes from 5 to 10 seconds and the interval
            // from 4 to 3.5 seconds.
            tiempoDestruccion += 5f;
            spawn -= 0.5f;
            Debug.Log("Tiempo de destruccion aumentado a 5");
        }


        Destroy(bomba, tiempoDestruccion);

    }
}
