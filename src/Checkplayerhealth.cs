using UnityEngine;
using UnityEngine.UI;

public class Checkplayerhealth : MonoBehaviour
{
	public int Playerhealth=100;
	public int Damagevalue=10;
	public bool Isdead;
	public GameObject _Shoottargetobj;
	public GameObject _Hitparticleobj;
	public PlayerBehaviour _playerbehaviourref;
	public Controller _Controllerref;
	public HUDBehaviour _Hudbehaviourref;
	public TransformPathMaker _Transformpathmakerref;
	public UnityEngine.AI.NavMeshAgent _Navmeshagent;
	public DriveVehicle _Drivevechileref;
	public Animator _Thisanim;
	public CameraBehaviour _Cambehaviour;
	public Rigidbody _Thisrigid;
	public PlayerAnimationListener _Playeranimlistnerref;
	public RagdollHelper _Ragdollhelperref;
	public IKControl _Ikcontrolref;
	int Initialhealth;
	public static Checkplayerhealth obj;
	public UIcontrol _UIcontrolobj;
	public bool Isdeadinvehilce;
	public Collider[]_Allcolliders;
	void Awake()
	{
		

		obj = this;
	}

	void Start ()
	{
		if (transform.GetComponent<PlayerBehaviour> ()) {
			_playerbehaviourref = transform.GetComponent<PlayerBehaviour> ();
		}
		if (transform.GetComponent<Controller> ()) {
			_Controllerref = transform.GetComponent<Controller> ();
		}
		if (transform.GetComponent<HUDBehaviour> ()) {
			_Hudbehaviourref = transform.GetComponent<HUDBehaviour> ();
		}
		if (transform.GetComponent<TransformPathMaker> ()) {
			_Transformpathmakerref = transform.GetComponent<TransformPathMaker> ();
		}
		if (transform.GetComponent<UnityEngine.AI.NavMeshAgent> ()) {
		}
		if (transform.GetComponent<DriveVehicle> ()) {
			_Drivevechileref = transform.GetComponent<DriveVehicle> ();
		}
		if (transform.GetComponentInChildren<Animator> ()) {
			_Thisanim = transform.GetComponentInChildren<Animator> ();
		}
		if (transform.GetComponent<CameraBehaviour> ()) {
			_Cambehaviour =transform.GetComponent<CameraBehaviour>();
		}

		if (transform.GetComponent<Rigidbody> ()) {
			_Thisrigid= transform.GetComponent<Rigidbody>();
		}
		if (_Thisanim.GetComponent<PlayerAnimationListener>()) {
			_Playeranimlistnerref=_Thisanim.GetComponent<PlayerAnimationListener>();
		}
		if (_Thisanim.GetComponent<RagdollHelper>()) {
			_Ragdollhelperref=_Thisanim.GetComponent<RagdollHelper>();
		}
		if (_Thisanim.GetComponent<IKControl>()) {
			_Ikcontrolref=_Thisanim.GetComponent<IKControl>();
		}


		Initialhealth = Playerhealth;
		if (UIcontrol.Obj) {
			_UIcontrolobj = UIcontrol.Obj;
			_UIcontrolobj.Checkplayerhealthbar (Playerhealth);
		}
	}


	public void Decreasehalfhealthnow()
	{
		Playerhealth = Playerhealth - Initialhealth/2;
		Debug.Log ("Decrease health now");
		Checkhealth ();
	}

	public void Destroyplayerimmediatly()
	{
		Playerhealth=Playerhealth-Initialhealth;
		Debug.Log ("Decrease health now");
		Checkhealth ();

	}

	void Update()
	{
#if UNITY_EDITOR
		if (Input.GetKeyDown (KeyCode.Space)) {
			Damagevalue = 100;

			Checkhealth();
		}
#endif
	}
	public void Checkhealth()
	{
		if (Isdead) {
			return;
		}
		if (Playerhealth >= 0) {
			

			Playerhealth=Playerhealth-Damagevalue;

			if (_Hitparticleobj) {
				_Hitparticleobj.SetActive (true);
			}

		}
		if (Playerhealth <= 0) {
			Isdead = true;
			///////WHEN PLAYER IS DEAD.
		
		
			if(LevelFail.Instance){
				LevelFail.Instance.Islevelfail=true;
			}


			_playerbehaviourref.Die ();
			_Thisanim.enabled = false;
			_playerbehaviourref.enabled = false;
			_Controllerref.enabled = false;
			_Transformpathmakerref.enabled = false;
			_Hudbehaviourref.enabled = false;
			_Drivevechileref.enabled=false;
			_Thisanim.enabled=false;

			Debug.Log("Player dead");

			if(Leveltarget.obj)
			{
				_UIcontrolobj._Youdiedtext="You died too soon!";
				Leveltarget.obj._UIcontrolobj.Showlevelfail();
			}

		}
		if (_UIcontrolobj) {
			_UIcontrolobj.Checkplayerhealthbar (Playerhealth);
		}

	}

