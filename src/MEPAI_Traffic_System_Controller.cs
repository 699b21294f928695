using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shared traffic state. Every field and pool is static, so all instances and scenes share one set
/// of counts and lists.
/// </summary>
public class MEPAI_Traffic_System_Controller : MonoBehaviour
{

//VARIAVEIS IMPORTANTES
	public static float speedBoost = 1.2f; //Diferenminha de velocidade padrao pra cima ou pra baixo
	public static Transform transformCamera; //Camera transform
	public static bool useRealisticMovement=false;
	public static bool collisionsActivated=false;

//VARIAVEIS IMPORTANTES PRA ALTERAR DINAMICAMENTE
	public static int maxCars = 10; //Numero de carros no jogo nivel dificuldade normal

	public static int maxPeds = 10; //numero de Peds no jogo nivel dificuldade normal
	
	public static int maxBuses = 10; //numero de Buses no jogo nivel dificuldade normal
	
	public static bool MEPAI_MelhorDetecaoDoPlayer=true;

	
	public static float intervaloPraSpawnFator=1; //Responsavel pelos carros aparecerem mais ou menos frequentemente 
	
	public static int currentCars; //nº de carros contabilizados atualmente na cena

	public static int currentPeds; //nº de Passageiros contabilizados atualmente na cena

	public static int currentBuses; //nº de Onibus contabilizados atualmente na cena

	public static float minDistanciaDoPlayerPraSpawn = 250; //Distancia minima do player pra spawnar

	public static float maxDistanciaDoPlayerPraSpawn = 400; //max distance pra spawnar

	public static float minDistanciaDoPlayerPraSpawnPED = 150; //Distancia minima do player pra spawnar PED

	public static float maxDistanciaDoPlayerPraSpawnPED = 350; //Max distance pra spawnar peds

	public static string playerMaxPeds = "maxPeds"; //Salvar/Carregar numero maximo de Peds pro usuario na proxima sessão do jogo
	
	public static string playerMaxCars = "maxCars"; //Salvar/Carregar numero maximo de Carros pro usuario na proxima sessão do jogo

	public static string playerMaxBuses = "maxBuses"; //Salvar/Carregar numero maximo de Onibus pro usuario na proxima sessão do jogo

	public static float distanciaMaximaPraAnimarAI = 30; //distancia maxima q os pedestres animam

	public static string strDecideSeVaiDescer = "DecideSeVaiDescer";
	public static string strTrocaDeLadoPraDescer = "TrocaDeLadoPraDescer";
	public static string strInvokeDesativaAnimator = "DesativaAnimator";
	public static string strMataPedestre = "MataPedestre";

//TAGS
   public const string strTagPlayer = "Player"; //player tag, ignorado pelo traffic system
   public const string strTagAIBus = "AIBus"; //tag pra onibus, determina alguns eventos
   public const string strTagForceAIStop = "CYVEVIAForceAIStop"; //forca AI parar no determinado ponto
   public const string strTagPeds = "CYVEVIAPeds"; //passageiros
   public const string strTagPassageiroEntrando = "PassageiroEntrando"; //track the ped
   public const string strTagPassageiroSaindo = "PassageiroSaindo"; //track the ped
   public const string strTagPassageiroAndando = "PedNaFrente"; //decide se o ped anda na frente indicando o inicio do desembarque, mesmo que ele nao va descer
   public const string strTagFinalDaLinha = "MandaTdDescer"; //quando onibus chega no final da linha
   public const string strTagPonto = "CYVEVIABusStop"; // tag ponto de onibus, usado pra identificar o ponto, mostrar os objetos, fazer embarque/desembarque pedestres, etc.
   public const string strTagPathsSaidaBus = "PathsSaidaBus"; //detecta onde vão aparecer os Pedestres que Desceram do bus na calçada
   public const string strPathsCalcadaCabouDeDescer = "PathsCalcadaCabouDeDescer"; //detecta quando a onda de desembarque terminou, fazendo os pedestres voltarem a sua rotina original


// CARROS
// ================================================================= TRANSITO ============================================================


//CONTROLE DAS P00ls
//=====================================

//People pool
public static   List<GameObject>poolPeople;

//Cars pool
public static   List<GameObject>poolCar;

//Bus pool
public static   List<GameObject>poolBuses;

#region "control"


	// Use this for initialization
	void Awake ()
	{
		// Awake runs before any Start, so Camera.main must already exist when this object wakes,
		// or this line throws.
		transformCamera = Camera.main.transform; //Basicamente eu não deixo o script ligar em Start() pq preciso da câmera instanciada.
	}

