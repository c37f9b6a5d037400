/*
 * Forwards a named method call with its arguments to the current Android activity through a lazily
 * created shared instance. The activity is fetched again on every call, and both Java references
 * are disposed afterwards.
 */
using UnityEngine;

public class CallAndroidUtil {
	/// <summary>
	/// 全局唯一 静态类
	/// </summary>
	private static CallAndroidUtil instance;

	public static CallAndroidUtil GetInstance
	{
		get{
			if(instance == null)
			{
				instance = new CallAndroidUtil();
			}
			return instance;
		}
		set{
			instance = value;
		}
	}
	/// <summary>
	/// 调用外部方法
	/// </summary>
	/// <param name="str">方法名</param>
	/// <param name="args">参数</param>
	public void CallAndroid(string str, params object[] args)
	{
		using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using(AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
			{
				jo.Call(str, args);
			}
		}
	}
}
