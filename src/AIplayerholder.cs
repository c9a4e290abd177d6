using UnityEngine;
using System.Collections.Generic;

public class AIplayerholder : MonoBehaviour {
	#region ShootRef

	public List<AIshoot> _AIshootref = new List<AIshoot> ();
	public bool[] _Enableshootnow;
	public static AIplayerholder _AIplayerref;
	public Checkplayerhealth _Checkplayerobj;
	


	#endregion

	#region MSG

	public void Awake()
	{
		_AIplayerref = this;
	}

	public void Start(){
		foreach (Transform child in this.transform) {
				if (child.GetComponent<AIshoot>()) {
			
						_AIshootref.Add (child.GetComponent<AIshoot> ());
				
				}		
		}


		if (Checkplayerhealth.obj) {
			for(int i = 0; i < _AIshootref.Count;i++)
			{
				_Checkplayerobj = Checkplayerhealth.obj;
				_AIshootref[i]._Playerobj = Checkplayerhealth.obj._Shoottargetobj.gameObject;
				_AIshootref[i]._AIplayerholderobj = this;
			}
				
				}
		for(int i = 0; i < _AIshootref.Count;i++)
		{
			_AIshootref[i].transform.parent = null;
				}
		this.transform.parent = null;
	}



	#endregion

	#region ShootMethods



	public void EnableAILevels(int Number)
	{
		for(int i = 0; i < _AIshootref.Count; i++)
		{
				if(Number == _AIshootref[i].AIlevel)
				{
							_AIshootref[i].Enableshootnow();
				}
		}
	}
	#endregion


	//***Debug
	void Update()
	{
		for(int i = 0; i < _AIshootref.Count; i++)
		{
			_AIshootref[i].UpdateMe();
		}
#if UNITY_EDITOR
				if (Input.GetKeyDown (KeyCode.Space)) {
						EnableAILevels (1);
				}
#endif

				if (_Checkplayerobj.Isdead) {
						for (int i =0; i< _AIshootref.Count; i++) {
				if(_AIshootref[i] && !_AIshootref[i].Isdead)
								_AIshootref [i].Normalmode ();
								}
						}
	}
}