	// Use this for initialization
	void Start ()
	{
	
	
		// Values saved under these PlayerPrefs keys win. With nothing saved, the current static
		// value (10 by default) is kept.
		maxCars                   = PlayerPrefs.GetInt(playerMaxCars, maxCars); //Recupera a quantidade maxima de Carros que o jogador escolheu
		maxPeds                   = PlayerPrefs.GetInt(playerMaxPeds, maxPeds); //Recupera a quantidade maxima de Peds que o jogador escolheu
		maxBuses                  = PlayerPrefs.GetInt(playerMaxBuses, maxBuses); //Recupera a quantidade maxima de Onibus que o jogador escolheu

		//RESET
		currentCars=0;
		currentPeds=0;




		
		// With a max of 0 this Start builds no pool for that type, so that list keeps its previous
		// value, which may be null.
		if(maxCars>0)
		{
			CreateRandomCarPool(); //Inicializa a Pool de jogos, 10 carros padrao 
		}


		if(maxPeds>0)
		{
		CreateRandomPeoplePool(); //Inicializa a Pool de Peds, 10 passageiros padrao 
		}
		

		if(maxBuses>0)
		{
		CreateRandomBusesPool(); //Inicializa a Pool de jogos, 10 onibus padrao 
		}
		

	}
	


#endregion






#region "CONTROLE E MANIPULACAO DAS POOLS"
	
	
		/// <summary>
		/// Takes the first pooled car. If the pool is empty, nothing spawns and the call silently
		/// does nothing. Position, rotation and waypoint are set before SetActive, so the car's
		/// enable logic already sees its route.
		/// </summary>
		public static void CYVEVIASpawnCarroAgora(Vector3  posicao, Quaternion rotacao, Transform nextPath){
	
	
		//CARRO
		GameObject car=GetCarFromPool();
		if(car!=null){
		
		//Posiciona Carro
		car.transform.position=posicao;
		//Roda Carro
		car.transform.rotation=rotacao;
		//Informa Waypoint
		car.GetComponent<NovoAI_SegueWaypoint>().waypoint=nextPath;
		//Spawna Carro

		car.SetActive(true);

		}
	
	}


	/// <summary>
	/// The null check comes before taking from the pool, so a missing path never removes a ped that
	/// then goes unused.
	/// </summary>
	public static void CYVEVIASpawnPedAgora(Vector3 posicao, Quaternion rotacao, ref Transform nextPath ){

		if(nextPath==null){ return;} //evita erro

		GameObject _poolPedestre=GetPeopleFromPool();

		 if(_poolPedestre!=null){

		//PEDESTRE
		_poolPedestre.transform.position=posicao;
		_poolPedestre.transform.rotation=rotacao;
		// A missing PedsCYVEVIASegueWayPointSoPedestre is swallowed. The ped is still activated,
		// just without a waypoint.
		try{
		_poolPedestre.GetComponent<PedsCYVEVIASegueWayPointSoPedestre>().waypoint=nextPath; 
		}catch{}

		//Spawna
		_poolPedestre.SetActive(true);

		}
	
	}

	
	
	/// <summary>
	/// Same order as for cars: place, route and set the sign text, then activate. An empty bus pool
	/// means no spawn.
	/// </summary>
	public static void CYVEVIASpawnBusaoAgora(Vector3 posicao, Quaternion rotacao, Transform nextPath, string destinoLetreiro ){
	
	
	
	//CARRO
	GameObject busao=GetBusFromPool();
	if(busao!=null){
	
	//Posiciona Carro
	busao.transform.position=posicao;
	
	//Roda Carro
	busao.transform.rotation=rotacao;
	
	
	//Informa Waypoint
	busao.GetComponent<NovoAI_SegueWaypoint>().waypoint=nextPath;

	// Buses without MEPAI_Bus skip the sign text but still spawn.
	try{
	busao.GetComponent<MEPAI_Bus>().destinoLetreiro=destinoLetreiro; //Define letreiro do destino nele
	}catch{}

	//Spawna Carro
	busao.SetActive(true);

	}
	
	}




	//REMOVE CAR
	public static void RemoveCar(GameObject car){	
	// Buses are told apart by the MEPAI_Bus component, so a bus passed here goes back to the bus
	// pool, not the car pool.
	if(car.GetComponent<MEPAI_Bus>())
	{
	PutBusIntoPool(car);
	}else
	{
	PutCarIntoPool(car);
	}	
	}


