using UnityEngine;
using System.Collections;

public class AIshoot : MonoBehaviour 
{
	public enum Enemystate
	{
		Idle,
		Walk,
		Run,
		Shoot,
		Dead,
		Hurt
	}
	public Enemystate _enemystate;
	public int Healthvalue=100;
	public int AIlevel = 1;
	public int Damagevalue=5;
	public float Idletiemr=3,Runtimer=3,Shoottimer=3,Walktimer=3;
	public float Shootiterationtime=0.5f;
	
	public Animator _Thisanim;
	public GameObject _Shootparticle;
	public bool IsShooting,Isdead;
	
	public float _calculateidletime,_calculateruntimer,_calculateshoottime,_calculatewalktime;
	
	private int Initialthealth;
	
	public GameObject _Playerobj,_Pointscontainer,_Movepos,_Shootdiretionobj;
	public GameObject[] _Allpoints,_Guneffects;
	public Rigidbody _Thisrigid;
	public Rigidbody[] Allragdolls;
	
	
	public bool Ischase;
	public AIplayerholder _AIplayerholderobj;
	
	int Layermaskval;
	bool Ishurt;
	
	public bool IsdestroyedbyVehicle;
	public bool Iscop;
	
	public AudioSource _Thisaudio;
	public AudioClip[] _sounds;
	void Start()
	{
		Initialthealth = Healthvalue;
		
		_enemystate=Enemystate.Idle;
		
		_Allpoints=new GameObject[_Pointscontainer.transform.childCount];
	
		int f=0;	
		foreach(Transform t in _Pointscontainer.transform)
		{
		   	_Allpoints[f]=t.gameObject;
			f++;
			if(t.GetComponent<Renderer>())
		   	t.GetComponent<Renderer>().enabled=false;
		}
		
		_Movepos=_Allpoints[Random.Range(0,_Allpoints.Length)];
		
		if(GetComponent<Rigidbody>())
			_Thisrigid = GetComponent<Rigidbody>();
		
		_Shootparticle.SetActive(false);
		
		Ragdollstatus(true);

		Shoottimer = Random.Range (2.5f,3.5f);
		Runtimer = Random.Range (1f,1.5f);
		
		Layermaskval =1;
		Layermaskval =~Layermaskval;
		
		for(int i=0;i<_Guneffects.Length;i++)
		{
			_Guneffects[i].SetActive(false);
		}
		if(GetComponent<AudioSource>()==null)
		{
			gameObject.AddComponent<AudioSource>();
			_Thisaudio = GetComponent<AudioSource>();	
			_Thisaudio.playOnAwake =false;
			_Thisaudio.loop = false;		
			_Thisaudio.spatialBlend = 1;							
			_Thisaudio.dopplerLevel = 0;	
	
		}
	}
	
	public void UpdateMe ()
	{
		if(_enemystate==Enemystate.Dead)
			return;
#if UNITY_EDITOR
		if(Input.GetKey (KeyCode.S))
		{
			_enemystate = Enemystate.Shoot;
		}
#endif

		switch(_enemystate)
		{
			case Enemystate.Idle:
				Idlestate();
			break;
			case Enemystate.Walk:
				walkstate();
			break;
			case Enemystate.Run:
				Runstate();
			break;
			case Enemystate.Shoot:
				Shootstate();
			break;
			case Enemystate.Dead:
				Idlestate();
			break;
			case Enemystate.Hurt:
				Hurtstate();
			break;
		}
	}
	
	void Idlestate()
	{
		
		if(_calculateidletime<=0)
		{
			Idleanimations();
		}
		_calculateidletime+=Time.deltaTime;
		if(_calculateidletime>=Idletiemr)
		{
			_calculateidletime=0;
			_enemystate=Enemystate.Walk;
		}
		Playsoundnow (3);
		
	}
	
