using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Drives one pooled AI car along waypoints, either by moving the transform or with wheel
/// colliders, and slows for whatever its raycasts find ahead.
/// </summary>
public class NovoAI_SegueWaypoint : MonoBehaviour {

	[Header ("Generic variables")]
	private bool aiUsesPhysics;
	private bool isBreaking;
	private float distanceFromCarAhead = 3f;

	private bool hasTrafficLightAhead;

	public bool hasCrashed;
	public bool crashAlreadyConfigured;

	private bool animarLuzesAIs;

	public bool checaNovosParametrosWaypointAgora;

	private float temporizadorSetas;

	[Header ("PHYSICS AI")]
	public Vector3	PHYcenterOfMass;
	public float	PHYmaxSteer = 50f;
	public float	PHYmaxTorque = 100f;
	public float	PHYtopSpeed = 150f;
	public float	PHYdecelerationSpeed = 10f;
	public float	PHYcurrentSpeed;

	private int PHYflag;
	public WheelCollider PHYwheelFL;
	public WheelCollider PHYwheelFR;
	public WheelCollider PHYwheelRL;
	public WheelCollider PHYwheelRR;

	private float	distanciaAnterior;
	private float	distanciaNova;

	[Header ("NON-PHYSICS AI")]
	public float accel = 0.5f;
	public float inertia = 0.9f;
	private float currentSpeed;
	public float speedLimit = 10f;
	public float minSpeed = 1f;

	private float stopTime = 1f;
	public float rotationDamping = 6f;
	private float topSpeed = 120f;

	public Transform waypoint;
	private WaiPointCYVEVIA scriptDoWaypoint;
	private bool aplicaAltPoint;

	private float distanciaDoWaypointAtual;
	private bool jahCalculouNextWaypoint;

	private bool temAlguemNaFrente;

	public Transform[] Wheels;
	private float pitch;
	public Transform posicaoDosRaycast;

	[Header ("LUZES DO CARRO")]
	public bool ativaLuzFreio;
	public bool ativaLuzSetaD;
	public bool ativaLuzSetaE;
	public bool ativaLuzSetaD_blink;
	public bool ativaLuzSetaE_blink;
	public GameObject objLuzFreio;
	public GameObject objLuzFarol;
	public GameObject objLuzSetaD;
	public GameObject objLuzSetaE;
	private AudioSource componenteAudio;
	public AudioClip somParado;
	public AudioClip somAndando;

	private bool usarSom = true;

	private Rigidbody corpoRigido;

	//Stuff for raycasting
	RaycastHit hit;

	RaycastHit hitL;
	RaycastHit hitR;

	//How far away the hit was from our arbitrary position, which is the position of the raycast
	private float distanciaDoCarroDaFrente;
	private float distanciaDoCarroEsquerda;
	private float distanciaDoCarroDireita;

	private Vector3 thePositionC;
	private Vector3 thePositionL;
	private Vector3 thePositionR;
	private Vector3 forwardRay;

	public bool mustStop;
	public bool mustSlowDown;

	private bool jaPediuPraMatar;
	private bool killedBecauseItWasOverlapping;
	private Quaternion rotation;

	//Default values to shift back to, defaults for neutral AI
	private float minSpeedDefault;
	private float accelDefault;
	private float inertiaDefault;
	private float speedLimitDefault;

	private NovoAI_SegueWaypoint scriptCarroDaFrente;

	void HandleAICarCollision(Collider other){

		try{
			// The other car is the one marked as crashed; with no script on it, the null exception
			// is swallowed.
			NovoAI_SegueWaypoint ourScript = other.GetComponent<NovoAI_SegueWaypoint>();
			ourScript.hasCrashed = true;
			ourScript.MakeTheCollision();
		} catch{

		}
	}

	//Checsk which AI has an accident (the one getting hit in the back)
	void OnTriggerEnter(Collider other){
		if(hasCrashed && other.CompareTag("AIBus")){
			HandleAICarCollision (other);
		}
	}

	void OnCollisionEnter(Collision other){
		if (hasCrashed && other.collider.CompareTag ("AIBus")) {
			HandleAICarCollision (other.collider);
		}
	}