	void OnTriggerEnter(Collider col)
	{
		/////////////////CHECK FOR CASH POSITION AND EARN THAT CASH.
		if (col.transform.tag == "Cash") {
			col.transform.gameObject.SetActive (false);
			Debug.Log("Add cash now");
			if(Leveltarget.obj)
			{
				Leveltarget.Player_TotalCashcollected=Leveltarget.Player_TotalCashcollected+Leveltarget.Player_Assigncashnow;
				Leveltarget.obj.CancelInvoke("CheckLevelstatus");
				Leveltarget.obj.Invoke("CheckLevelstatus",2f);

				_UIcontrolobj.Showcollectedcash(Leveltarget.Player_Assigncashnow);



			}
		}



		if (col.transform.tag == "Collectobject") {
			col.transform.gameObject.SetActive (false);
			if (Leveltarget.obj) {
				Leveltarget.Player_TotalObjectsTransported++;
				Leveltarget.obj.CancelInvoke("CheckLevelstatus");
				Leveltarget.obj.Invoke("CheckLevelstatus",2f);
				
			}



		}
		if (col.transform.tag == "Reachpoint") {
			col.transform.gameObject.SetActive (false);
			if (Leveltarget.obj) {
				Leveltarget.Player_Totalreachpoints++;
				Leveltarget.obj.CancelInvoke("CheckLevelstatus");
				Leveltarget.obj.Invoke("CheckLevelstatus",2f);
				
			}
			
			

		}

	}








	public void Resetplayer()
	{
		_Thisanim.transform.localPosition=Vector3.zero;
		_playerbehaviourref.enabled = true;
		_Controllerref.enabled = true;
		_Transformpathmakerref.enabled = true;
	
		_Hudbehaviourref.enabled = true;
		_Drivevechileref.enabled=true;
		_Thisanim.enabled=true;


		_Hudbehaviourref.centerCross.enabled = false;
		_Hudbehaviourref.centerCross_Circle.enabled = false;
		_playerbehaviourref.aim = false;


		if (Isdeadinvehilce) {
			Isdeadinvehilce=false;
			GameControl.driving=false;
			_Cambehaviour.enabled=true;
			_Thisrigid.isKinematic=false;
			_Thisrigid.useGravity=true;
			///////Reparent this to vehilce and activate
			_Drivevechileref.gettingOnBike=_Drivevechileref.gettingOnCar=false;
			_Drivevechileref.playerCarStatus=PlayerCarStatus.Idle;
			AIContoller.manager.vehicleCamera.transform.parent=_Drivevechileref.playerCameraParent;
			AIContoller.manager.vehicleCamera.enabled=false;
			
			Physics.IgnoreLayerCollision(2,31,false);
			
			
			_Drivevechileref.m_Animator.SetBool("DriveCar", false);
			_Drivevechileref.m_Animator.SetBool("DriveBike", false);
			_Drivevechileref.Invoke("Delaytime", 0.15f);

		}


		if (Isdead) {
			_playerbehaviourref.Invoke("Resetplayeragain",2f);
			_playerbehaviourref.ToggleRagdoll();
			_playerbehaviourref._Aimhelper.SetActive(true);
			foreach(Transform helper in _playerbehaviourref._Aimhelper.transform)
			{
				if(helper.GetComponent<Collider>())
				{
					helper.GetComponent<Collider>().enabled=false;
				}
			}
			
		}
		////HERE RIGIDBODY OF PLAYER IS ALREADY ASSIGNED WHILE GETTING IN DRIVEVEHICLE.CS SO I DIDNT SHOWN HERE.
		if (_Drivevechileref.gettingOnCar || _Drivevechileref.gettingOnBike) {
			if(transform.root.GetComponent<Rigidbody>()){
				transform.root.GetComponent<Rigidbody>().isKinematic=false;
			}
			}
		
		Playerhealth = Initialhealth;
		Isdead=false;

		CancelInvoke ("Enableanimatorbehaviours");
		Invoke ("Enableanimatorbehaviours",5f);

		CancelInvoke ("CheckforPlayeranimpos");
		Invoke ("CheckforPlayeranimpos",2f);
	}
	void CheckforPlayeranimpos()
	{
		if (_Thisanim.transform.localPosition != Vector3.zero) {
			_Thisanim.transform.localPosition=Vector3.zero;
		}
	}



	//////				////////////REENABLE ANIMATOR BEHAVIOURS AFTER 5 SECONDS.
	/////PLAYER IS IN GETUP ANIM AT THIS TIME.
	void Enableanimatorbehaviours()
	{
		_Ragdollhelperref.enabled = true;
		_Ikcontrolref.enabled = true;
		_Playeranimlistnerref.enabled = true;
		Playerhealth = Initialhealth;
		if (UIcontrol.Obj) {
			UIcontrol.Obj._Pausebtn.SetActive(true);
			UIcontrol.Obj._Playerhealthobj.transform.parent.gameObject.SetActive(true);
			UIcontrol.Obj._Playerhealthobj.fillAmount=1;

		}
		if(LevelFail.Instance){
			LevelFail.Instance.Islevelfail=false;
		}

	}

}
