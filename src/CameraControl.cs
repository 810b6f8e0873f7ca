/*
 * Side-follow camera for the main character. In intro mode it only turns to watch the character
 * until the character's z passes the camera's. After that it eases x toward the character and
 * copies z. It moves y only once the character leaves its starting height.
 */
using UnityEngine;

public class CameraControl: MonoBehaviour
{
	public Transform mainCharacter;
	public bool Intro;
	private Transform currentTransform;
	private Vector3 initialPos, initialRot;
	private float camHeight,camWidth;
	private float deltaY;
	private float vel;
	// Use this for initialization
	void Start()
	{
		
		currentTransform = transform;
		// Horizontal and vertical gaps taken at start are kept as fixed offsets while following;
		// deltaY stores the character's start height.
		camWidth=Mathf.Abs(currentTransform.position.x - mainCharacter.position.x);
		camHeight=Mathf.Abs(currentTransform.position.y - mainCharacter.position.y);
		deltaY=mainCharacter.position.y;
	}
	// Update is called once per frame
	void Update()
	{
		if(Intro){
			currentTransform.LookAt(mainCharacter.position);
			// Once the character passes the camera in z, a fixed rotation is applied and intro
			// mode ends.
			if(mainCharacter.position.z > currentTransform.position.z){
				currentTransform.eulerAngles=new Vector3(20,295,0);
				Intro=false;
			}
			
		}else{
			Vector3 vect;
			vect=new Vector3();
			// SmoothDamp with 0.5 s smoothing, using vel as its velocity state between frames.
			vect.x=Mathf.SmoothDamp (currentTransform.position.x, mainCharacter.position.x + camWidth, ref vel, .5f);
			// deltaY is never updated, so y follows only while the character is more than 0.1 away
			// from its start height.
			if(Mathf.Abs(mainCharacter.position.y-deltaY)>0.1f){
				vect.y=mainCharacter.position.y+camHeight;
			}else{
				vect.y=currentTransform.position.y;
			}
			vect.z=mainCharacter.position.z;
			currentTransform.position=vect;
		}
	}
}
