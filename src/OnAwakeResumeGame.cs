/*
 * Logs Time.timeScale on Awake, then resets it to 1.
 */
using UnityEngine;

public class OnAwakeResumeGame : MonoBehaviour
{
    private void Awake()
    {
        Debug.Log("时间缩放 ===》 " + Time.timeScale);
        Time.timeScale = 1;
    }
}
