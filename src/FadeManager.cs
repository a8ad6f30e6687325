/*
 * Fades to a scene in two timed halves. LoadScene arms the fade, and each Update adds the frame
 * time. The scene loads once the first interval has passed, and fadingFlg clears when the second
 * one ends.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FadeManager : MonoBehaviour
{
    public static FadeManager Instance;

    //フェード中フラグ
    public bool fadingFlg;

    string nextScene;

    float interval, time;

    void Start()
    {
        Instance = this;
    }

    /// <summary>
    /// A call in the middle of a fade restarts it with the new scene and time 0.
    /// </summary>
    public void LoadScene(string scene, float interval)
    {
        nextScene = scene;
        this.interval = interval;
        time = 0;
        fadingFlg = true;
    }

    void Update()
    {
        //フェードアウト後に読込、フェードイン後に終了
        if (fadingFlg && (time += Time.deltaTime) >= interval)
        {
            fadingFlg = nextScene != null;
            if (fadingFlg)
            {
                SceneManager.LoadScene(nextScene);
            }
            nextScene = null;
            time = 0;
        }
    }
}
