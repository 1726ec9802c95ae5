// Stand-in for the Unity engine: no scenes exist here, so loading one clears the current.
using System;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            foreach (GameObject gameObject in PlayerLoop.objects.ToList())
            {
                Object.Destroy(gameObject);
            }
            Console.WriteLine("scene: " + sceneName);
        }
    }
}