	public static void RemovePed(GameObject ped){PutPeopleIntoPool(ped);}

	public static void RemoveBus(GameObject busao){PutBusIntoPool(busao);}
	
	//Limpa Tudo
	public static void MatarTodosCarros(){
	
	// Only objects sitting in the pools are destroyed. Vehicles and peds currently out in the
	// scene are not in these lists and survive the clear.
	ClearCarPool();
	ClearPeoplePool();
	ClearBusesPool();	
	
	
	// Rebuilds all three pools at the current max sizes, including types whose max is 0 (those get
	// an empty list).
	CreateRandomCarPool();
	CreateRandomPeoplePool();
	CreateRandomBusesPool();
	
	}







#endregion






#region "CRIAR CARROS E PASSAGEIROS ALEATORIOS"

	/// <summary>
	/// Random.Range with ints excludes the upper bound, so cases 0 to 15 each have a 1 in 16
	/// chance.
	/// </summary>
	public static GameObject ReturnRandomCar()
	{
	GameObject obj=null;
		switch (Random.Range(0, 16)) 
		{

		case 0:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Compact_1A"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 1:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Compact_2A"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 2:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Compact_2B"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 3:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Coupe_1A"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 4:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Coupe_1B"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 5:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Coupe_1C"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 6:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Coupe_2A"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 7:

			// Inside case 7 there is a 1 in 10 split, so Interceptor_1A comes up 1/16 × 1/10 =
			// 1/160 of the time and Taxi_1B 9/160. Cases 9, 10 and 14 use the same split.
			int i=Random.Range(0,10);
			if(i<1)
			{
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Interceptor_1A"), Vector3.zero,Quaternion.identity); //cria esse carro
			}else
			{
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Taxi_1B"), Vector3.zero,Quaternion.identity); //cria esse carro
			}
			break;
		case 8:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Sedan_1A"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 9:

			int k=Random.Range(0,10);
			if(k<1)
			{
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Ambulance_1A"), Vector3.zero,Quaternion.identity); //cria esse carro
			}else
			{
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/PickUp_1A"), Vector3.zero,Quaternion.identity); //cria esse carro
			}
			break;
		case 10:
			int j=Random.Range(0,10);
			if(j<1)
			{
				obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Interceptor_2A"), Vector3.zero,Quaternion.identity); //cria esse carro
			}else
			{
				obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Van_1A"), Vector3.zero,Quaternion.identity); //cria esse carro
			}
		break;
		case 11:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Sedan_2A"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 12:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Sedan_3A"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 13:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Sedan_4A"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		case 14:

			int l=Random.Range(0,10);
			if(l<1)
			{
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Firetruck_1A"), Vector3.zero,Quaternion.identity); //cria esse carro
			}else
			{
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/Sedan_4B"), Vector3.zero,Quaternion.identity); //cria esse carro
			}
			break;
		case 15:
			obj = (GameObject)Instantiate (Resources.Load ("carrosAI/PickupVan"), Vector3.zero,Quaternion.identity); //cria esse carro
			break;
		}

	// New instances start inactive so pooled objects stay hidden until a spawn call places and
	// enables them.
	try{obj.SetActive(false);}catch{}	 //Desativa carro

	
		return obj;

	}


	public static GameObject ReturnRandomPeople()
	{
		GameObject obj=null;
		// Range gives 0 to 5. Female01 and Male03 each fill two cases, so each has a 2/6 chance;
		// the other two prefabs have 1/6 each.
		switch (Random.Range(0, 6)) 
		{
		
		case 0:
			obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Civilian_Female01"), Vector3.zero,Quaternion.identity); //cria esse pedestre
			break;
		case 1:
			obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Civilian_Female01"), Vector3.zero,Quaternion.identity); //cria esse pedestre
			break;
		case 2:
			obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Civilian_Male03"), Vector3.zero,Quaternion.identity); //cria esse pedestre
			break;
		case 3:
			obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Civilian_Male03"), Vector3.zero,Quaternion.identity); //cria esse pedestre
			break;
		case 4:
			obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Civilian_Male04"), Vector3.zero,Quaternion.identity); //cria esse pedestre
			break;
		case 5:
			obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Security_officer_Male01"), Vector3.zero,Quaternion.identity); //cria esse pedestre
			break;
		
		}
	
		
		try{obj.SetActive(false);}catch{}	 //Desativa ped
		
		
		return obj;
		
	}

