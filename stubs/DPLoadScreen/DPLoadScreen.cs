// Small working replacement for the DPLoadScreen loading-screen asset: LoadLevel loads the scene
// through SceneManager. No loading screen is shown.
using UnityEngine.SceneManagement;

public class DPLoadScreen
{
    public static readonly DPLoadScreen Instance = new DPLoadScreen();

    public void LoadLevel(string sceneName, bool additive, string loadScreenScene) =>
        SceneManager.LoadScene(sceneName, additive ? LoadSceneMode.Additive : LoadSceneMode.Single);
}
