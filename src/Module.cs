using UnityEngine;

[System.Serializable]
public class Module_info {
	/// <summary>
	/// Module: prefab to spawn; delta: offset from the previous piece's _info anchor.
	/// </summary>
	public GameObject Module;
	public Vector3 delta;
	public Transform info;
}

public class Module : MonoBehaviour {
	
	public Transform Player;

	
	public Transform lastPos;

	public int lastIndex;
	
	public float[] heights;
	
	
	public Module_info[] Modules;
	
	public GameObject[] Obstacles;
	
	public Transform x;
	
	public int index;
	
	/// <summary>
	/// Inspector toggles for testing: set true to spawn or re-place the current index once; each
	/// resets itself next frame.
	/// </summary>
	public bool Instantiaza;
	
	public bool Recalculeaza;
	GameObject f;
	void OnEnable() {
		CharacterControl.Generate += Generate;
	}
	
	void OnDisable() {
		CharacterControl.Generate -= Generate;
	}
	
	void Update() {
		if (Instantiaza) {
			Instantiaza = false;
			f = Instantiate(Modules[index].Module,Vector3.zero,Modules[index].Module.transform.rotation) as GameObject;
			f.transform.position = new Vector3(lastPos.position.x+Modules[index].delta.x, lastPos.position.y+Modules[index].delta.y, lastPos.position.z+Modules[index].delta.z);
		}
		
		if (Recalculeaza) {
			Recalculeaza = false;
			f.transform.position = new Vector3(lastPos.position.x+Modules[index].delta.x, lastPos.position.y+Modules[index].delta.y, lastPos.position.z+Modules[index].delta.z);
		}
	}
	
	void Start() {
		//Module 1
		Generate (null);
		//Module 2
		Generate (null);
	}
	
	void Generate(GameObject x) {
		// Range with ints excludes 14, so index runs 0 to 13 and the index==14 test never matches.
		index = Random.Range(0,14);
		// These indices are pieces the player does not enter on the cylinder; setting lastIndex to
		// 2 lets the next cylinder piece start a new raised entry.
		if (index==3 || index ==4 || index == 5 || index == 7 || index ==8 || index ==14) {
			//Not Entering On cylinder
			lastIndex = 2;
			//Instantiezi modulul 
			f = Instantiate(Modules[index].Module,Vector3.zero,Modules[index].Module.transform.rotation) as GameObject;
			
			//Ii setezi pozitia
			f.transform.position = new Vector3(lastPos.position.x+Modules[index].delta.x, lastPos.position.y+Modules[index].delta.y, lastPos.position.z+Modules[index].delta.z);
			
			//Pozitia in care se va genera urmatorul modul
			lastPos = f.transform.FindChild("_info");
		}
		else {
			//sau intro peretele Cilindric
			if (Randomize()==1) {
				//Apare un obstacol pe modulul curent
				//Modulul anterior este 0
				lastIndex = 0;

				//Instantiaza Modulul
				f = Instantiate(Modules[index].Module,Vector3.zero,Modules[index].Module.transform.rotation) as GameObject;
			
				//Setarea pozitiei
				f.transform.position = new Vector3(lastPos.position.x+Modules[index].delta.x, lastPos.position.y+Modules[index].delta.y, lastPos.position.z+Modules[index].delta.z);
			
				//Pozitia pentru urmatorul modul
				lastPos = f.transform.FindChild("_info");
			
			
				//Instantiere Obstacol
				int i= Random.Range(0,10);
				// Obstacle sits 2 units before the new piece's end anchor and is parented so it is
				// destroyed with the piece.
				GameObject c = Instantiate(Obstacles[i],new Vector3(lastPos.position.x,lastPos.position.y,lastPos.position.z-2),Quaternion.identity) as GameObject;
			
				//Parintele obstacolului
				c.transform.parent = f.transform;
			} else {
				//Nu apare un obstacol pe modulul curent
				if (lastIndex ==2) {
					//Modulul anterior este 2 sau nu a fost modul pe cilindru
					lastIndex = 1;
					//Intram pe cilindru
					//Alegem nivelul de intrare pe modul
					float y = heights[Random.Range(0,9)];
					// Must run before lastPos moves so the filler starts at the old anchor.
					instantiate(y);
					//Instantiem modulul
					f = Instantiate(Modules[index].Module,Vector3.zero,Modules[index].Module.transform.rotation) as GameObject;
					//Setarea pozitiei modulului la inaltimea random
					f.transform.position = new Vector3(lastPos.position.x+Modules[index].delta.x, lastPos.position.y+Modules[index].delta.y+y, lastPos.position.z+Modules[index].delta.z);
					//Pozitia pentru urmatorul modul
					lastPos = f.transform.FindChild("_info");
				} else {
					//Modulul anterior a fost 1 sau 0
					//Continuare perete cilindric
					lastIndex = 2;
					//Instantiem modulul
					f = Instantiate(Modules[index].Module,Vector3.zero,Modules[index].Module.transform.rotation) as GameObject;
					//Setarea pozitiei modulului la inaltimea 0
					f.transform.position = new Vector3(lastPos.position.x+Modules[index].delta.x, lastPos.position.y+Modules[index].delta.y, lastPos.position.z+Modules[index].delta.z);
					//Pozitia pentru urmatorul modul
					lastPos = f.transform.FindChild("_info");
				
				}
				
			}
		}
		
	}

	
	
	void instantiate(float y) {
		Transform g = Instantiate(x) as Transform;
		// Scaled to height y and centred at y/2 above the anchor, so it spans exactly from the
		// anchor up to the raised piece.
		g.transform.localScale = new Vector3(3, y, 0.01f);
		g.transform.position = new Vector3(lastPos.position.x, lastPos.position.y + g.transform.localScale.y/2, lastPos.position.z);
	}
	
	int Randomize () {
		// Returns 1 during even whole seconds, 0 during odd ones; not random.
		int seconds = (int)Time.timeSinceLevelLoad;
		
		if (seconds%2 == 0)
			return 1;
		else return 0;
	}
}
