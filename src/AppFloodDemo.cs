/*
 * Demo screen that draws a two-column grid of buttons, each firing one AppFlood ad or point call.
 * Start sets up the SDK, and OnGUI polls Escape and the buttons every GUI event. Asynchronous
 * results come back by name: each call passes the object name "Main Camera" and a method name, so
 * the private handlers below must keep the names those strings give.
 */
using UnityEngine;

public class AppFloodDemo : MonoBehaviour
{
	/// <summary>
	/// Pixel sizes for the button grid; the Rect positions in OnGUI are built from these three
	/// values.
	/// </summary>
	int button_width = 200;
	int button_height = 60;
	int padding = 15;

	// Use this for initialization
	void Start ()
	{
		print ("in start");

		// Initialize runs in Start, before any button can be pressed, so every call in OnGUI comes
		// after it.
		AppFlood.Initialize("APPFLOOD_APP_KEY_PLACEHOLDER","APPFLOOD_APP_SECRET_PLACEHOLDER",AppFlood.AD_ALL);
	
		//configure the object and method receive event messages.
		AppFlood.SetEventDelegate("Main Camera", "AdClicked", "Main Camera", "AdClosed");
	}
	
	// OnGUI is called for rendering and handling GUI events
	void OnGUI ()
	{
		//listen for back key.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Destroy is called before Quit so the SDK is torn down while the app is still
			// running.
			AppFlood.Destroy ();
			Application.Quit ();
		}

		// Column x is padding (15) or padding*2+button_width (230); row n, counted from 0, has y =
		// padding*(n+1) + button_height*n, so row 2 sits at 45+120 = 165.
		if (GUI.Button (new Rect (padding, padding, button_width, button_height), "panel from bottom"))
		{
			AppFlood.ShowPanel(AppFlood.PANEL_BOTTOM);
		}

		if (GUI.Button (new Rect (padding  * 2 + button_width, padding, button_width, button_height), "panel from top"))
		{
			AppFlood.ShowPanel(AppFlood.PANEL_TOP);
		}
		
		if (GUI.Button (new Rect (padding, padding * 2 + button_height, button_width, button_height), "full screen"))
		{
			// This only preloads the full-screen ad; it is shown later, when the SDK calls
			// LoadFinish.
			AppFlood.Preload(AppFlood.AD_FULLSCREEN,AppFlood.LIST_ALL,"Main Camera","LoadFinish");
		}

		if (GUI.Button (new Rect (padding * 2 + button_width, padding * 2 + button_height, button_width, button_height), "test connect"))
		{
			// IsConnected returns at once, so the result is printed here instead of going through
			// a callback.
			bool result = AppFlood.IsConnected ();
			print ("connected:" + result);
		}

		if (GUI.Button (new Rect (padding, padding * 3 + button_height * 2, button_width, button_height), "consume point"))
		{
			// Spends 2 points; the outcome arrives as a JSON message in ConsumeFinished.
			AppFlood.ConsumeAFPoint(2,"Main Camera","ConsumeFinished");
		}

		if (GUI.Button (new Rect (padding * 2 + button_width, padding * 3 + button_height * 2, button_width, button_height), "query point"))
		{
			AppFlood.QueryAFPoint("Main Camera","QueryDelegate");
		}

		if (GUI.Button (new Rect (padding, padding * 4 + button_height * 3, button_width, button_height), "get ad type"))
		{
			int type = AppFlood.GetAdType ();
			print ("ad type:" + type);
		}

		if (GUI.Button (new Rect (padding * 2 + button_width, padding * 4 + button_height * 3, button_width, button_height), "get banner"))
		{
			AppFlood.ShowAFBannerView(AppFlood.BANNER_MIDDLE,AppFlood.BANNER_BOTTOM);
		}

		// Same label as the previous row's right button, but this one asks for the large banner
		// instead of the middle one.
		if (GUI.Button (new Rect (padding, padding * 5 + button_height * 4, button_width, button_height), "get banner"))
		{
			AppFlood.ShowAFBannerView(AppFlood.BANNER_LARGE,AppFlood.BANNER_BOTTOM);
		}

		if (GUI.Button (new Rect (padding * 2 + button_width, padding * 5 + button_height * 4, button_width, button_height), "destroy banner"))
		{
			AppFlood.RemoveAFBannerView();
		}

		if (GUI.Button (new Rect (padding, padding * 6 + button_height * 5, button_width, button_height), "show offerWall"))
		{
			AppFlood.ShowList(AppFlood.LIST_ALL);
		}

		if (GUI.Button (new Rect (padding * 2 + button_width, padding * 6 + button_height * 5, button_width, button_height), "get ad data"))
		{
			AppFlood.getADData("Main Camera","getADDataFinished");
		}

		if (GUI.Button (new Rect (padding, padding * 7 + button_height * 6, button_width, button_height), "notification ad"))
		{
			AppFlood.ShowNotification(true,AppFlood.NOTIFICATION_STYLE_BANNER);
		}

		if (GUI.Button (new Rect (padding * 2 + button_width, padding * 7 + button_height * 6, button_width, button_height), "icon ad"))
		{
			AppFlood.ShowIcon(true,AppFlood.NOTIFICATION_STYLE_BANNER);
		}

		if (GUI.Button (new Rect (padding, padding * 8 + button_height * 7, button_width, button_height), "interstitial ad"))
		{
			AppFlood.ShowInterstitial();
		}
	}

	/// <summary>
	/// Every handler below takes the single string the SDK sends and prints it.
	/// </summary>
	private void getADDataFinished (string message)
	{
		print(message);
	}

	private void LoadFinish (string message)
	{
		print("load finish, json:" + message);
		// The full-screen ad is shown only after the preload started by the "full screen" button
		// has finished.
		AppFlood.ShowFullScreen ();
	}

	private void AdClicked (string message)
	{
		print ("ad clicked, json:" + message);
	}

	private void AdClosed (string message)
	{
		print ("ad closed, json:" + message);
	}

	private void QueryDelegate (string message)
	{
		print("query finished, json:" + message);
	}

	private void ConsumeFinished (string message)
	{
		print("consume finished, json:" + message);
	}
}
