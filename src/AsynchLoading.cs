/*
 * Starts an asynchronous load of scene build index 1 as soon as this object starts, and waits on
 * it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class AsynchLoading : MonoBehaviour
{

    // Use this for initialization
    IEnumerator Start()
    {

        AsyncOperation async = SceneManager.LoadSceneAsync(1);
        yield return async;

    }
}
