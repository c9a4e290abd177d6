/*
 * Walks a character along the children of Path as waypoints, steering it by rotation and setting
 * the Animator's Forward parameter rather than moving it directly. Start gathers the waypoints,
 * three probe children and all child rigidbodies, then places the character on the first waypoint.
 * From then on, Nextpoint runs every 0.5 seconds: it advances the waypoint index, faces the
 * current waypoint, and stops or sidesteps when a probe ray hits something.
 */
using UnityEngine;
using System.Collections.Generic;

public class AImove : MonoBehaviour {
	public float speedofchar = 0.5f;
	//*****Msg
	#region MSG

	public void Start(){
		// Each direct child of Path becomes a waypoint in hierarchy order, and index 0 is also the
		// spawn point used by Setinitialposition.
		foreach(Transform point in Path.transform)
		{
				_Pathpoints.Add (point.gameObject);
		}
		if (GetComponent<Animator> ()) {
						_Thisanim = GetComponent<Animator> ();
				}
		_Thisanim.transform.LookAt (Path.transform);
		speedofchar = 0.5f;
		_Thisanim.SetFloat ("Forward", speedofchar);
		// Nextpoint starts immediately and repeats every 0.5 seconds, and it does all of the
		// steering.
		InvokeRepeating ("Nextpoint", 0, 0.5f);



		_Rayobj = transform.FindChild ("Rayobj").gameObject;
		_Rayobj1 = transform.FindChild ("Rayobj1").gameObject;
		_Rayobj2 = transform.FindChild ("Rayobj2").gameObject;

		foreach(Rigidbody rig in gameObject.GetComponentsInChildren<Rigidbody>())
		{
			_Allrigids.Add(rig);
		}

		Setinitialposition ();
	}

	#endregion


	#region NewMoveing
	public GameObject Path;
	public GameObject _Rayobj;
	public GameObject _Rayobj1;
	public GameObject _Rayobj2;
	public Animator _Thisanim;

	public List<GameObject> _Pathpoints = new List<GameObject>();
	public List<Rigidbody> _Allrigids = new List<Rigidbody>();

	public int count;
	public bool Ishurt;
	private bool Isturn;
	
	void Nextpoint(){






		// The index advances when the character is within 2 units of the waypoint. For example,
		// with 4 waypoints, leaving index 3 gives 4, which the next check wraps to 0.
		if (Vector3.Distance (transform.position, _Pathpoints [count].transform.position) < 2) {
						count ++;
				}
		if (count == _Pathpoints.Count) {
						count = 0;
				}

		Debug.Log ("Count " + count);
		
		// While Isturn is set, facing the waypoint is skipped so the 25 degree sidestep is not
		// undone. Waitforturn clears the flag 3 seconds later.
		if (!Isturn && _Thisanim) {
				_Thisanim.transform.LookAt (_Pathpoints [count].transform);
		}
		
		if (speedofchar != 0) {
				
				
				// A hit within 2 units on any of the three probes stops the character. When all
				// three are clear, speed is restored to 1 if hurt and to 0.5 otherwise.
				if (Physics.Raycast (_Rayobj.transform.position, _Rayobj.transform.forward, out hit, 2) || 
			    Physics.Raycast (_Rayobj1.transform.position, _Rayobj1.transform.forward, out hit, 2) ||
			    Physics.Raycast (_Rayobj2.transform.position, _Rayobj2.transform.forward, out hit, 2)) {
						speedofchar = 0;
						_Thisanim.SetFloat ("Forward", speedofchar);
				} else {
						if (Ishurt) {
								speedofchar = 1;
								_Thisanim.SetFloat ("Forward", speedofchar);
						} else {
								speedofchar = 0.5f;
								_Thisanim.SetFloat ("Forward", speedofchar);
						}
				}
		}
		
		
		
		if (speedofchar == 0) {
				Debug.Log ("Low speed");
				// When stopped, a clear Rayobj1 turns the character +25 degrees in yaw and
				// resumes. Only if it is still stopped is Rayobj2 tried, turning -25 degrees.
				if (Physics.Raycast (_Rayobj1.transform.position, _Rayobj1.transform.forward, out hit, 2)) {
			
				} else {
						if (Ishurt) {
								speedofchar = 1;
								_Thisanim.SetFloat ("Forward", speedofchar);
						} else {
								speedofchar = 0.5f;
								_Thisanim.SetFloat ("Forward", speedofchar);
						}
						Vector3 _Newy = transform.eulerAngles;
						_Newy.y += 25;
						transform.eulerAngles = _Newy;
						Isturn = true;
						Invoke ("Waitforturn", 3);
				}
			
				if (speedofchar == 0 && !Physics.Raycast (_Rayobj2.transform.position, _Rayobj2.transform.forward, out hit, 2)) {
						if (Ishurt) {
								speedofchar = 1;
								_Thisanim.SetFloat ("Forward", speedofchar);
						} else {
								speedofchar = 0.5f;
								_Thisanim.SetFloat ("Forward", speedofchar);
						}
						Vector3 _Newy = transform.eulerAngles;
						_Newy.y -= 25;
						transform.eulerAngles = _Newy;
						Isturn = true;
						Invoke ("Waitforturn", 3);
				}
		}
	}
	
	void Waitforturn(){
		Isturn = false;
	}
	
	void Makeitragdollnow()
	{
		// Every collected rigidbody becomes gravity-driven, non-kinematic physics, and its
		// collider is enabled if it has one.
		if (_Allrigids.Count > 0) {
						for (int i = 0; i< _Allrigids.Count; i++) {
								_Allrigids [i].isKinematic = false;
								_Allrigids [i].useGravity = true;
								if (_Allrigids [i].GetComponent<Collider> ()) {
										_Allrigids [i].GetComponent<Collider> ().enabled = true;
								}
						}
				}
	}
	public void Setinitialposition()
	{
		if (_Pathpoints.Count > 0) {
						transform.position = _Pathpoints [0].transform.position;
				}
	}
	/// <summary>
	/// All raycasts share this as their out parameter.
	/// </summary>
	RaycastHit hit;
	#endregion
}
