/*
 * Loads the start scene asynchronously behind a progress bar. The coroutine keeps activation off
 * and copies the load progress into the slider and a percent label each frame until progress
 * reaches 0.9. It then shows 100% and lets the scene activate.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class GameStartProgress : MonoBehaviour {

    public UISlider m_Slider;
    public UILabel m_Label;

    private string ChangeScenceName;

    private void Awake()
    {
        ChangeScenceName = "GameStartScene";
    }
    // Use this for initialization
    void Start()
    {
        StartCoroutine(LoadingScene());
    }

    IEnumerator LoadingScene()
    {
        //异步读取场景  
        //Application.LoadLevel()是Unity4里面的，Unity5里面应该使用：UnityEngine.SceneManagement.SceneManager.LoadScene()  

        AsyncOperation GameScene = SceneManager.LoadSceneAsync(ChangeScenceName);

        //async.progress这个progress只有在allowSceneActivation=false时才会有用。表示场景加载了%多少。  
        GameScene.allowSceneActivation = false;

        //当前读取的进度没到0.9f是加载没完成  
        while (GameScene.progress < 0.9f)
        {
            //更新当前进度条的值  
            m_Slider.value = GameScene.progress;
            // The cast truncates, so progress 0.456 shows 45%.
            m_Label.text = (int)(m_Slider.value * 100) + "%";

            yield return new WaitForEndOfFrame();
        }

        //设置进度值为1，读取完成  
        m_Label.text = "100" + "%";
        m_Slider.value = 1f;

        // Activation is allowed only after the bar shows full.
        GameScene.allowSceneActivation = true;

        yield return GameScene;

    }
}
