using UnityEngine;

public class Checkvehicledestination : MonoBehaviour {

	[HideInInspector]
	public bool Isdestroyed;
	public bool _Robthiscar;
	public bool Destroythis;
	public string _Robtriggername;
	public GameObject _Destpoint;
	public GameObject _Smokeobj;
	public GameObject _Fireobj;

	public VehicleControl _vechiclecontrolref;
	public AIVehicle _AIvehicleref;
	public CarComponents _Carcomponentsref;
	public BikeControl _Bikecontrolref;
	public BikeComponents _Bikecomponentsref;
	public GameObject _blastpos;


	public int Vehiclehealth=100;
	public int Reducehealth=10;
	int Initialhealth;
	public int Applyforce=1000;
	public UIcontrol _UIcontrolobj;

	public AudioClip _Blastsound;
	public AudioSource[]_Allsources;
	public AudioSource _Thisaudio;

	void Start()
	{


		
		Initialhealth = Vehiclehealth;
		if (_Fireobj) {
			_Fireobj.SetActive (false);
		}
		if (_Smokeobj) {
			_Smokeobj.SetActive (false);
		}
		if (_Destpoint) {
			if(_Robthiscar){
			_Robtriggername=_Destpoint.name;
			}
		}


		if (transform.GetComponent<VehicleControl> ()) {
			_vechiclecontrolref=transform.GetComponent<VehicleControl>();
		}
		if (transform.GetComponent<AIVehicle> ()) {
			_AIvehicleref=transform.GetComponent<AIVehicle>();
		}
		if (transform.GetComponent<CarComponents> ()) {
			_Carcomponentsref=transform.GetComponent<CarComponents>();
		}
		if (transform.GetComponent<BikeControl> ()) {
			_Bikecontrolref=transform.GetComponent<BikeControl>();
		}

		if (transform.GetComponent<BikeComponents> ()) {
			_Bikecomponentsref=transform.GetComponent<BikeComponents>();
		}

		if (UIcontrol.Obj) {
			_UIcontrolobj=UIcontrol.Obj;
		}

		_Allsources=transform.GetComponentsInChildren<AudioSource>();
		if (transform.GetComponent<AudioSource> () == null) {
			gameObject.AddComponent<AudioSource>();
			_Thisaudio= gameObject.GetComponent<AudioSource> ();
			_Thisaudio.playOnAwake = false;
			_Thisaudio.dopplerLevel = 0.0f;
			_Thisaudio.spatialBlend = 1.0f;
			_Thisaudio.minDistance = 15.0f;
			_Thisaudio.maxDistance = 20.0f;
			_Thisaudio.clip=_Blastsound;
		}








		
	}








	public void Destroyimmediatlynow()
	{
		Reducehealth = Initialhealth;

		Checkhealth ();
		
	}



	
	public void Checkhealth()
	{
		if (Isdestroyed) {
			return;
		}
		Debug.Log ("Exist in shooting");
		if (Vehiclehealth >= 0) {
			
			
			Vehiclehealth=Vehiclehealth-Reducehealth;


			if(Vehiclehealth<=(Initialhealth/4)){

				if(_Fireobj)
				{
					_Fireobj.SetActive(true);
				}

			}
			if(Vehiclehealth<=(Initialhealth/2)){

				if(_Smokeobj)
				{
					_Smokeobj.SetActive(true);
				}
			}

			

		}
		if (Vehiclehealth <= 0) {



			if (GetComponent<Rigidbody> ()) {
				
				GetComponent<Rigidbody>().drag=0;
				GetComponent<Rigidbody>().angularDrag=0f;
				GetComponent<Rigidbody> ().AddExplosionForce (GetComponent<Rigidbody> ().mass * Applyforce, transform.position, 10f, 5f);
			}

			Isdestroyed=true;
			Debug.Log("Destroyed car");
			CancelInvoke("Disableparticles");
			Invoke("Disableparticles",10f);
			Invoke ("Checkvehicledestroy",1.5f);

			if(_vechiclecontrolref){
				_vechiclecontrolref.Destroywheels();


				Destroy(_vechiclecontrolref);

			}
			if(_Carcomponentsref){
				Destroy(_Carcomponentsref);
			}
			if(_Bikecontrolref){
				_Bikecontrolref.Destroywheels();

				Destroy(_Bikecontrolref);
			}
			if(_Bikecomponentsref){
				if(_AIvehicleref.vehicleStatus==VehicleStatus.AI){
				if(_Bikecomponentsref.driver.GetComponent<Enableragdoll>())
				{
					_Bikecomponentsref.driver.GetComponent<Enableragdoll>().Ragdollstateis(false);
					_Bikecomponentsref.driver.gameObject.AddComponent<BoxCollider>();
				}
					_Bikecomponentsref.driver.parent=null;
				}
				Destroy(_Bikecomponentsref);
			}
			if(_AIvehicleref){
				Destroy(_AIvehicleref);
			}
			if(_Robthiscar)
			{
				Debug.Log("Mission failed...");
			}

			if(Destroythis)
			{
				Debug.Log("Car has been destroyed...");
				Invoke ("Checkspecificdestroyed",2f);
			}


			if (_Thisaudio) {
				for(int i=0;i<_Allsources.Length;i++)
				{
					_Allsources[i].mute=true;
				}
				_Thisaudio.Play();
			}

		}

	

	}

