using UnityEngine;
using UnityEngine.SceneManagement;
public class SplashSceneSwtich : MonoBehaviour
{
    public float wait;
    public int NextSceneIndex;
    // Start is called before the first frame update
    void Start()
    {
        // Loads scene NextSceneIndex after wait seconds. That index must be listed in Build
        // Settings.
        Invoke("NextScene", wait);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void NextScene()
    {
        SceneManager.LoadScene(NextSceneIndex);
    }
}
