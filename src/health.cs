/*
 * Loads the scene at build index 1 asynchronously on Start and lets it activate after a two-second
 * wait.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class health : MonoBehaviour
{
    AsyncOperation async;
	// Use this for initialization
	void Start ()
    {
        StartCoroutine("LoadGame");	
	}
	
    IEnumerator LoadGame()
    {
      

        async = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(1);

        async.allowSceneActivation = false;//这行代码阻止场景的自动切换
        yield return new WaitForSeconds(2);	//模拟读条 2s
        async.allowSceneActivation = true;//读条读完后激活场景切换
    }
}
