// Stand-in for the Android device behind the Unity engine's AndroidJavaClass and AndroidJavaObject
// (a device is not rebuilt): it models only the intent, chooser and activity calls of the share
// sheet, and keeps what the activity started.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;
		// The intent's action, type and extras, by Android's names for them.
		public readonly Dictionary<string, object> Values = new Dictionary<string, object>();
		// What this activity has started.
		public readonly List<AndroidJavaObject> Started = new List<AndroidJavaObject>();

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Call(methodName, args);
			return (T)(object)this;
		}

		public void Call(string methodName, params object[] args)
		{
			switch (methodName) {
			case "setAction":
				Values["action"] = args[0];
				break;
			case "setType":
				Values["type"] = args[0];
				break;
			case "putExtra":
				Values[(string)args[0]] = args[1];
				break;
			case "startActivity":
				Started.Add((AndroidJavaObject)args[0]);
				break;
			default:
				throw new InvalidOperationException("The device stand-in has no " + className + "." + methodName);
			}
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		static AndroidJavaObject currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");

		static readonly Dictionary<string, string> Constants = new Dictionary<string, string> {
			{ "ACTION_SEND", "android.intent.action.SEND" },
			{ "EXTRA_SUBJECT", "android.intent.extra.SUBJECT" },
			{ "EXTRA_TEXT", "android.intent.extra.TEXT" },
		};

		public AndroidJavaClass(string className) : base(className)
		{
		}

		public T GetStatic<T>(string fieldName)
		{
			if (className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity") {
				return (T)(object)currentActivity;
			}
			return (T)(object)Constants[fieldName];
		}

		/// <summary>createChooser wraps the intent in a chooser intent with that title.</summary>
		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (methodName != "createChooser") {
				throw new InvalidOperationException("The device stand-in has no " + className + "." + methodName);
			}
			var chooser = new AndroidJavaObject("android.content.Intent");
			chooser.Values["action"] = "android.intent.action.CHOOSER";
			chooser.Values["android.intent.extra.INTENT"] = args[0];
			chooser.Values["android.intent.extra.TITLE"] = args[1];
			return (T)(object)chooser;
		}

		internal static void ResetDevice()
		{
			currentActivity = new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity");
		}
	}
}
