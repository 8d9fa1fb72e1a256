/*
 * Menu buttons: Jugar loads the next scene in build order, Menu loads the previous one, and Salir
 * quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuIniciall : MonoBehaviour
{
    public void Jugar()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
    }

    public void Salir()
    {
        Debug.Log("Salir...");
        Application.Quit();
    }

    public void Menu()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex - 1);
    }
}
