using UnityEngine;

public class MEPAI_TrafficLights2 : MonoBehaviour {

	[System.Serializable]
	public class trafficLightsObjects{
		public GameObject[] objsToEnable;
		public GameObject[] objsToDisable;
	}

		[System.Serializable]
		public class trafficLightsSections
		{
		public trafficLightsObjects objs;
		}

		/// <summary>
		/// Each section lists objects to turn on and objects to turn off. Sections run in array
		/// order and loop back.
		/// </summary>
		public trafficLightsSections[] lightSections; //CLASS COM 2 SECTIONS , 1 LIGADAS OS ITENS Q ELA MANDA ENABLE E 1 OS ITENS Q ELA DESLIGA…

		private float temporizadorCicloAtual; //Acumulador de tempo
		private int cicloAtual; //Ciclo atual, sempre comenca em 0
		private int totalDeCiclos; //Calcula total de ciclos pode variar dependendo do numero de sections q eu colocar
		public int clockInSeconds=2; //Velocidade de troca de ciclos



	// Use this for initialization
	void Awake () 
	{
			//Total de ciclos baseados no numero de sections. TALVEZ ALTERE ISSO E CRIE UM VARIAVEL SEPARADA
			totalDeCiclos = lightSections.Length;



			//Executa instantaneamente
			UpdateTrafficLights();


	}


	
	// Update is called once per frame
	void Update () {
	
		
			//Adiciona delta time ao temporizador de ciclo atual
			temporizadorCicloAtual += Time.deltaTime;


			//Sera q atingiu o Limite de Segundos informado na variavel pulicq clockInSeconds
			if(temporizadorCicloAtual > clockInSeconds)
			{
				//Depois de atingido, reseta o temporizador para posicao 0
				temporizadorCicloAtual=0;


				//Também se passou o tempo, adiciona mais 1 no ciclo
				cicloAtual++;

				//Ele passou da ultima section? se O ciclo for maior que o Total de ciclos -1
				if(cicloAtual > totalDeCiclos-1)
				{
					//RESETA pra primeira sections
					cicloAtual=0;
				}

				//livre pra Atualizar o ciclo
				UpdateTrafficLights();
			}


	}

	void UpdateTrafficLights()
	{

	// Enables first, then disables, so an object listed in both arrays ends up off.
	foreach(GameObject objToEnable in lightSections[cicloAtual].objs.objsToEnable)
		{
			objToEnable.SetActive(true);
		}

	foreach(GameObject objToDisable in lightSections[cicloAtual].objs.objsToDisable)
		{
			objToDisable.SetActive(false);
		}

	}



}
