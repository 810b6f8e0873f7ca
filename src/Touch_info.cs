/*
 * Turns input into a single gesture and broadcasts it through the static getState event. With
 * Keyboard set, arrow or WASD keys map to the four swipes and Space to a tap. Otherwise each
 * touch's start point A and end point B are compared by Compute.
 */
using UnityEngine;

public class Touch_info : MonoBehaviour {

	public enum gest {
		tap = 0,
		swipeUp,
		swipeDown,
		swipeLeft,
		swipeRight
	}
	
	public float y;
	public bool Keyboard;
	public float x;
	public gest Rezultat;
	public float deltaPos;
	public Vector2 A;
	public Vector2 B;
	
	public Vector2 ScreenDim;
	
	public delegate void TouchInfo(Touch_info.gest x);
	
	public static event TouchInfo getState;
	
	void Start() {
		ScreenDim = new Vector2(Screen.width,Screen.height);
	}
	void Update () {
		if (Keyboard) {
			if (Input.GetKeyDown(KeyCode.UpArrow) || Input.GetKeyDown(KeyCode.W)) {
				Rezultat = gest.swipeUp;
				getState(Rezultat);
			}
			if (Input.GetKeyDown(KeyCode.DownArrow) || Input.GetKeyDown(KeyCode.S)) {
				Rezultat = gest.swipeDown;
				getState(Rezultat);
			}
			if (Input.GetKeyDown(KeyCode.LeftArrow) || Input.GetKeyDown(KeyCode.A)) {
				Rezultat = gest.swipeLeft;
				getState(Rezultat);
			}
			if (Input.GetKeyDown(KeyCode.RightArrow) || Input.GetKeyDown(KeyCode.D)) {
				Rezultat = gest.swipeRight;
				getState(Rezultat);
			}
			if (Input.GetKeyDown(KeyCode.Space)) {
				Rezultat = gest.tap;
				getState(Rezultat);
			}
			
		}
		else {
			foreach (Touch touch in Input.touches) {
			
				if (touch.phase == TouchPhase.Began) {
				A = touch.position;
				}
			
				// Canceled touches end a gesture just as lifted ones do.
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) {
				B = touch.position;
			 
				deltaPos = Distance();
			 
				Rezultat = Compute();
				getState(Rezultat);
				}
			}
		}
		
	}
	
	float Distance () {
		float result = Mathf.Sqrt((A.x - B.x)*(A.x-B.x)+(A.y-B.y)*(A.y-B.y));
		return result;
	}
	
	/// <summary>
	/// Moves shorter than a tenth of the screen height read at Start are taps; longer ones follow
	/// the larger axis, with ties going horizontal. Example: height 800 gives 80; A(100,100) to
	/// B(130,300) moves about 202, upward, with |dx| 30 &lt; |dy| 200, so swipeUp.
	/// </summary>
	gest Compute ()	{
		x = ScreenDim.y/10;
		if (deltaPos<x) return (gest.tap);
		else {
			if(B.y>A.y) {
				if (B.x<A.x) {
					if (Mathf.Abs(A.x-B.x)<Mathf.Abs(A.y-B.y)) return gest.swipeUp;
					else return gest.swipeLeft;
				}
				else if (Mathf.Abs(A.x-B.x)<Mathf.Abs(A.y-B.y)) return gest.swipeUp;
					else return gest.swipeRight;
			}
			else if (B.x<A.x) {
					if (Mathf.Abs(A.x-B.x)<Mathf.Abs(A.y-B.y)) return gest.swipeDown;
					else 
					return gest.swipeLeft;
				}
				else if (Mathf.Abs(A.x-B.x)<Mathf.Abs(A.y-B.y)) return gest.swipeDown;
					else return gest.swipeRight;
		}

	}

}
