/*
 * Loads the FramGame scene asynchronously behind a fill bar and holds activation until loading is
 * ready.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadIngGame : MonoBehaviour {
    public Image loading_index;
    private AsyncOperation async;
    private float progressValue;
    // Use this for initialization
    void Start () {
        StartCoroutine(loadScene());
    }

    IEnumerator loadScene()
    {
        async = SceneManager.LoadSceneAsync("FramGame");
        async.allowSceneActivation = false;
        while (!async.isDone)
        {
            // With activation off, progress stops at 0.9, which means loading is done. At that
            // point the bar jumps to full and activation is allowed.
            if (async.progress < 0.9f)
            {
                progressValue = async.progress;
            }
            else
            {
                progressValue = 1.0f;
            }
            loading_index.fillAmount = progressValue;
            if (progressValue >= 0.9)
            {
                async.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