	public static GameObject ReturnRandomPeopleLowPoly()
	{
	GameObject obj=null;
		switch (Random.Range(0, 2)) 
		{
		
		case 0:
			obj = (GameObject)Instantiate (Resources.Load ("pedsAI/low/low1"), Vector3.zero,Quaternion.identity); //cria esse pedestre
			break;
		case 1:
			obj = (GameObject)Instantiate (Resources.Load ("pedsAI/low/low2"), Vector3.zero,Quaternion.identity); //cria esse pedestre
			break;
		}
	
		
		try{obj.SetActive(false);}catch{}	 //Desativa ped
		
		
		return obj;
		
	}
	
	public static GameObject ReturnRandomPeopleComplete()
	{
	GameObject obj=null;
		// Range gives 0 to 23: twenty novos prefabs plus the four base civilians, each 1/24.
		switch (Random.Range(0, 24)) 
		{
		
				case 0:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl001"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 1:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl002"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;	
		
				case 2:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl003"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 3:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl004"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 4:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl005"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 5:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl006"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 6:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl007"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 7:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl008"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 8:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl009"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;	
				case 9:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Girl010"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 10:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man001"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 11:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man002"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;	
			
				case 12:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man003"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 13:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man004"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 14:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man005"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 15:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man006"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 16:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man007"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 17:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man008"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;	
				case 18:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man009"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 19:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/novos/Man010"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
			
			
			
				case 20:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Civilian_Female01"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 21:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Civilian_Male03"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 22:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Civilian_Male04"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;
				case 23:
				obj = (GameObject)Instantiate (Resources.Load ("pedsAI/Security_officer_Male01"), Vector3.zero,Quaternion.identity); //cria esse pedestre
				break;	
			
		}
	
		
		try{obj.SetActive(false);}catch{}	 //Desativa ped
		
		
	
		return obj;
		
	
	}