	void walkstate()
	{
		
		if(_calculatewalktime<=0)
		{
			Walknow();
			Changepoints();
			Playsoundnow (0);
		}
		Movetopos(_Movepos,1);
		_calculatewalktime+=Time.deltaTime;
		if(_calculatewalktime>=Walktimer)
		{
			_calculatewalktime=0;
			_enemystate=Enemystate.Idle;
		}
		
	}
	
	void Runstate()
	{
		
		
		if(_calculateruntimer<=0)
		{
			Rundanimation();
			Changepoints();
		}
		Movetopos(_Movepos,5);

		_calculateruntimer+=Time.deltaTime;
		if(_calculateruntimer>=Runtimer)
		{
			_calculateruntimer=0;
			_enemystate=Enemystate.Shoot;
		}
	}
	
	void Shootstate()
	{
		
		if(_calculateshoottime<=0)
		{
			Shootnow();
			Shootraycastnow();
		}
		
		_calculateshoottime+=Time.deltaTime;
		if(_calculateshoottime>=Shoottimer)
		{
			int chancemaybe = Random.Range (0,101);
			
					_calculateshoottime=0;
					
					_enemystate=Enemystate.Run;
					Rundanimation();
		}
		pos = _Playerobj.transform.position-transform.position;
		_thisrot = transform.rotation;
		Newdir = Quaternion.LookRotation(pos).eulerAngles;

		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(_thisrot.eulerAngles.x,Newdir.y,_thisrot.eulerAngles.z),10*Time.deltaTime);
	
