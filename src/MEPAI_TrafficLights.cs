using UnityEngine;
using System.Collections;

/// <summary>
/// Timer-driven light with two lit phases. Phases and eachPhaseTimer need at least two entries
/// each.
/// </summary>
public class MEPAI_TrafficLights : MonoBehaviour {

		private int faseAtual=-1;

		private float temporizadorTotal;
		private float temporizadorFaseAtual;
		private int allPhasesTotalTime;
		public GameObject[] Phases;

		public int[] eachPhaseTimer;


		// Use this for initialization
		void Start () {



		//Capturando o tempo total
		foreach (int item in eachPhaseTimer )
		{
			// Total cycle length in seconds, e.g. timers {10, 5} give 15.
			allPhasesTotalTime += item;
		}


		// Executa scrppit a cada 1 segundo
		InvokeRepeating("UpdateTrafficLights", 1, 1);
	

		}

		IEnumerator Wait(float seconds)
		{
			yield return new WaitForSeconds(seconds);
		}



	IEnumerator CYVEVIATrafficLight_Execute(){



		//Duas fases
		while (true) {




			//Percore todas as fases
			if(temporizadorTotal > allPhasesTotalTime){temporizadorTotal = 0;}




			//MUDANDO
			faseAtual++;
				
				if(faseAtual > Phases.Length-1){faseAtual=0;}




				//DESABILITA ELAS
				for (int i=0; i< Phases.Length-1; i++)
				{
				Phases[i].SetActive(false);
				}


				//HABILITA APENAS SE FOR PARA TRUE
				Phases[faseAtual].SetActive(true);
			

				//NUMERO DE SEGUNDOS DA FASE QUE TA RODANDO
				yield return new WaitForSeconds(eachPhaseTimer[faseAtual]);
				







		}




	}
	
	

	IEnumerator Tentativa2(){

		//Duas fases
		while (true) {


			for (int i=0; i< Phases.Length-1; i++)
				{
					
					//DESABILITA ELAS
					for (int q=0; q< Phases.Length-1; q++)
					{
						Phases[q].SetActive(false);
					}


					Phases[i].SetActive(false);
				//NUMERO DE SEGUNDOS DA FASE QUE TA RODANDO
				yield return new WaitForSeconds(eachPhaseTimer[i]);
				}

		}

	}






	// Update is called once per frame
	void Update () {
		temporizadorTotal += Time.deltaTime;
		// Wraps the running clock once per cycle. With {10, 5} it counts 0 to 15 and starts over.
		if(temporizadorTotal>allPhasesTotalTime){temporizadorTotal=0;}
				
	}






	void UpdateTrafficLights(){
	
	// Phase 0 is lit while the clock is below its timer, e.g. the first 10 s. Polling every second
	// makes switches lag up to 1 s.
	Phases[0].gameObject.active = temporizadorTotal < eachPhaseTimer[0];
	
	Phases[1].gameObject.active = temporizadorTotal < temporizadorTotal + eachPhaseTimer[1] && temporizadorTotal > eachPhaseTimer[0];

	}

}