	void OnTriggerStay(Collider other){

		if (other.CompareTag ("AIBus")) {
			if (crashAlreadyConfigured) {
				HandleAICarCollision (other);
			} else{
				// A car that starts inside another car without a crash set up is removed instead
				// of being left stuck inside it.
				killedBecauseItWasOverlapping = true;
				PedePraMatar ();
			}

		}
	}

	public void MakeTheCollision(){

		if (!crashAlreadyConfigured) {
			hasCrashed = true;
			crashAlreadyConfigured = true;
			UpdateCollidersAndWheelColliders (true);
		}
	}
		
	void Awake(){

		// Driver traits are randomized once per object in Awake, so a pooled car keeps them each
		// time it is reused.
		UpdateDriverBehavior ();

		usarSom = PlayerPrefs.GetInt ("somCarros", 1) == 1;

		try{
			componenteAudio = GetComponent<AudioSource> ();

			if (!usarSom) {
				Destroy (componenteAudio);
			}
			  
		} catch{

		}

		try{ corpoRigido = GetComponent<Rigidbody> ();
			// A lower center of mass keeps the physics car from tipping in turns.
			corpoRigido.centerOfMass = new Vector3 (0, -1, 0);

		} catch {}
	}

	/// <summary>
	/// Cars are reused, so all crash, stop and waypoint state has to be reset each time one is
	/// enabled again.
	/// </summary>
	void OnEnable(){

		//Crash variables
		hasCrashed = false;
		crashAlreadyConfigured = false;

		killedBecauseItWasOverlapping = false;

		mustSlowDown = false;
		mustStop = false;

		jaPediuPraMatar = false;

		scriptDoWaypoint = null;

		jahCalculouNextWaypoint = false;

		aiUsesPhysics = MEPAI_Traffic_System_Controller.useRealisticMovement;
		UpdateCollidersAndWheelColliders (aiUsesPhysics);
	}

	/// <summary>
	/// Asks the controller to take this car back, once until it leaves the pool again.
	/// </summary>
	void PedePraMatar(){
		if (jaPediuPraMatar)
			return;
		jaPediuPraMatar = true;
		MEPAI_Traffic_System_Controller.RemoveCar (this.gameObject);
	}

	void OnDisable(){
		UpdateCollidersAndWheelColliders (false);

		// Parks the pooled object at the origin so it cannot trigger colliders while disabled.
		transform.rotation = Quaternion.identity;
		transform.position = Vector3.zero;
		transform.localPosition = Vector3.zero;

		if (usarSom) {
			componenteAudio.Stop ();
			componenteAudio.enabled = false;
		}
	}

	void UpdateCollidersAndWheelColliders(bool willUsePhysics){
	}

	void UpdateDriverBehavior(){
		try{ 
			float accelAntes = accel;

			// A car that draws more acceleration than its base also gets less inertia and a higher
			// limit and gap, so faster drivers brake harder and keep more distance.
			accel = UnityEngine.Random.Range (accel*0.9f, accel*1.05f);

			if (accel > accelAntes) {
				// Inertia is divided by speedBoost, so a higher boost makes Slow() shed speed
				// faster.
				inertia = UnityEngine.Random.Range (inertia * 0.85f, inertia * 0.95f) / MEPAI_Traffic_System_Controller.speedBoost;
				speedLimit = UnityEngine.Random.Range (speedLimit * 1f, speedLimit * 1.3f) * MEPAI_Traffic_System_Controller.speedBoost;
				distanceFromCarAhead = UnityEngine.Random.Range (distanceFromCarAhead * 0.9f, distanceFromCarAhead * 1.3f) * MEPAI_Traffic_System_Controller.speedBoost;
			} else {
				inertia = UnityEngine.Random.Range (inertia * 0.9f, inertia * 1f) / MEPAI_Traffic_System_Controller.speedBoost;
				speedLimit = UnityEngine.Random.Range (speedLimit * 0.9f, speedLimit * 1.05f) * MEPAI_Traffic_System_Controller.speedBoost;
				distanceFromCarAhead = UnityEngine.Random.Range (distanceFromCarAhead * 0.9f, distanceFromCarAhead * 1.1f) * MEPAI_Traffic_System_Controller.speedBoost;
			} 
		} catch{}

		// The defaults are saved after randomizing so ResetaSpeed returns to this car's own traits
		// after following another car.
		minSpeedDefault = minSpeed;
		accelDefault = accel;
		inertiaDefault = inertia;
		speedLimitDefault = speedLimit;
	}

