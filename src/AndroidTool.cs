/*
 * Bridges Unity calls to the current Android activity. A singleton component is created on first
 * access and survives scene loads. It fetches the activity once in Awake and forwards ad, support,
 * more-games, hide and quit requests to it as Java method calls by name. For a rewarded ad, one
 * callback per AndroidToolEnum value is stored in a dictionary under the enum's integer, and that
 * integer is sent to Java as a string. AdSuccessCallBack turns such a string back into the key and
 * invokes the stored callback.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

/// <summary>
/// Each member's integer is both its key in actions and the ID string sent to Java, so a new member
/// gets a dictionary entry automatically in Awake.
/// </summary>
public enum AndroidToolEnum
{
    None=0,
    DeLock1=1,
}


/// <summary>
/// Androidの実装をするクラス
/// ビルドしないとエディター上では反映されない
/// 
/// </summary>
public class AndroidTool : MonoBehaviour
{
    /// <summary>
    /// 呼び出しクラスのパス
    /// </summary>
    static string objName = "AndroidObj";
    /// <summary>
    /// ゲームビデオ１番目呼び出し
    /// </summary>
    static string gameVideo1 = "GameVideo1";
    /// <summary>
    /// ゲームビデオ２番目呼び出し
    /// </summary>
    static string gameVideo2 = "ChaPing";

    static AndroidTool _single;
    /// <summary>
    /// シングルトンパターン 唯一
    /// </summary>
    public static AndroidTool single
    {
        get
        {
            // Adding the component runs Awake immediately, so actions and jo are ready before the
            // new instance is returned.
            if (_single == null)
            {
                GameObject obj = new GameObject(objName);
                _single = obj.AddComponent<AndroidTool>();
                //アタッチされたオブジェクトをシーン遷移しても破壊しないようにする処理
                DontDestroyOnLoad(obj);
            }
            return _single;
        }
    }

    AndroidJavaClass jc;
    AndroidJavaObject jo;

    /// <summary>
    /// 辞書でコールバックを記録する
    /// </summary>
    Dictionary<int, Delegate> actions;
    private void Awake()
    {
        actions = new Dictionary<int, Delegate>();

        // This pre-registers a null entry for every enum value so that lookups by those keys find
        // an entry; Add would throw if two members shared an integer.
        foreach (var item in System.Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add((int)item, null);
        }

        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The activity object is fetched once here and reused by every forwarding method below.
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }
    /// <summary>
    /// 外部から呼ぶ
    /// 広告を呼ぶ
    /// </summary>
    /// <param name="type">広告ID</param>
    /// <param name="callBack">呼び出す時にコールバック</param>
    public void CallAdEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Assignment replaces any callback already stored for this type rather than adding to it.
        actions[(int)type] = callBack;
        Ad1Func(type);
    }
    /// <param name="i">ゲームの中のID</param>
    private void Ad1Func(AndroidToolEnum i = AndroidToolEnum.None)
    {
        Debug.Log(string.Format("视频广告{0}", i));
        // The enum's integer goes to Java as a decimal string, so DeLock1 is sent as "1".
        jo.Call(gameVideo1, ((int)i).ToString());
      
    }
    public void Ad2Func()
    {
        Debug.Log(string.Format("插屏广告"));
        jo.Call(gameVideo2);
       
    }
    //客服
    public void KeFu()
    {
        Debug.Log("Kefu");
        jo.Call("KeFu");
    }

    public void MoreGame()
    {
        Debug.Log("MoreGame");
        jo.Call("MoreGame");
    }
    public void Hide()
    {
        Debug.Log("Hide");
        jo.Call("Hide");
    }
    public void QuitGame()
    {
        Debug.Log("QuitGame");
        jo.Call("QuitGame");
    }
    //广告成功した後における呼び出しコールバック
    public delegate void AdCallBack();
    /// <summary>
    /// 広告呼び出し
    /// </summary>
    /// <param name="iStr"></param>
    private void AdSuccessCallBack(string iStr = "0")
    {
        //戻りを変換
        int index = int.Parse(iStr);
        // int.Parse throws on a non-numeric string, and the indexer throws for an integer that is
        // not an enum value; a known key with no callback throws here rather than being ignored.
        if (actions[index] == null) {
            throw new Exception(string.Format("此委托没有数据{0}", (AndroidToolEnum)index));
        };
        (actions[index] as AdCallBack)();
    }
    /// <summary>
    /// コールバック除去
    /// </summary>
    /// <param name="type"></param>
    /// <param name="callBack"></param>
    public void RemoveEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        // Delegate subtraction removes the last matching invocation; if none remain, the entry
        // becomes null and a later AdSuccessCallBack for this type throws.
        actions[(int)type] = (actions[(int)type] as AdCallBack) - callBack;
    }
}
