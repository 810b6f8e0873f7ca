/*
 * Saves player settings and progress in PlayerPrefs through properties that each read or write one
 * key directly, so the object holds no cached state. Initialize sets defaults only for keys that
 * are not yet stored, so saved values survive repeated calls. Keys it never seeds, such as the
 * volumes, return the PlayerPrefs default of zero or an empty string.
 */
using UnityEngine;

public class Database : MonoBehaviour
{
	
	public void Initialize () {
		if (!PlayerPrefs.HasKey("vs")) fullVersionData = 0;
		//FullVersion = 1 = true || FullVersion = 0 = false
		
		if (!PlayerPrefs.HasKey("rated")) RatedData = 0;
		if (!PlayerPrefs.HasKey("distance")) DistanceData = 0;
		// Game sessions start at 5 rather than 0 on the first run.
		if (!PlayerPrefs.HasKey("gs")) GameSessionsData = 5;
		//Set graphics according to current platform hardware configuration
		if (!PlayerPrefs.HasKey("gph")) {
			// Example: 1 core gives Low, 2 gives Medium, and 4 gives High below 1024 MB of memory
			// or Very High otherwise. Any other count, such as 8 cores, falls to Low.
			switch (SystemInfo.processorCount) {
				case 1:
				GraphicsLevelData = "Low";
				break;
				case 2:
				GraphicsLevelData = "Medium";
				break;
				case 4:
				if (SystemInfo.systemMemorySize < 1024) GraphicsLevelData = "High";
				else GraphicsLevelData = "Very High";
				break;
				default:
				GraphicsLevelData = "Low";
				break;
			}
		}
	}
	
	public int lastLevelFinishedData {
		set { PlayerPrefs.SetInt("llF", value); }
		get { return PlayerPrefs.GetInt("llF"); }
	}
	
	public int fullVersionData {
		set { PlayerPrefs.SetInt("vs", value); }
		get { return PlayerPrefs.GetInt("vs"); }
	}
	
	public int RatedData {
		set { PlayerPrefs.SetInt("rated", value); }
		get { return PlayerPrefs.GetInt("rated"); }
	}
	
	public int CameraRenderModeData {
		set { PlayerPrefs.SetInt("crm", value); }
		get { return PlayerPrefs.GetInt("crm"); }
	}
	
	public string GraphicsLevelData {
		set { PlayerPrefs.SetString("gph", value); }
		get { return PlayerPrefs.GetString("gph"); }
	}
	
	public float SFXVolumeData {
		set { PlayerPrefs.SetFloat("sfx", value); }
		get { return PlayerPrefs.GetFloat("sfx"); }
	}
	
	public float MusicVolumeData {
		set { PlayerPrefs.SetFloat("msc", value); }
		get { return PlayerPrefs.GetFloat("msc"); }
	}
	
	public int DistanceData {
		set { PlayerPrefs.SetInt("distance", value); }
		get { return PlayerPrefs.GetInt("distance"); }
	}
	
	public int GameSessionsData {
		set { PlayerPrefs.SetInt("gs", value); }
		get { return PlayerPrefs.GetInt("gs"); }
	}
	
}