	void Update(){

		if (waypoint) {
			AssumeNovoWaypoint ();

			if (checaNovosParametrosWaypointAgora) {
				// Indicators are read only once per waypoint change, when the new waypoint becomes
				// the target.
				WaiPointCYVEVIA meuWp = waypoint.GetComponent<WaiPointCYVEVIA> ();
				ativaLuzSetaD = meuWp.rightBlinker;
				ativaLuzSetaE = meuWp.leftBlinker;
				checaNovosParametrosWaypointAgora = false;
			}

			float distanciaDoPlayer = Vector3.Distance (transform.position, MEPAI_Traffic_System_Controller.transformCamera.position);

			if (distanciaDoPlayer <= 100f)
				animarLuzesAIs = true;
			else
				animarLuzesAIs = false;

			//Rotates our wheels depending on our RPM
			if (distanciaDoPlayer <= MEPAI_Traffic_System_Controller.distanciaMaximaPraAnimarAI) {
				try {
					if (aiUsesPhysics) {
						// Converts rpm to degrees per frame: 60 rpm is 360 degrees per second.
						Wheels [0].Rotate (PHYwheelFL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
						Wheels [1].Rotate (PHYwheelFR.rpm / 60 * 360 * Time.deltaTime, 0, 0);
						Wheels [2].Rotate (PHYwheelRL.rpm / 60 * 360 * Time.deltaTime, 0, 0);
						Wheels [3].Rotate (PHYwheelRR.rpm / 60 * 360 * Time.deltaTime, 0, 0);

						// Only the height follows the wheel collider, so the visible wheel moves
						// with the suspension.
						Wheels [0].position = new Vector3 (Wheels [0].position.x, PHYwheelFL.transform.position.y, Wheels [0].position.z);
						Wheels [1].position = new Vector3 (Wheels [1].position.x, PHYwheelFR.transform.position.y, Wheels [1].position.z);
						Wheels [2].position = new Vector3 (Wheels [2].position.x, PHYwheelRL.transform.position.y, Wheels [2].position.z);
						Wheels [3].position = new Vector3 (Wheels [3].position.x, PHYwheelRR.transform.position.y, Wheels [3].position.z);
					} else {
						if (Wheels.Length > 0) {
							foreach (Transform roda in Wheels) {
								roda.Rotate (currentSpeed * 100 * Time.deltaTime, 0, 0);
							}
						}
					}
				} catch {
				}
			} else {
				// Player esta muito longe, some
				if(distanciaDoPlayer > MEPAI_Traffic_System_Controller.maxDistanciaDoPlayerPraSpawn){
					// Cars beyond the animation distance and also past the spawn range are sent
					// back to the controller.
					PedePraMatar ();
				}
			}


			if(!hasCrashed){
				if (aiUsesPhysics) {
					PHYGetSteer ();
					PHYMove ();
					PHYSensors ();
				} else {
					if (mustStop)
						Slow ();
					else if (mustSlowDown)
						SlowDown ();
					else
						Accell ();
				}
			}

		} else {
			PedePraMatar ();
		}

		if (animarLuzesAIs) {
			try{
				objLuzFarol.SetActive (MEPCONTROL.EhNoite || MEPCONTROL.TahChovendo);
			} catch{

			}

			try{
				objLuzFreio.SetActive (ativaLuzFreio);
			} catch{

			}

			temporizadorSetas += Time.deltaTime;

			// One-second blink cycle: indicators off for the first half second, following their
			// flags for the second half.
			if (temporizadorSetas > .5f) {
				ativaLuzSetaD_blink = ativaLuzSetaD;
				ativaLuzSetaE_blink = ativaLuzSetaE;

				if (temporizadorSetas > 1f) {
					temporizadorSetas = 0f;
				}
			} else {
				ativaLuzSetaD_blink = false;
				ativaLuzSetaE_blink = false;
			}

			try{
				objLuzSetaD.SetActive (ativaLuzSetaD_blink);
			} catch{

			}

			try{
				objLuzSetaE.SetActive (ativaLuzSetaE_blink);
			} catch{

			}

			if (usarSom) {
				try{
					componenteAudio.enabled = true;

					if (MEPCONTROL.audioTrafegoAlto) {
						componenteAudio.volume = .8f;
					} else {
						componenteAudio.volume = .5f;
					}

					if (currentSpeed < minSpeed) {
						componenteAudio.clip = somParado;
					} else {
						componenteAudio.clip = somAndando;
					}

					if (!componenteAudio.isPlaying) {
						componenteAudio.Play ();
					}
				} catch {

				}
			}
		} else {
			try{
				objLuzFarol.SetActive (false);
			} catch{

			}

			try{
				objLuzFreio.SetActive (false);
			} catch{

			}

			try{
				objLuzSetaD.SetActive (false);
			} catch{

			}

			try{
				objLuzSetaE.SetActive (false);
			} catch{

			}
			if (usarSom) {
				componenteAudio.Stop ();
				componenteAudio.enabled = false;
			}
		}
	}

	// Update chamado sempre, independente da camera
	void FixedUpdate(){

		//We create a vector with the position of the raycast point
		thePositionC = posicaoDosRaycast.transform.TransformPoint (0, 0, 0);
		// The ray direction is scaled by 30, but only the 30 distance argument limits how far the
		// raycast reaches.
		forwardRay = posicaoDosRaycast.transform.TransformDirection(Vector3.forward) * 30;
		// Set when either side ray finds a car close by; the checks after it keep the stop.
		bool carroDoLado = false;

		if (MEPAI_Traffic_System_Controller.MEPAI_MelhorDetecaoDoPlayer) {
			thePositionL = posicaoDosRaycast.transform.TransformPoint (-1.3f, 0, 0);
			thePositionR = posicaoDosRaycast.transform.TransformPoint (1.3f, 0, 0);

			// Checa se existe um carro vindo pelo lado, x = 1.3, aproximando-se do centro do
			// meio da pista.
			if (Physics.Raycast (thePositionL, forwardRay, out hitL, 30)) {
				if (hitL.collider.gameObject.CompareTag ("Player") || hitL.collider.gameObject.CompareTag ("AIBus")) {
					distanciaDoCarroEsquerda = hitL.distance;
					// A car or player within 7 units to the side forces a full stop.
					if (distanciaDoCarroEsquerda < 7) {
						mustStop = true;
						mustSlowDown = false;
						carroDoLado = true;

						if (aiUsesPhysics)
							PHYSensors ();
						else
							Slow ();
					}
				} else {
					distanciaDoCarroEsquerda = 100f;
				}
			} else {
				// A side ray that hits nothing clears the stop flags, and the front check below
				// can set them again.
				mustStop = false;
				mustSlowDown = false;
			}

			// Checa se existe um carro vindo pelo lado, x = 1.3, aproximando-se do centro do
			// meio da pista.
			if (Physics.Raycast (thePositionR, forwardRay, out hitR, 30)) {
				if (hitR.collider.gameObject.CompareTag ("Player") || hitR.collider.gameObject.CompareTag ("AIBus")) {
					distanciaDoCarroDireita = hitR.distance;
					if (distanciaDoCarroDireita < 7) {
						mustStop = true;
						mustSlowDown = false;
						carroDoLado = true;

						if (aiUsesPhysics)
							PHYSensors ();
						else
							Slow ();
					}
				} else {
					distanciaDoCarroDireita = 100f;
				}
			} else {
				mustStop = carroDoLado;
				mustSlowDown = false;
			}

		} else {
			mustStop = false;
			mustSlowDown = false;
		}

		// Checa frente
		if (Physics.Raycast (thePositionC, forwardRay, out hit, 30)) {
			if (hit.collider.gameObject.CompareTag ("AIBus")) {
				distanciaDoCarroDaFrente = hit.distance;
				hasTrafficLightAhead = false;

				// A moving car copies the speed traits of the AI car ahead so both travel at the
				// same pace.
				if (currentSpeed > minSpeed) {
					try{
						scriptCarroDaFrente = hit.collider.gameObject.GetComponent<NovoAI_SegueWaypoint> ();
						if (scriptCarroDaFrente) {
							minSpeed = scriptCarroDaFrente.minSpeed;
							accel = scriptCarroDaFrente.accel;
							inertia = scriptCarroDaFrente.inertia;
							speedLimit = scriptCarroDaFrente.speedLimit;
						} 
					} catch {

						ResetaSpeed ();
					}
				} 
			}else if (hit.collider.gameObject.CompareTag ("Player")) {
				distanciaDoCarroDaFrente = hit.distance;
				hasTrafficLightAhead = false;
			} else if (hit.collider.gameObject.CompareTag ("CYVEVIAForceAIStop")) {
				distanciaDoCarroDaFrente = hit.distance;
				hasTrafficLightAhead = true;
			} else {
				distanciaDoCarroDaFrente = 100f;
				hasTrafficLightAhead = false;
			}

			// With distanceFromCarAhead 3, stop under 3 units, slow under 7.5, brake lights under
			// 10. A car close at the side keeps the stop.
			mustStop = carroDoLado || distanciaDoCarroDaFrente < distanceFromCarAhead;
			ativaLuzFreio = distanciaDoCarroDaFrente < 10;

			// At a stop marker the car only stops at the gap, never slows early, so it rolls right
			// up to the marker.
			if (hasTrafficLightAhead)
				mustSlowDown = false;
			else
				mustSlowDown = distanciaDoCarroDaFrente < distanceFromCarAhead * 2.5f;

		} else {

			// With nothing ahead the car goes back to its own traits.
			scriptCarroDaFrente = null;
			ResetaSpeed ();

		}
	}		

	void ResetaSpeed(){
		minSpeed = minSpeedDefault;
		accel = accelDefault;
		inertia = inertiaDefault;
		speedLimit = speedLimitDefault;		
	}

	void AssumeNovoWaypoint(){

		try {
			distanciaDoWaypointAtual = Vector3.Distance (transform.position, waypoint.position);

			//If we are close to the waypoint, retrieve its script, apply variables
			if (distanciaDoWaypointAtual < 2f) {
				transform.LookAt (waypoint.position);
				// Desbuga o fato do nextWaypoint estar sendo calculado toda hora, mesmo depois de trocar
				// de waypoint (antes do carro girar, já estava frenquentando o if)
				if (!jahCalculouNextWaypoint) {
					// Garante uma unica aplicacao de nextwaypoint por waypoint, pois se não o carro
					// tentaria alterar o waypoint enquanto o outro ainda nao tivesse finalizado o giro
					jahCalculouNextWaypoint = true;

					scriptDoWaypoint = waypoint.GetComponent<WaiPointCYVEVIA> ();

					if (scriptDoWaypoint.nextWayPoint) {
						
						// Verifica se tem caminho alternativo
						aplicaAltPoint = false;

						if (scriptDoWaypoint.altWayPoint) {
							// Range(0,15) above 10 gives about a one-in-three chance of taking the
							// alternative route.
							aplicaAltPoint = 10.0f < UnityEngine.Random.Range (0f, 15f);
						}
						// Se tem caminho alternativo, tem chances de cair numa variante
						if (aplicaAltPoint) {
							waypoint = scriptDoWaypoint.altWayPoint;
						} else {
							waypoint = scriptDoWaypoint.nextWayPoint;
						}

						checaNovosParametrosWaypointAgora = true;
					} else {
						// Carro bateu num waypoint que nao tem proximo waypoint. REMOVIDO
						PedePraMatar ();
					}
				}

			} else {
				jahCalculouNextWaypoint = false;

				rotation = Quaternion.LookRotation (waypoint.position - transform.position);
				transform.rotation = Quaternion.Slerp (transform.rotation, rotation, Time.deltaTime * rotationDamping);
			}
		} catch {
		}
	}

	void PHYGetSteer(){
		float newSteer = 0;

		try {
			Vector3 nextWaypointPosition = new Vector3 (waypoint.position.x, transform.position.y, waypoint.position.z);

			Vector3 relativeVector = transform.InverseTransformPoint (nextWaypointPosition);

			// x over magnitude runs from -1 to 1, scaled to the wheels' maximum steer angle.
			newSteer = relativeVector.x / relativeVector.magnitude * PHYmaxSteer;
		} catch {

		}

		PHYwheelFL.steerAngle = newSteer;
		PHYwheelFR.steerAngle = newSteer;
	}

	void PHYMove(){
		try {
			// Rear-left wheel rpm times its radius gives a rough speed, rounded before comparing
			// with PHYtopSpeed.
			PHYcurrentSpeed = 6 * PHYwheelRL.radius * PHYwheelRL.rpm * 60 / 1000;
			PHYcurrentSpeed = Mathf.Round (PHYcurrentSpeed);

			if (PHYcurrentSpeed <= PHYtopSpeed) {
				PHYwheelRL.motorTorque = PHYmaxTorque;
				PHYwheelRR.motorTorque = PHYmaxTorque;
				PHYwheelRL.brakeTorque = 0;
				PHYwheelRR.brakeTorque = 0;
			} else {
				PHYwheelRL.motorTorque = 0;
				PHYwheelRR.motorTorque = 0;
				PHYwheelRL.brakeTorque = PHYdecelerationSpeed;
				PHYwheelRR.brakeTorque = PHYdecelerationSpeed;
			}
		} catch {

		}
	}

	void PHYSensors(){
		try {
			if (mustStop) {
				PHYwheelRL.motorTorque = 0;
				PHYwheelRR.motorTorque = 0;
				PHYwheelRL.brakeTorque = PHYdecelerationSpeed;
				PHYwheelRR.brakeTorque = PHYdecelerationSpeed;
			}	
		} catch {

		}
	}

	void Accell(){

		// Acceleration adds accel squared each frame; with accel 0.5 that is 0.25 a frame, capped
		// at speedLimit.
		currentSpeed = (currentSpeed + accel * accel);
		if (currentSpeed >= speedLimit) {
			currentSpeed = speedLimit;
		}

		MakeMovement ();
	}

	void Slow(){
		// Inertia is applied twice, so 0.9 leaves 81 percent of the speed each frame.
		currentSpeed = (currentSpeed) * inertia;
		currentSpeed = (currentSpeed) * inertia;

		//Move our position a step closer to the target.
		MakeMovement ();

		// Snapping to zero comes after the move, so the last slow step still moves the car.
		if (currentSpeed <= minSpeed) {
			currentSpeed = 0;
		}
	}

	void SlowDown(){
		// Adding accel squared and then multiplying by 0.98 settles where the two cancel; with
		// accel 0.5 that is 12.25, so the speed is held between minSpeed and speedLimit.
		currentSpeed = (currentSpeed + accel * accel) * 0.98f;

		if (currentSpeed < minSpeed)
			currentSpeed = minSpeed;
		if (currentSpeed > speedLimit)
			currentSpeed = speedLimit;

		MakeMovement ();
	}

	void MakeRotation(){
	}

	/// <summary>
	/// Same waypoint choice as in AssumeNovoWaypoint, for a car that reached the point exactly, and
	/// it also snaps the car to face the new target.
	/// </summary>
	void PegaProximoWaypointAgoraPorra(){

		try{ 
			jahCalculouNextWaypoint = true;

			scriptDoWaypoint = waypoint.GetComponent<WaiPointCYVEVIA> ();

			if (scriptDoWaypoint.nextWayPoint) {

				// Verifica se tem caminho alternativo
				aplicaAltPoint = false;

				if (scriptDoWaypoint.altWayPoint) {
					aplicaAltPoint = 10.0f < UnityEngine.Random.Range (0f, 15f);
				}

				// Se tem caminho alternativo, tem chances de cair numa variante
				if (aplicaAltPoint) {
					waypoint = scriptDoWaypoint.altWayPoint;
				} else {
					waypoint = scriptDoWaypoint.nextWayPoint;
				}

				checaNovosParametrosWaypointAgora = true;
				transform.LookAt (waypoint.position);

			} else {
				// Carro bateu num waypoint que nao tem proximo waypoint. REMOVIDO
				PedePraMatar ();
			}
		}catch {

		}
	}

	void MakeMovement(){

		//If we are really close to target
		float distanciaDoWaypointAtual = Vector3.Distance (transform.position, waypoint.position);
		// MoveTowards can land exactly on the waypoint; without this switch the car would stay
		// there.
		if (distanciaDoWaypointAtual <= 0.05f) {
			PegaProximoWaypointAgoraPorra ();
		} else {
			//The step size is equal to speed times frame time.
			float step2 = Time.deltaTime * currentSpeed;

			//Move our position a step closer to the target.
			transform.position = Vector3.MoveTowards(transform.position, waypoint.position, step2); }
	}
}
