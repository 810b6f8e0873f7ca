// Stand-in for the AppFlood ad SDK: no ad network is reached. Each call prints what it was asked;
// the calls that name an object and a method answer it by SendMessage, saying that no network is there.
using System;
using UnityEngine;

public static class AppFlood
{
	public const int AD_ALL = 0, AD_FULLSCREEN = 1;
	public const int BANNER_SMALL = 0, BANNER_MIDDLE = 1, BANNER_LARGE = 2, BANNER_BOTTOM = 0;
	public const int PANEL_TOP = 0, PANEL_BOTTOM = 1, LIST_ALL = 0, NOTIFICATION_STYLE_BANNER = 0;

	static int adType;
	static string closedObject, closedMethod;

	static void Ask(string call, params object[] args)
	{
		Console.WriteLine("AppFlood." + call + "(" + string.Join(", ", args) + ")");
	}

	static void Answer(string objectName, string methodName, string call)
	{
		GameObject go = objectName == null ? null : GameObject.Find(objectName);
		if (go != null) go.SendMessage(methodName, "{\"call\":\"" + call + "\",\"network\":\"none\"}");
	}

	/// <summary>No ad can be shown, so an ad closes as soon as it is asked for.</summary>
	static void Show(string call, params object[] args)
	{
		Ask(call, args);
		Answer(closedObject, closedMethod, call);
	}

	public static void Initialize(string appId, string secretKey, int adType)
	{
		AppFlood.adType = adType;
		Ask("Initialize", appId, secretKey, adType);
	}

	public static void SetEventDelegate(string clickObject, string clickMethod, string closeObject, string closeMethod)
	{
		closedObject = closeObject;
		closedMethod = closeMethod;
		Ask("SetEventDelegate", clickObject, clickMethod, closeObject, closeMethod);
	}

	public static void Preload(int adType, int listType, string objectName, string methodName)
	{
		Ask("Preload", adType, listType, objectName, methodName);
		Answer(objectName, methodName, "Preload");
	}

	public static void ConsumeAFPoint(int point, string objectName, string methodName)
	{
		Ask("ConsumeAFPoint", point, objectName, methodName);
		Answer(objectName, methodName, "ConsumeAFPoint");
	}

	public static void QueryAFPoint(string objectName, string methodName)
	{
		Ask("QueryAFPoint", objectName, methodName);
		Answer(objectName, methodName, "QueryAFPoint");
	}

	public static void getADData(string objectName, string methodName)
	{
		Ask("getADData", objectName, methodName);
		Answer(objectName, methodName, "getADData");
	}

	public static bool IsConnected() { Ask("IsConnected"); return false; }
	public static int GetAdType() { Ask("GetAdType"); return adType; }
	public static void Destroy() { Ask("Destroy"); }
	public static void ShowAFBannerView(int size, int position) { Ask("ShowAFBannerView", size, position); }
	public static void RemoveAFBannerView() { Ask("RemoveAFBannerView"); }
	public static void ShowFullScreen() { Show("ShowFullScreen"); }
	public static void ShowInterstitial() { Show("ShowInterstitial"); }
	public static void ShowPanel(int position) { Show("ShowPanel", position); }
	public static void ShowList(int listType) { Show("ShowList", listType); }
	public static void ShowNotification(bool show, int style) { Ask("ShowNotification", show, style); }
	public static void ShowIcon(bool show, int style) { Ask("ShowIcon", show, style); }
}