	void Checkspecificdestroyed()
	{
		if (Leveltarget.obj) {
			Leveltarget.Player_TotalSpecificVehilcesdestroyed++;
			Leveltarget.obj.CheckLevelstatus ();
		}
	}

	void Checkvehicledestroy()
	{
		if (Leveltarget.obj) {
			Leveltarget.Player_TotalVechilcedestroyed++;
			Leveltarget.obj.CheckLevelstatus ();
		}
	}




	void Update()
	{
#if UNITY_EDITOR
		if (Input.GetKeyDown(KeyCode.B)) {
			if(_AIvehicleref.vehicleStatus==VehicleStatus.Player)
			{
				_AIvehicleref.vehicleStatus=VehicleStatus.EmptyOff;

				Checkplayerhealth.obj.transform.parent=null;
				Checkplayerhealth.obj._Drivevechileref.playerCarStatus=PlayerCarStatus.Idle;


				Physics.IgnoreLayerCollision(2,31,true);
				Checkplayerhealth.obj.Isdeadinvehilce=true;
				Checkhealth();
				

			}
		
		}
#endif
	}














	void OnTriggerEnter(Collider col)
	{
		if (Isdestroyed) {
			return;
		}

		if (!_Robthiscar) {
			return;
		}
		if (col.transform.name == _Robtriggername) {
			col.transform.GetComponent<Collider>().enabled=false;
			Debug.Log("Car has been robbed");
			if(Leveltarget.obj)
			{
				Leveltarget.Player_TotalVechilcesTransported++;
				Leveltarget.obj.CancelInvoke("CheckLevelstatus");
				Leveltarget.obj.Invoke("CheckLevelstatus",2f);
				
			}
			
			
			
		}
	}




	void OnCollisionEnter(Collision col)
	{
		if (Isdestroyed) {
			return;
		}
		if(_AIvehicleref.vehicleStatus==VehicleStatus.Player)
		{
			Debug.Log("Player bike");
			if(col.transform.tag == "Walls" || col.transform.tag=="TrafficLight" || col.transform.tag=="Obstacle" || col.transform.tag=="TowerLight")
			{
				Checkhealth();
				if(_UIcontrolobj)
				{
				_UIcontrolobj.Checkplayervehiclehealthbar(Vehiclehealth);
				}

			}

			if(col.transform.tag=="TowerLight")
			{
				if(!col.transform.GetComponent<Rigidbody>()){

					col.transform.gameObject.AddComponent<Rigidbody>();
				}
				
			}

			if(col.transform.name.Contains("Trash"))
			{
				if(!col.transform.GetComponent<Rigidbody>()){
					col.transform.gameObject.AddComponent<Rigidbody>();
					
				}

			}


			if(col.gameObject.layer==25 )
			{
				col.transform.root.SendMessageUpwards("DestroyedbyVechile",SendMessageOptions.RequireReceiver);

				col.transform.root.SendMessageUpwards("Destroyimmediatlynow",SendMessageOptions.RequireReceiver);
				
			}
			if(col.gameObject.layer==24)
			{
				col.transform.root.SendMessageUpwards("DestroyedbyVehicle",SendMessageOptions.RequireReceiver);
				col.transform.root.SendMessageUpwards("Destroyimmediatly",SendMessageOptions.RequireReceiver);
			}

			if(col.gameObject.layer==27){
				if(col.transform.GetComponent<Machine>()){
					col.transform.GetComponent<Machine>().SendMessageUpwards("Destroyimmediatly",SendMessageOptions.RequireReceiver);
				}

			}
		}
		
	}

	void Disableparticles()
	{
		if (_Smokeobj) {
			_Smokeobj.gameObject.SetActive(false);
		}
		if (_Fireobj) {
			_Fireobj.gameObject.SetActive(false);
		}
		gameObject.SetActive(false);
	}
}
