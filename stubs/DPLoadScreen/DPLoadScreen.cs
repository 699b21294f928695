// Small working replacement for the DPLoadScreen loading-screen asset: LoadLevel shows the load-screen
// scene, then loads the map, additively or not as asked; the load screen goes when the map is in.
using UnityEngine.SceneManagement;

public class DPLoadScreen
{
    public static readonly DPLoadScreen Instance = new DPLoadScreen();

    public void LoadLevel(string sceneName, bool additive, string loadScreenScene)
    {
        var mode = additive ? LoadSceneMode.Additive : LoadSceneMode.Single;
        void Shown(Scene scene, LoadSceneMode _)
        {
            if (scene.name != loadScreenScene) return;
            SceneManager.sceneLoaded -= Shown;
            SceneManager.LoadScene(sceneName, mode);
            if (additive) SceneManager.sceneLoaded += MapIn;
        }
        void MapIn(Scene scene, LoadSceneMode _)
        {
            if (scene.name != sceneName) return;
            SceneManager.sceneLoaded -= MapIn;
            SceneManager.UnloadSceneAsync(loadScreenScene);
        }
        SceneManager.sceneLoaded += Shown;
        SceneManager.LoadScene(loadScreenScene, mode);
    }
}
