// Stand-in for the Unity engine's scenes: each load makes a new Scene.
namespace UnityEngine.SceneManagement;

public class Scene { public string name; }

public static class SceneManager
{
    static Scene active;
    public static Scene GetActiveScene() => active;
    public static void LoadScene(string sceneName) => active = new Scene { name = sceneName };
}
