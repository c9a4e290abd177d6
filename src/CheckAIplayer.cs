/*
 * Tracks a character's health, counted as a cop or a person by Iscop. Checkhealth is where damage
 * lands. On the killing hit it strips the movement, navigation and animation components so the
 * body falls as a ragdoll, updates the level's kill and cash tallies, and destroys the object five
 * seconds later. Destroyimmediatlynow and DestroyedbyVechile only adjust state before or through
 * Checkhealth.
 */
using UnityEngine;

public class CheckAIplayer : MonoBehaviour 
{
	public AICharacterControl _AIcharcontrolref;
	public ThirdPersonCharacter _Thirdpersoncontrolref;
	public PoliceBehaviour _Policebehaviourref;
	public AImove _AImove;
	
	public Animator _Thisanim;
	
	public UnityEngine.AI.NavMeshAgent _Agent;
	
	public int Health=100;
	public int Reducehealth=10;
	public bool Isdead;
	int Initialhealth;

	public int Assigncashnow=10;
	
	public Checkplayerhealth _Checkplayerhealthobj;
	
	public bool IsdestroyedbyVehicle;
	public bool Iscop;
	
	void Start () 
	{
		if(GetComponent<AICharacterControl>())
		{
			_AIcharcontrolref = GetComponent<AICharacterControl>();
		}
		if(GetComponent<ThirdPersonCharacter>())
		{
			_Thirdpersoncontrolref = GetComponent<ThirdPersonCharacter>();
		}
		if(GetComponent<PoliceBehaviour>())
		{
			_Policebehaviourref = GetComponent<PoliceBehaviour>();
		}
		if(GetComponent<Animator>())
		{
			_Thisanim = GetComponent<Animator>();
		}
		
		if(GetComponent<UnityEngine.AI.NavMeshAgent>())
		{
			_Agent = GetComponent<UnityEngine.AI.NavMeshAgent>();
		}
		
		if(Checkplayerhealth.obj)
		{
			_Checkplayerhealthobj = Checkplayerhealth.obj;
		}
		if(GetComponent<AImove>())
		{
			_AImove = GetComponent<AImove>();
		}
		
		Initialhealth = Health;
		
		// Below level 10 each hit removes 50, so the default 100 health dies on the second hit
		// instead of the tenth.
		if(Menu_UI.Levelselected<10)
		{
			Reducehealth = 50;
		}
		
		// Integer Random.Range excludes the upper bound, so the reward is 10 or 20.
		Assigncashnow = Random.Range(1,3)*10;
	}
	
	public void Destroyimmediatlynow()
	{
		// Setting the per-hit damage to the full remaining health makes the next Checkhealth bring
		// Health to exactly 0, which passes the death check.
		Reducehealth = Health;
		Checkhealth ();
	}
	
	public void Checkhealth()
	{
		
		
		// Stops the same death being counted twice when several hits or explosion colliders
		// arrive.
		if(Isdead==true)
			return;
			
		if(Health>=0)
		{
			Health-=Reducehealth;
			
			if(_AIcharcontrolref)
			{
				_AIcharcontrolref.Ishurt = true;
			}	
			if(_AImove)
			{
				_AImove.Ishurt =true;
			}
		}
		if(Health<=0)
		{
			Isdead = true;
			// Cancelling first leaves a single pending removal, five seconds after death.
			CancelInvoke ("Disableit");
			Invoke ("Disableit",5);
			
			if(Leveltarget.obj)
			{
				
			}
			if(_Policebehaviourref)
			{
				Destroy (_Policebehaviourref);
			}
			
			if(_AIcharcontrolref)
			{
				_AIcharcontrolref.DisableRagdoll(true);
				Destroy(_AIcharcontrolref);
			}
			
			if(_Thirdpersoncontrolref)
			{
				Destroy (_Thirdpersoncontrolref);
			}

			if(_Agent)
			{
				Destroy (_Agent);
			}
			
			if(_AImove)
			{
				// The ragdoll is triggered on AImove before that component is removed.
				_AImove.SendMessage("Makeitragdollnow");
				Destroy(_AImove);
			}

			if(_Thisanim)
			{
				Destroy(_Thisanim);
			}
			
			if(Leveltarget.obj)
			{
				if(Iscop==false)
				{
					// The vehicle tallies are chosen only if DestroyedbyVechile was called before
					// the killing hit.
					if(IsdestroyedbyVehicle==true)
					{
						Leveltarget.Player_TotalPersonkilledbyvechilce++;
						Debug.Log ("Isexist...");
					}
					else
					{
						Leveltarget.Player_TotalPersonskilled++;
					}
				}
				else
				{
					if(IsdestroyedbyVehicle==true)
					{
						Leveltarget.Player_TotalCopskilledbyvechilce++;	
						Debug.Log ("Isexist...");
					}
					else
					{
						Leveltarget.Player_TotalCopskilled++;					
					}
				}
				
					Leveltarget.obj.Showcashobjnow(transform.position);	
					Leveltarget.Player_Assigncashnow = Assigncashnow;
				
				
				// Restarting the two-second timer means several deaths in quick succession lead to
				// one level status check.
				Leveltarget.obj.CancelInvoke("CheckLevelstatus");
				Leveltarget.obj.Invoke("CheckLevelstatus",2);
			}
		}
	}
	
	void Disableit()
	{
		Destroy(gameObject);
	}
	
	public void DestroyedbyVechile()
	{
		IsdestroyedbyVehicle = true;
	}
}
