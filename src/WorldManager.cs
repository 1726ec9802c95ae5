/*
 * Holds the mission's drone and bonuses, and publishes the most recently awoken instance through a
 * static field. GoHangar loads the Hangar scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WorldManager : MonoBehaviour
{
    public static WorldManager instance;
    public static bool isTutorial;

    public Drone drone;
    public Bonuses bonuses = new Bonuses();

    void Awake()
    {
        instance = this;
    }

    public Drone GetDrone()
    {
        return drone;
    }

    public void GoHangar()
    {
        SceneManager.LoadScene("Hangar");
    }
}
