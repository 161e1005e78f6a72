using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads the scene named in sceneName by name, so the scene must be in the build settings.
/// </summary>
public class LoadScene : MonoBehaviour
{
    public string sceneName;
    public string MobileScene;

    //Function that to load scene
    public void loadScene()
    {
        //Load scene according the scene name
        SceneManager.LoadScene(sceneName);
    }
}
