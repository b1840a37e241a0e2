/*
 * Scene-persistent singleton that fronts ADManager and Tips. Callers ask it for interstitials,
 * banners, videos, tips and dialogs, and it forwards each request to ADManager._instance or
 * Tips.Instance. Interstitials can be delayed in real time, a pending one is replaced by each new
 * request, and isNoShowNextInsert cancels the next request.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DXAdTool : MonoBehaviour
{
    public bool isNoShowNextInsert = false;
    public static DXAdTool Instance = null;
    string nowLevel = "None";

    private void Awake()
    {
        // The last DXAdTool to run Awake becomes Instance; callers that run before any Awake see
        // null.
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
    } 
    //------------------------------Message Tips---------------------------------
    /// <summary>
    /// 展示特定文本
    /// </summary>
    /// <param name="text"></param>
    public void ShowTips(string text)
    {
        Tips.Instance.ShowTips(text);
    }

    //---------------------------------------AD---------------------------------------
    float lastShowInsertTime = -30;

    
    /// <summary>
    /// 显示插屏，增加了延时调用
    /// </summary>
    /// <param name="delay">延时时长，默认0.3s</param>
    public void ShowInsertAD(float delay = 0.3f)
    {
        // Consumes the flag, so only one request is skipped.
        if (isNoShowNextInsert)
        {
            isNoShowNextInsert = false;
            Debug.Log("本次插屏跳过");
            return;
        }
        Debug.Log("===== 触发 插屏 =====");
        // Zero or negative delay shows the interstitial immediately, without cancelling a pending
        // delayed one.
        if (delay <= 0)
        {
            ADManager._instance.showInsert();
        }else
        {
            // Stops any pending delayed insert (and any other coroutine on this component), so
            // several requests within the delay produce one ad.
            StopAllCoroutines();
            StartCoroutine("showInsertAd", delay);
        }
    }

    IEnumerator showInsertAd(float delay)
    {
        // Real time ignores Time.timeScale, so a paused game (timeScale 0) still gets its ad after
        // e.g. 0.3 s.
        lastShowInsertTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - lastShowInsertTime < delay)
        {
            // The elapsed time is checked once per frame, so the ad appears at the first frame end
            // after the delay.
            yield return new WaitForEndOfFrame();
        }
        Debug.LogFormat("===== {0}秒后显示插屏 =====", delay);
        ADManager._instance.showInsert();
    }


    /// <summary>
    /// 展示banner广告
    /// </summary>
    public void ShowBannerAd()
    {
        ADManager._instance.showBanner();
    }
    /// <summary>
    /// 点击隐私政策
    /// </summary>
    public void ShowYSZC()
    {
        Debug.Log("===== 点击隐私政策 =====");
        ADManager._instance.yszc();
    }
    /// <summary>
    /// 点击更多游戏
    /// </summary>
    public void ShowMoreGame()
    {
        Debug.Log("===== 点击更多精彩 =====");
        ADManager._instance.more();
    }

    /// <summary>
    /// 展示视频广告
    /// </summary>
    /// <param name="succ">视频完整看完之后的回调</param>
    /// <param name="fail">视频播放失败的回调；默认null</param>
    public void ShowVideo(System.Action succ, System.Action fail = null)
    {
        ADManager._instance.showVideo(succ, fail);
    }
    /// <summary>
    /// 展示对话框，如gc版毁灭人类。展示视频广告，默认字体颜色为默认色，可修改
    /// </summary>
    /// <param name="desc"></param>主体内容
    /// <param name="succ"></param>回调
    /// <param name="fail"></param>
    /// <param name="yesBtnTxt"></param>确定按钮文本
    /// <param name="noBtnTxt"></param>取消按钮文本
    /// <param name="titleTxt"></param>标题文本
    public void ShowVideoDia(string desc, System.Action succ, System.Action fail = null, string yesBtnTxt = "确定", string noBtnTxt = "不了", string titleTxt = "提示")
    {
        Tips.Instance.setVideoDia(desc, succ, fail, yesBtnTxt, noBtnTxt, titleTxt);
    }
    /// <summary>
    /// 展示对话框，如输入名字 展示文本对话框
    /// </summary>
    /// <param name="descTxt"></param>主体内容
    /// <param name="btnTxt_1"></param>左按钮内容
    /// <param name="btnAction_1"></param>左按钮回调
    /// <param name="btnTxt_2"></param>右按钮内容
    /// <param name="btnAction_2"></param>右按钮回调
    /// <param name="titleTxt"></param>标题内容
    public void ShowMessageDia(string descTxt, string btnTxt_1, System.Action btnAction_1, string btnTxt_2 = null, System.Action btnAction_2 = null, string titleTxt = "提示")
    {
        Tips.Instance.setMessDia(descTxt, btnTxt_1, btnAction_1, btnTxt_2, btnAction_2, titleTxt);
    }
}