	public static GameObject ReturnRandomBus()
	{
	
		GameObject obj=null;
		// Range gives 0 or 1 here, and both cases load the same PBCAI prefab.
		switch (Random.Range(0, 2)) 
		{
		
			case 0:
				obj = (GameObject)Instantiate (Resources.Load ("busAI/PBCAI"), Vector3.zero,Quaternion.identity); //cria esse onibus
			break;
			case 1:
				obj = (GameObject)Instantiate (Resources.Load ("busAI/PBCAI"), Vector3.zero,Quaternion.identity); //cria esse onibus
			break;
			case 2:

				int i=Random.Range(0,10);
				if(i<1)
				{
					obj = (GameObject)Instantiate (Resources.Load ("busAI/PBCAI"), Vector3.zero,Quaternion.identity); //cria esse onibus
				}else
				{
					obj = (GameObject)Instantiate (Resources.Load ("busAI/PBCAI"), Vector3.zero,Quaternion.identity); //cria esse onibus
				}
			break;
		}
	
		try{obj.SetActive(false);}catch{}	 //Desativa onibus
		
		
		return obj;
	}


#endregion

#region "MANIPULACAO DAS POOLS"






/// <summary>
/// Replaces the list reference. Objects in any previous list are not destroyed by this call.
/// </summary>
public static void CreateRandomCarPool(){


	poolCar= new List<GameObject>();



		
	// Count is fixed at maxCars when the pool is built; changing maxCars later has no effect until
	// the next rebuild.
	for(int i=0; i<maxCars; i++){
		
		GameObject car=ReturnRandomCar(); 
		if(car!=null){

		poolCar.Add(car);

		}
		
	}
	
	
}



public static void CreateRandomPeoplePool(){

	poolPeople= new List<GameObject>();

	for(int i=0; i<maxPeds; i++){
		
		
		
		GameObject ped=null;

	// Ped set chosen by MEPCONTROL.tiposPassageirosAUsar: 0 basic, 1 complete, 2 low poly. Any
	// other value leaves ped null, so nothing is added and the pool ends up smaller than maxPeds.
	switch(MEPCONTROL.tiposPassageirosAUsar){


		case 0:
		ped=ReturnRandomPeople(); 
		break;
		case 1:
		ped=ReturnRandomPeopleComplete(); 
		break;
		case 2:
		ped=ReturnRandomPeopleLowPoly(); 
		break;
		}



		if(ped!=null){
		
			try{
			// Strips the bus-passenger behaviour and adds the waypoint-only walker. Destroy is
			// deferred to end of frame, so the old components still exist for the rest of this
			// frame.
			try{ //Adiciona o Componente que ANDA SEMPRE
			Destroy(ped.GetComponent<PedsCYVEVIASegueWayPoint>());
			Destroy(ped.GetComponent<Passageiros>());
			}catch{}

		ped.AddComponent<PedsCYVEVIASegueWayPointSoPedestre>();
			}catch{}
		// The ped is added even if the component swap threw, so a pooled ped may lack the walker
		// component.
		poolPeople.Add(ped);
		
		}
		
		
	}
	
}


public static void CreateRandomBusesPool(){

	poolBuses= new List<GameObject>();

	for(int i=0; i<maxBuses; i++){
		
		GameObject bus=ReturnRandomBus(); 
		if(bus!=null){

		poolBuses.Add(bus);
		
		}
		
	}

}




//PUXA OBJETO DA POOL



public static GameObject GetCarFromPool()
{
		// Checa se tem objetos na pool
		if (poolCar.Count > 0)
		{
			
			 // Takes from the front while Put adds to the back, so a returned object is reused
			 // only after all older pooled ones. RemoveAt(0) shifts the whole list on each take.
			 GameObject _obj = poolCar[0]; //Obtenho o Carro na posicao 0
			 poolCar.RemoveAt(0); //Remove da pool
			 currentCars++;

		 return _obj;	

		}

	return null;
       
}

public static GameObject GetPeopleFromPool()
{
		// Checa se tem objetos na pool
		if (poolPeople.Count > 0)
		{
			
			 GameObject _obj = poolPeople[0]; //Obtenho o Pedestre na posicao 0
			 poolPeople.RemoveAt(0); //Remove da pool
			 currentPeds++;

		 return _obj;	

		}

	return null;
       
}

public static GameObject GetBusFromPool()
{
		// Checa se tem objetos na pool
		if (poolBuses.Count > 0)
		{
			
			 GameObject _obj = poolBuses[0]; //Obtenho o Onibus na posicao 0
			 poolBuses.RemoveAt(0); //Remove da pool

		 return _obj;	

		}

	return null;
       
}






//GUARDA NA POOL

public static void PutCarIntoPool(GameObject obj)
{

	// No duplicate check. Returning the same object twice lists it twice, and it can then be
	// handed out twice.
	poolCar.Add(obj);
	currentCars--;
	try{obj.SetActive(false);}catch{}	 //Desativa

}


public static void PutPeopleIntoPool(GameObject obj)
{
	
	poolPeople.Add(obj);
	currentPeds--;
	try{obj.SetActive(false);}catch{}	 //Desativa
	
}

public static void PutBusIntoPool(GameObject obj)
{
	
	poolBuses.Add(obj);
	try{obj.SetActive(false);}catch{}	 //Desativa
	
}





//CLEAR POOL
    public static void ClearCarPool()
    {
		// A max of 0 at Start leaves the pool never created.
		if (poolCar == null) return;

		// Walks backwards so RemoveAt never shifts an index not yet visited.
		for (int i = poolCar.Count - 1; i >= 0; --i)
		     { 
			GameObject activeObj = poolCar[i];
			poolCar.RemoveAt(i);
			Object.Destroy(activeObj);
		     }

		// After this the pool is null, so Get or Put for cars needs CreateRandomCarPool to run
		// first.
		poolCar=null;
        

    }
    

public static void ClearPeoplePool()
{
	if (poolPeople == null) return;

	//Percorre da ultima posição da poll ate a primeira
	for (int i = poolPeople.Count - 1; i >= 0; --i)
	{ 
		//Pusha obj
		GameObject activeObj = poolPeople[i];
		poolPeople.RemoveAt(i);
		Object.Destroy(activeObj);
	}
	
	// Same rule as cars: CreateRandomPeoplePool must run before peds are taken or returned again.
	poolPeople=null;
	
	
	}


public static void ClearBusesPool()
{
	if (poolBuses == null) return;
	
	//Percorre da ultima posição da poll ate a primeira
	for (int i = poolBuses.Count - 1; i >= 0; --i)
	{ 
		//Pusha obj
		GameObject activeObj = poolBuses[i];
		poolBuses.RemoveAt(i);
		Object.Destroy(activeObj);
	}
	
	// Same rule for buses: CreateRandomBusesPool must run before the next take or return.
	poolBuses=null;

}


#endregion

}
