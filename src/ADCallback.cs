/*
 * Interface for receiving video ad results, each event carrying an integer argument.
 */
using UnityEngine;


public interface ADCallback
{
    void onVideoComplete(int i);
    void onVideoFailed(int i);
    void onVideoClose(int i);
    void onVideoShow(int i);
}