		Debug.DrawRay(_Shootdiretionobj.transform.position,_Shootdiretionobj.transform.forward,Color.red*500);
	}
	Vector3 pos,Newdir;
	Quaternion _thisrot;
	RaycastHit hit;
	
	public void Destroyimmediatly()
	{
		Healthvalue -= Initialthealth;
		Reducehealth ();
	}
	
	public void DestroyedbyVehicle()
	{
		IsdestroyedbyVehicle = true;
	}
	
	public void Reducehealth()
	{
		if(Isdead==true)
			return;
			
		if(Healthvalue>=0)
		{
			Healthvalue-=Damagevalue;
			Enableshootnow();
			
			if(_AIplayerholderobj)
			{
				_AIplayerholderobj.EnableAILevels (AIlevel); 
			}
		}
		if(Healthvalue<=0)
		{
			Isdead = true;
			_Shootparticle.SetActive(false);
			_enemystate = Enemystate.Dead;
			_Thisanim.enabled=false;
			Ragdollstatus(false);
			Invoke ("Disableit",5);
			
			if(Leveltarget.obj)
			{
				if(IsdestroyedbyVehicle==true)
				{
					
					
					
				}
				else
				{
					Leveltarget.Player_TotalAIplayerskilled++;
				}
				CancelInvoke ("Checklevelstatus");
				Invoke ("Checklevelstatus",2);
			}	
			Playsoundnow (2);
		}
	}
	
	void Checklevelstatus()
	{
		Leveltarget.obj.CheckLevelstatus ();
	}
	
	void Deadstate()
	{
		_enemystate = Enemystate.Dead;
	}
	
	void Hurtstate()
	{
		_enemystate = Enemystate.Hurt;
	}
	
	void Rebindeanimator()
	{
		CancelInvoke ("Shootraycastnow");
		_Shootparticle.SetActive(false);
		_Thisanim.Rebind();	
	}
	
	void Idleanimations()
	{
		Rebindeanimator();
		
		_Thisanim.SetTrigger ("Idle"+Random.Range(1,4));
		
	}
	void Rundanimation()
	{
		Rebindeanimator();

		_Thisanim.SetTrigger ("Run");
		
	}
	void Shootnow()
	{
		Rebindeanimator();
		
		_Thisanim.SetTrigger ("Shoot");
		_Shootparticle.SetActive(true);
	}
	void Walknow()
	{
		Rebindeanimator();
		_Thisanim.SetTrigger ("Walk");	
	}
	void Hurtnowanimation()
	{
		Rebindeanimator();
		_Thisanim.SetTrigger ("Hurt");	
	}
	
	void Changepoints()
	{
		_Movepos = _Allpoints[Random.Range(0,_Allpoints.Length)];
	}
		
	void Movetopos(GameObject obj,float speed)
	{
	
		transform.position = Vector3.MoveTowards(transform.position,obj.transform.position,speed*Time.deltaTime);
		
		pos = obj.transform.position-transform.position;
			
		Newdir = Quaternion.LookRotation(pos).eulerAngles;
		
		transform.rotation = Quaternion.Lerp(transform.rotation,Quaternion.Euler(Newdir),10*Time.deltaTime);
	}	
	
	void Shootraycastnow()
	{
		if(Isdead==true)
			return;

		pos = _Playerobj.transform.position-_Shootdiretionobj.transform.position;
			
		Newdir = Quaternion.LookRotation(pos).eulerAngles;
		
		_Shootdiretionobj.transform.rotation = Quaternion.Euler(Newdir);
		
		if (Physics.Raycast (_Shootdiretionobj.transform.position,_Shootdiretionobj.transform.forward, out hit, 100,Layermaskval)) 
		{
			Debug.Log ("Player hit "+hit.transform.tag);
			if(hit.transform.tag=="Player")
			{
				Debug.Log ("Player hit");
				hit.transform.root.SendMessageUpwards ("Checkhealth",SendMessageOptions.DontRequireReceiver);
			}
			if(hit.transform.tag=="Vehicle")
			{
				Debug.Log ("Player hit");
				hit.transform.root.SendMessageUpwards ("Checkhealth",SendMessageOptions.DontRequireReceiver);
			}
		}	
		Invoke ("Shootraycastnow",Shootiterationtime);
		StopCoroutine ("Enablebulleteffects");
		StartCoroutine("Enablebulleteffects");
		Playsoundnow (1);
	}
	
	public void Enableshootnow()
	{
		if(IsShooting==false)
		{	
			IsShooting =true;
			_enemystate = Enemystate.Shoot;
		}
	}
	
	void Ragdollstatus(bool status)
	{
		for(int i=0;i<Allragdolls.Length;i++)
		{
			if(Allragdolls[i].GetComponent<Rigidbody>())
				Allragdolls[i].GetComponent<Rigidbody>().isKinematic=status;
		}
	}

	void Disableit()
	{
		gameObject.SetActive(false);
	}

	public void Normalmode()
	{
		CancelInvoke ("Shootraycastnow");
		IsShooting = false;
		_enemystate = Enemystate.Idle;
	}
	
	public void Recoverfromhurt()
	{
		Ishurt = false;
		_enemystate = Enemystate.Shoot;
	}
	
	IEnumerator Enablebulleteffects()
	{
		yield return new WaitForSeconds (0.1f);
		_Guneffects[Random.Range(0,_Guneffects.Length)].SetActive(true);
		yield return new WaitForSeconds (0.1f);
		_Guneffects[Random.Range(0,_Guneffects.Length)].SetActive(true);
		yield return new WaitForSeconds (0.1f);
		_Guneffects[Random.Range(0,_Guneffects.Length)].SetActive(true);
		yield return new WaitForSeconds (0.1f);
		_Guneffects[Random.Range(0,_Guneffects.Length)].SetActive(true);
	}
	void Playsoundnow(int index)
	{
		if(index==0)
		{
			_Thisaudio.loop = true;
			_Thisaudio.clip = _sounds[index];
			_Thisaudio.Play();
			_Thisaudio.volume = 1;
		}
		if(index==1)
		{
			_Thisaudio.loop = false;
			_Thisaudio.clip = _sounds[index];
			_Thisaudio.Play();
			_Thisaudio.volume = 1;
		}
		if(index==2)
		{
		
			_Thisaudio.loop = false;
			_Thisaudio.clip = _sounds[index];
			_Thisaudio.Play();
			_Thisaudio.volume = 1;
		}
		if(index==3)
		{
		
			_Thisaudio.volume = 0;
			_Thisaudio.loop = false;
			_Thisaudio.clip = _sounds[index];
		}
	}
}
