/*
 * Scene-persistent UI helper with a toast and two dialogs. ShowTips sets both labels, then a
 * coroutine scales the tips object up from zero, holds it for durTime seconds of real time,
 * shrinks it and hides it. setVideoDia and setMessDia fill a dialog's labels and store callbacks
 * that the button handlers later invoke; each call replaces the stored callbacks, so only the
 * latest dialog request counts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Tips : MonoBehaviour
{
    public GameObject tips;
    public Text text1, text2;
    private float add;

    [Header("视频对话框相关")]
    [SerializeField]
    GameObject videoDiaGameObject;//视频对话框
    [SerializeField]
    Text videoTextDesc;//描述文字
    [SerializeField]
    Text videoTextYesBtn;//确定按钮文字
    [SerializeField]
    Text videoTextNoBtn;//取消按钮文字
    [SerializeField]
    Text videoTextTitle;//标题文字
    System.Action videoCallback = null;//同意观看视频回调
    System.Action noBtnCallback = null;//拒绝观看视频回调


    [Header("信息对话框相关")]
    [SerializeField]
    GameObject messDiaGameObject;//信息对话框
    [SerializeField]
    Text messTextTitle;//标题文字
    [SerializeField]
    Text messTextDesc;//描述文字
    [SerializeField]
    Text messTextBtn_1;//确定按钮文字
    [SerializeField]
    Text messTextBtn_2;//取消按钮文字
    System.Action messBtn_1_Callback = null;//同意按钮回调
    System.Action messBtn_2_Callback = null;//拒绝按钮回调

    [Header("提示持续时间")]
    public float durTime = 2.5f;
    [Header("提示变化所花时间-帧数")]
    public float changeTime = 12;

    public static Tips Instance = null;

    private void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(this.gameObject);
        // The toast starts hidden, so it appears only through ShowTips.
        tips.SetActive(false);

    }

    /// <summary>
    /// 提示展示
    /// </summary>
    /// <param name="text"></param>
    public void ShowTips(string text)
    {
       
        text1.text = text;
        text2.text = text;


        // changeTime counts frames: 12 gives twelve steps of 1/12, taking the scale from 0 to 1
        // and back.
        add = 1 / changeTime;

        tips.SetActive(true);
        // A new tip restarts the animation from scale zero instead of stacking with one already
        // showing.
        StopAllCoroutines();
        StartCoroutine("show");
    }


    private IEnumerator show()
    {
        tips.transform.localScale = Vector3.zero;
        // Growth is per frame, not per second, so its duration depends on the frame rate.
        for (int i = 0; i < changeTime; i++)
        {
            tips.transform.localScale += Vector3.one * add;

            yield return new WaitForEndOfFrame();
        }

        // The hold uses real time, so it still ends while Time.timeScale is 0.
        float nowTime = Time.realtimeSinceStartup;
        while (Time.realtimeSinceStartup - nowTime < durTime)
        {
            yield return new WaitForEndOfFrame();
        }

        for (int i = 0; i < changeTime; i++)
        {
            tips.transform.localScale -= Vector3.one * add;
            yield return new WaitForEndOfFrame();
        }
        tips.SetActive(false);
    }


    //----------------------------------------DIA----------------------------------

    /// <summary>
    /// 展示对话框，如gc版毁灭人类。展示视频广告，默认字体颜色为默认色，可修改
    /// </summary>
    /// <param name="desc"></param>主体内容
    /// <param name="succ"></param>回调
    /// <param name="fail"></param>
    /// <param name="yesBtnTxt"></param>确定按钮文本
    /// <param name="noBtnTxt"></param>取消按钮文本
    /// <param name="titleTxt"></param>标题文本
    public void setVideoDia(string desc,System.Action succ, 
        System.Action fail = null, string yesBtnTxt = "确定", string noBtnTxt = "不了", string titleTxt = "提示") 
    {

        this.videoDiaGameObject.SetActive(true);
        this.videoTextDesc.text = desc;
        videoCallback = null;
        // The earlier dialog's callbacks are overwritten, so only the latest request is answered.
        videoCallback = succ;
        noBtnCallback = null;
        noBtnCallback = fail;

        this.videoTextYesBtn.text = yesBtnTxt;
        this.videoTextNoBtn.text = noBtnTxt;
        this.videoTextTitle.text = titleTxt;
    }

    public void onClickBtnYes() {
        // The dialog closes and the stored callback runs only from the video's success callback;
        // no failure callback is passed.
        ADManager._instance.showVideo
        (
            () =>
            {
                this.videoDiaGameObject.SetActive(false);
                // Called without a null check, so setVideoDia expects a non-null succ.
                videoCallback();
            },
            null
        );
    }

    public void onClickBtnNo()
    {
        this.videoDiaGameObject.SetActive(false);
        // Drops the success callback before running fail, if one was given.
        videoCallback = null;
        if (noBtnCallback != null)
        {
            noBtnCallback();
        }
    }


    //-----------------------------------MESSDIA-----------------------------

    /// <summary>
    /// 展示对话框，如输入名字 展示文本对话框
    /// </summary>
    /// <param name="descTxt"></param>主体内容
    /// <param name="btnTxt_1"></param>左按钮内容
    /// <param name="btnAction_1"></param>左按钮回调
    /// <param name="btnTxt_2"></param>右按钮内容
    /// <param name="btnAction_2"></param>右按钮回调
    /// <param name="titleTxt"></param>标题内容
    public void setMessDia(string descTxt, string btnTxt_1, System.Action btnAction_1,
        string btnTxt_2 = null, System.Action btnAction_2 = null, string titleTxt = "提示")
    {
        this.messDiaGameObject.SetActive(true);
        this.messTextTitle.text = titleTxt;
        this.messTextDesc.text = descTxt;

        this.messTextBtn_1.text = btnTxt_1;
        this.messBtn_1_Callback = null;
        this.messBtn_1_Callback = btnAction_1;

        // A null btnTxt_2 hides the second button's parent object and clears its callback, leaving
        // one button.
        if (btnTxt_2 != null)
        {
            this.messTextBtn_2.text = btnTxt_2;
            this.messTextBtn_2.transform.parent.gameObject.SetActive(true);
            this.messBtn_2_Callback = null;
            this.messBtn_2_Callback = btnAction_2;
            
        }
        else//第二个按钮无事件
        {
            this.messTextBtn_2.transform.parent.gameObject.SetActive(false);
            this.messBtn_2_Callback = null;
        }
    }

    public void onClickMessBtn_1() {
        this.messDiaGameObject.SetActive(false);
        // Called without a null check, so setMessDia expects a non-null btnAction_1.
        messBtn_1_Callback();
    }

    public void onClickMessBtn_2()
    {
        this.messDiaGameObject.SetActive(false);
        if (messBtn_2_Callback != null)
        {
            messBtn_2_Callback();
        }
    }
}
