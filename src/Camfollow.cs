/*
 * Orbits the camera around Targetobj from touch drags. Update watches each touch: a Began touch
 * sets Isclicked, and while it is set Rotatearound runs once per frame. Rotatearound only moves
 * the camera when the static Isjoystickmove is true. It turns the summed touch deltas into yaw x
 * and pitch y, then places the camera behind the target. LateUpdate eases the camera back toward
 * that same orbit pose for 0.2 s after Enableisreset is called.
 */
using UnityEngine;

public class Camfollow : MonoBehaviour 
{
	public GameObject Targetobj;
	public float Diff;
	public float Prev;
	
	bool Isreset;

	public static Camfollow Mee=null;
	float Speed=2.5f;
	public float distance=5,xSpeed=120,ySpeed = 120.0f,yMinLimit=-20.0f,yMaxLimit=80.0f;
	public float XMinlimit=-120.0f,Xmaxlimit=120.0f;
	
	public float distanceMin=0.5f,distanceMax=15f;
	 Vector3 Targetpos;
	 Vector3 Initrot,Initpos;
	 Vector3 Resetpos;
	 Rigidbody rigidbodyobj;
	[HideInInspector]public float x ;
	[HideInInspector]public float y ;
	
	GameObject Campostion;
	bool Initialsetpos;
	Vector3 Playerrot;
	
	//Layer mask
	int layerMaskval;
	int Touchid;
	
	//Camrot
	public static bool Isjoystickmove=false;

	public Vector3 Camtostartpos;
	
	public float Multiplier=0.5f;
	
	bool Isclicked=false;
	
	float Xdiff,Ydiff,Xdiff1,Ydiff1;
	
	void Awake()
	{
		Mee=this;
		Isjoystickmove =false;
	}
	void Start () 
	{
		xSpeed = ySpeed = 60;
		// Make the rigid body not change rotation
		rigidbodyobj = GetComponent<Rigidbody>();
		if (rigidbodyobj!=null)
		{
			rigidbodyobj.freezeRotation = true;
		}
		
		// ~4095 clears bits 0–11, so camera linecasts ignore layers 0 to 11 and only hit higher
		// layers.
		layerMaskval =4095;
		layerMaskval =~layerMaskval;
	}
	
	void OnEnable()
	{
		XMinlimit = Playerrot.y-90;
		Xmaxlimit = Playerrot.y+90;
	}
	
	void OnDisable()
	{
		Diff  =0;
	}
	
	void LateUpdate () 
	{
		Targetpos=Targetobj.transform.position;
		if(Isreset==true)
		{
			Resetcamera();
		}
	}
	
	void Update()
	{
		if (Input.touchCount <0)
			return;
		
		for(int i=0;i<Input.touches.Length;i++)
		{
			if(Input.GetTouch (i).phase==TouchPhase.Began)
			{
				// Xdiff and Ydiff store the first frame's delta as a baseline; later deltas that
				// differ from it by more than 0.45 set Diff to 10.
				Isclicked = true;

				Prev=x;
				Diff=10;
				
				Xdiff = (Input.GetTouch (i).deltaPosition).x; 	
				Ydiff = (Input.GetTouch (i).deltaPosition).y; 	
				
				Touchid = Input.GetTouch(i).fingerId ;
			} 

				if(Isclicked)
				{
					Xdiff1 = (Input.GetTouch (i).deltaPosition).x; 	
					Ydiff1 = (Input.GetTouch (i).deltaPosition).y; 	
		
				
					Xdiff1 = Xdiff1-Xdiff;
					Ydiff1 = Ydiff1-Ydiff;
					
					if(Mathf.Abs(Xdiff1)>0.45f || Mathf.Abs(Ydiff1)>0.45f)
					{
						Diff = 10;	
					}
					
					// Rotatearound already reads every touch, so it is called only at the last
					// index to run once per frame.
					if(i == Input.touches.Length-1)
						Rotatearound();
				}
			
			if((Input.GetTouch (i).phase==TouchPhase.Ended) || (Input.GetTouch (i).phase==TouchPhase.Canceled))
			{
				// Lifting or cancelling any touch stops rotation, even if other fingers are still
				// down.
				Isclicked =false;
				Initrot=transform.localEulerAngles;
				Diff=0;			
			}
			
		}
	}
	
	bool Checkscreen()
	{
		return Isjoystickmove;
	}
	
	void Rotatearound()
	{
		if(Isjoystickmove==true)
		{
			if(Targetobj)
			{
			
				//horizontal rotation
				//when joysticks are used
				for (int i = 0; i < Input.touchCount; ++i) 
				{
					
					// With xSpeed 60, distance 5 and Multiplier 0.5, each pixel of horizontal drag
					// adds 15*5*0.02*0.5 = 0.75 degrees of yaw. Pitch gets 0.15 degrees per pixel,
					// because distance is not in its factor.
					x += Input.GetTouch(i).deltaPosition.x *((xSpeed/4))* distance * 0.02f*Multiplier;
					y += Input.GetTouch(i).deltaPosition.y * ((ySpeed/4)) * 0.02f*Multiplier;
					
				}
			
				y = ClampAngle (y, yMinLimit, yMaxLimit);
				
				Quaternion rotation = Quaternion.Euler (y, x, 0);
				
				distance = Mathf.Clamp (distance - Input.GetAxis ("Mouse ScrollWheel") * 5, distanceMin, distanceMax);
				
				RaycastHit hit;
				// A hit shortens distance to the obstacle. The shorter value is kept, and only the
				// scroll-wheel step can lengthen it again.
				if (Physics.Linecast (Targetobj.transform.position, transform.position, out hit,layerMaskval)) {
					distance = hit.distance;
				}
				Vector3 negDistance = new Vector3 (0, 0.3f, -distance);
				Vector3 position = rotation * negDistance + Targetobj.transform.position;
				
				transform.rotation = rotation;
				transform.position = position;
				Resetpos = negDistance;
				Resetcampos = position;
			}
		}
		
	}	


	
	public static float ClampAngle (float angle, float min, float max) {
		if (angle < -360)
			angle += 360;
		if (angle > 360)
			angle -= 360;
		return Mathf.Clamp (angle, min, max);
	}		
	Vector3 Resetcampos,Camdiff;
	float Camval;
	public void Resetcamera()
	{
		
			Quaternion rotation = Quaternion.Euler (y,x, 0);
			
			Vector3 negDistance = new Vector3 (0.0f,0.3f,-distance);
			
			Vector3 Position = rotation*negDistance+Targetobj.transform.position;

				// A factor of 15*deltaTime closes about a quarter of the gap per frame at 60 fps.
				transform.rotation =Quaternion.Lerp(transform.rotation,rotation,15*Time.deltaTime);
				transform.position = Vector3.Lerp(transform.position,Position,15*Time.deltaTime); 
				Resetpos=negDistance;
				Resetcampos = Position;
	}
	public void Enableisreset()
	{
		Isreset =true;
		Invoke ("Makeisresetfalse",0.2f);
	}
	void Makeisresetfalse()
	{
		Isreset=false;
	}


}
