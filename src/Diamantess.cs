/*
 * Spawns diamond prefabs at random positions on a fixed interval and destroys each after a
 * lifetime that grows by 0.4 seconds at each multiple of 5 points. The interval itself never
 * changes. Start spawns once and seeds the timer, and Update calls generamos whenever the timer
 * reaches spawn.
 */
using UnityEngine;

public class Diamantess : MonoBehaviour
{
    public GameObject diamantes;        // Asigna el prefab desde el inspector
    public float spawn = 4f;
    private float timer;
    public float tiempoDestruccionD = 4f;
    public float desplazamintoAlt;
    private int ultimoAumento;

    void Start()
    {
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

        // X spans -8.3 to 8.3, and Y stays within desplazamintoAlt above or below the spawner.
        float randomX = Random.Range(limiteMinX, limiteMaxX);

        Vector3 posicionRandom = new Vector3(
            randomX,
            Random.Range(limiteInferior, limiteSuperior),
            0
        );

        GameObject diamante = Instantiate(diamantes, posicionRandom, transform.rotation);

        int puntos = GameObject.FindGameObjectWithTag("Player").GetComponent<MovimientoPingui>().puntos;

        // Runs once at each multiple of 5, e.g. 5 points give 4 + 0.4 = 4.4 seconds.
        if (puntos % 5 == 0 && puntos > 0 && puntos != ultimoAumento)
        {
            ultimoAumento = puntos;
            tiempoDestruccionD += 0.4f;
        }
        // The lifetime raised just above already applies to the diamond spawned at that score.
        Destroy(diamante, tiempoDestruccionD);
    }
}
