/*
 * Drives the bus's lamps, emissive dashboard materials, looping sounds, button handlers and
 * driver-camera seat adjustments. The Processa* methods read shared fields and push them to
 * GameObjects, materials and AudioSources. Those fields include brake and gear inputs,
 * onibusLigado, the turn-signal flags and temPortaAberta. The Clicou* handlers mostly flip those
 * fields, play a click and call a LigaDesliga* helper. ProcessaMaterialIluminado is the one path
 * for emission changes, and it forces every lamp dark while onibusLigado is false. ProcessaSom
 * reads temPortaAberta, so its air-conditioning volume reflects the door state from the latest
 * ProcessaLuzesLentas pass.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class CYVEVIAControlesBus : MonoBehaviour {

	/// <summary>
	/// Picks the input source by scriptCarroTipo: EVP5 reads scriptDirigivel and the other types
	/// read the bus* fields. The whole body sits in one try, so an exception in an early step skips
	/// every later step in this call, including the door check at the end.
	/// </summary>
	void ProcessaLuzesLentas(){

		try{

		
			//processando farol de freio (mais forte)
				if(scriptCarroTipo==tipoControleCarro.EVP5)
				{
					// Any positive brake or handbrake input, or the latched freioDeMaoAtivado,
					// lights the stronger brake lamp.
					luzDeFreioMaisForteAtivada = (scriptDirigivel.brakeInput > 0 || freioDeMaoAtivado || scriptDirigivel.handbrakeInput > 0);
				}
				else{
					luzDeFreioMaisForteAtivada = (busFreio > 0 || freioDeMaoAtivado || busFreioDeMao > 0 );
				}

				if( luzDeFreioMaisForteAtivada )
				{
					// Each SetActive is wrapped in its own try so a missing light object is
					// skipped without stopping the material updates that follow.
					try{
						objluzFreio.SetActive(true);
					}catch (System.Exception e ) {
					}

					// While braking, every brake lens in the main, T1 and F1 sets gets full white
					// emission with the lit texture.
					ProcessaMaterialIluminado(MAtexObjSetasFreio , true, corBranco, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasFreio2 , true, corBranco, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasFreioT1 , true, corBranco, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasFreio2T1 , true, corBranco, texLanternasExtAcesas);

					ProcessaMaterialIluminado(MAtexObjSetasFreioF1 , true, corBranco, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasFreio2F1 , true, corBranco, texLanternasExtAcesas);

					ProcessaMaterialIluminado(MAtexPaiFreio , true, corBranco, imgPainelAceso);

				}
				else
				{
					try{
						objluzFreio.SetActive(false);
					}
					catch (System.Exception e ){
					}

					// When the brake is released, the primary lenses stay dimly lit (corMeio) as
					// tail lamps while farolBaixoAceso is true, and the secondary "2" lenses and
					// the panel indicator go dark.
					ProcessaMaterialIluminado(MAtexObjSetasFreio , farolBaixoAceso, corMeio, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasFreio2 , false, corBranco, texLanternasExtAcesas);

					ProcessaMaterialIluminado(MAtexObjSetasFreioT1 , farolBaixoAceso, corMeio, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasFreio2T1 , false, corBranco, texLanternasExtAcesas);

					ProcessaMaterialIluminado(MAtexObjSetasFreioF1 , farolBaixoAceso, corMeio, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasFreio2F1 , false, corBranco, texLanternasExtAcesas);

					ProcessaMaterialIluminado(MAtexPaiFreio , false, corBranco, imgPainelAceso);
				}
	
				//processando farol de ré
				if(scriptCarroTipo==tipoControleCarro.EVP5)
				{
					// EVP5 uses NDR, where 2 is reverse (set by ClicouMarchaR); other types
					// use gear -1 on a manual and position 2 on an automatic.
					luzDeReAtivada = (NDR == 2);
				}
				else
				{
					// On a manual gearbox, gear -1 is reverse. On an automatic, position 2 is
					// reverse.
					if(ehCambioManual){
						luzDeReAtivada = (busMarchaManual == -1);	
					}else{
						luzDeReAtivada = (busMarchaAutomatica == 2);
					}
				}
				

				if( luzDeReAtivada )
				{
					// ratio 1 makes the Lerp pick the max values, so the reverse sound loops at
					// pitch 1 and volume 1.
					ProcessContinuousAudio(ASsomDeRe, 1.0f, 1.0f, 1.0f, 1.0f, 1.0f);
				}
				else{
					StopAudio(ASsomDeRe);
				}
				try{
					objluzRe.SetActive(luzDeReAtivada);
				}
				catch (System.Exception e ) {
				}

				try{
					objluzReF1.SetActive(luzDeReAtivada);

				}
				catch (System.Exception e ){
				}

					ProcessaMaterialIluminado(MAtexObjSetasRe , luzDeReAtivada, corBranco, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasReT1 , luzDeReAtivada, corBranco, texLanternasExtAcesas);
					ProcessaMaterialIluminado(MAtexObjSetasReF1 , luzDeReAtivada, corBranco, texLanternasExtAcesas);

				// temPortaAberta is read later by ProcessaSom to choose the air-conditioning
				// volume.
				temPortaAberta = scritptPortas.TemAlgumaPortaAberta();

				

		}
		catch ( System.Exception exc ) 
		{

		}

	}
	
	/// <summary>
	/// Blinks the hazards and turn signals from one shared countdown, so every blinking lamp stays
	/// in phase.
	/// </summary>
	void ProcessaLuzesRapidas () {
		
		//processando luzes do pisca
		contadorTimer -= Time.deltaTime;
		// The timer wraps back to 1.0 once it drops below zero. Lamps are on while it is above
		// 0.4, giving about 0.6 s on and 0.4 s off per cycle. For example, 0.5 s into a cycle the
		// timer reads 0.5, so the lamps are on; at 0.7 s it reads 0.3, so they are off.
		if(contadorTimer < 0){			
			contadorTimer = 1.0f;
		}

		if(contadorTimer > 0.4f){			
			luzPiscando = true;
		}
		else{
			luzPiscando = false;
		}

		// Hazards take over completely: both sides and every panel arrow blink together, and the
		// single-side branches below are not evaluated.
		if(piscaAlertaAtivado)
		{

			

			// fazendo material emissivo pisca
			try{
				objluzSetaDireita.SetActive(luzPiscando);
				objluzSetaEsquerda.SetActive(luzPiscando);
			}catch (System.Exception e ) {
			}

			try{
				objluzSetaDireitaF1.SetActive(luzPiscando);
				objluzSetaEsquerdaF1.SetActive(luzPiscando);
			}catch (System.Exception e ){
			}

			ProcessaMaterialIluminado(MAtexObjSetasD , luzPiscando, corBranco, texLanternasExtAcesas);
			ProcessaMaterialIluminado(MAtexObjSetasE , luzPiscando, corBranco, texLanternasExtAcesas);
			ProcessaMaterialIluminado(MAtexObjSetasDT1 , luzPiscando, corBranco, texLanternasExtAcesas);
			ProcessaMaterialIluminado(MAtexObjSetasET1 , luzPiscando, corBranco, texLanternasExtAcesas);

			ProcessaMaterialIluminado(MAtexObjSetasDF1 , luzPiscando, corBranco, texLanternasExtAcesas);
			ProcessaMaterialIluminado(MAtexObjSetasEF1 , luzPiscando, corBranco, texLanternasExtAcesas);

			ProcessaMaterialIluminado(MAtexPaiSetas , luzPiscando, corBranco, imgPainelAceso);
			ProcessaMaterialIluminado(MAtexPaiSetasD , luzPiscando, corBranco, imgPainelAceso);
			ProcessaMaterialIluminado(MAtexPaiSetasE , luzPiscando, corBranco, imgPainelAceso);
			ProcessaMaterialIluminado(MAtexPaiSetasF1 , luzPiscando, corBranco, imgPainelAceso);
			ProcessaMaterialIluminado(MAtexPaiSetasDF1 , luzPiscando, corBranco, imgPainelAceso);
			ProcessaMaterialIluminado(MAtexPaiSetasEF1 , luzPiscando, corBranco, imgPainelAceso);
		}
		else
		{
			// Runs once after the hazards are switched off, darkening every arrow. The flag is
			// cleared at the end so this cleanup does not repeat each frame.
			if(acabouDeDesativarPiscaAlerta){
				
				try{
					objluzSetaDireita.SetActive(false);
					objluzSetaEsquerda.SetActive(false);	
				}catch (System.Exception e ) {
				}

				try{
					objluzSetaDireitaF1.SetActive(false);
					objluzSetaEsquerdaF1.SetActive(false);
					
				}catch (System.Exception e ) {
				}

				ProcessaMaterialIluminado(MAtexObjSetasD , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexObjSetasE , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexObjSetasDT1 , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexObjSetasET1 , false, corBranco, texLanternasExtAcesas);

				ProcessaMaterialIluminado(MAtexObjSetasDF1 , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexObjSetasEF1 , false, corBranco, texLanternasExtAcesas);

				ProcessaMaterialIluminado(MAtexPaiSetas , false, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetasD , false, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetasE , false, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetasF1 , false, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetasDF1 , false, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetasEF1 , false, corBranco, imgPainelAceso);
				acabouDeDesativarPiscaAlerta = false;
			}

			// If both flags are set, left wins. The trg objects mark the chosen side steadily
			// while the lamps below blink.
			if(setaEsquerdaAtivada)
			{
				trgSetaEsquerda.SetActive(true);
				trgSetaDireita.SetActive(false);
			
				ProcessaMaterialIluminado(MAtexObjSetasE , luzPiscando, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexObjSetasET1 , luzPiscando, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexPaiSetasE , luzPiscando, corBranco, imgPainelAceso);
				// MAtexPaiSetas and MAtexPaiSetasF1 are shared panel arrows that light for either
				// side.
				ProcessaMaterialIluminado(MAtexPaiSetas , luzPiscando, corBranco, imgPainelAceso);

				ProcessaMaterialIluminado(MAtexObjSetasEF1 , luzPiscando, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexPaiSetasEF1 , luzPiscando, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetasF1 , luzPiscando, corBranco, imgPainelAceso);
				try{
					objluzSetaEsquerda.SetActive(luzPiscando);
				}catch (System.Exception e ) {
				}

				try{
					objluzSetaEsquerdaF1.SetActive(luzPiscando);
				}catch (System.Exception e ) {
				}
			}
			else if(setaDireitaAtivada)
			{

				trgSetaEsquerda.SetActive(false);
				trgSetaDireita.SetActive(true);
			
				ProcessaMaterialIluminado(MAtexObjSetasD , luzPiscando, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexObjSetasDT1 , luzPiscando, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexPaiSetasD , luzPiscando, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetas , luzPiscando, corBranco, imgPainelAceso);

				ProcessaMaterialIluminado(MAtexObjSetasDF1 , luzPiscando, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexPaiSetasDF1 , luzPiscando, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetasF1 , luzPiscando, corBranco, imgPainelAceso);

				try{
					objluzSetaDireita.SetActive(luzPiscando);
				}catch (System.Exception e ) {
				}
				try{
					objluzSetaDireitaF1.SetActive(luzPiscando);
				}catch (System.Exception e ) {
				}
			} else if (acabouDeDesativarAsSetas) {
			
				// Reached only when neither side is active and acabouDeDesativarAsSetas is set. It
				// turns off every arrow lamp and material once, then clears the flag.
				ProcessaMaterialIluminado(MAtexObjSetasE , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexObjSetasET1 , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexPaiSetasE , false, corBranco, imgPainelAceso);

				ProcessaMaterialIluminado(MAtexObjSetasD , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexObjSetasDT1 , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexPaiSetasD , false, corBranco, imgPainelAceso);
				ProcessaMaterialIluminado(MAtexPaiSetas , false, corBranco, imgPainelAceso);

				ProcessaMaterialIluminado(MAtexObjSetasEF1 , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexPaiSetasEF1 , false, corBranco, imgPainelAceso);

				ProcessaMaterialIluminado(MAtexObjSetasDF1 , false, corBranco, texLanternasExtAcesas);
				ProcessaMaterialIluminado(MAtexPaiSetasDF1 , false, corBranco, imgPainelAceso);
				 
				ProcessaMaterialIluminado(MAtexPaiSetasF1 , false, corBranco, imgPainelAceso);

				try{
					objluzSetaDireita.SetActive(false);
					objluzSetaEsquerda.SetActive(false);
				}catch (System.Exception e ) {
				}
				
				try{
					objluzSetaDireitaF1.SetActive(false);
					objluzSetaEsquerdaF1.SetActive(false);
				}catch (System.Exception e ) {
				}

				acabouDeDesativarAsSetas = false;

			} else{
				
				// Idle state: both trg indicators are hidden every frame while no signal is
				// active.
				trgSetaEsquerda.SetActive(false);
				trgSetaDireita.SetActive(false);
				
			}

		}

	}
	
	/// <summary>
	/// Shows the exhaust smoke only when usarParticulas is set and a fumacaEscapamento is assigned.
	/// </summary>
	void ProcessaAnimacoesLentas(){

		try{

		
			//checa se tem particulas, se tiver, ativa ou desativa
			if(usarParticulas && fumacaEscapamento){
				//se o motor ta ativo
				if(motorLigado)
				{
					fumacaEscapamento.gameObject.SetActive(true);
					//coloca o valor muito baixo em ponto morto e sem acelerador
					float valorPonto3 =  busAcelerador * 3.0f;
					// Throttle is scaled by 3, with a floor of 0.3, then multiplied by 30. Idle
					// gives 9 particles/s, throttle 0.5 gives 45, and full throttle gives 90.
					if (valorPonto3 < 0.3f) {
						valorPonto3 = 0.3f;
					}

					//então multiplica por 30.0f
					valorPonto3 *= 30.0f;
					fumacaEscapamento.emissionRate = valorPonto3;
				}
				else
				{
					// With the engine off, the emitter is hidden and its rate is zeroed.
					fumacaEscapamento.gameObject.SetActive(false);
					fumacaEscapamento.emissionRate = 0.0f;
				}
			}

		}
		catch ( System.Exception exc ) 
		{

		}


	}
	/// <summary>
	/// Mixes the brake squeal, body rattle, passenger chatter and air conditioning, each gated by
	/// its own enable flag.
	/// </summary>
	void ProcessaSom()
	{
		if (somFreioRaspando)
		{
			// contadorSomFreio resets on any throttle. It grows while tavaFreiando and the brake
			// exceeds 0.25, and it stops growing once past 5, so it can overshoot by one frame's
			// delta. Otherwise it decays in real time down to 0.
			if (busAcelerador > 0)
			{
				contadorSomFreio = 0;
			}
			else if (tavaFreiando && busFreio > 0.25f)
			{
				if (contadorSomFreio <= 5)
				{
					contadorSomFreio += Time.deltaTime;
				}
			}
			else
			{
				if (contadorSomFreio > 0)
				{
					contadorSomFreio -= Time.deltaTime;
					if (contadorSomFreio < 0)	contadorSomFreio = 0;
				}
				else
				{
					contadorSomFreio = 0;
				}
			}

			// The squeal needs more than 0.5 s of accumulated hard braking and a speed in the
			// range [0.25, 50) km/h.
			vaiTocarFreioRaspando = (contadorSomFreio > 0.5f && speedkmh < 50 && speedkmh >= 0.25f);
			if (vaiTocarFreioRaspando)
			{
				// Volume is the counter divided by 8: a counter of 2 gives 0.25, and the cap near
				// 5 gives about 0.63.
				this.volumeFreioRaspando = Mathf.Clamp01(contadorSomFreio/ 8);
				ProcessContinuousAudio(ASsomFreioRaspando, 1.0f, 1.0f, 1.0f, 0f, volumeFreioRaspando);
			}
			else
			{
				StopAudio(ASsomFreioRaspando);
			}
		}

		if (somBarulhosCarroceria1)
		{
			// Fraction of top speed, halved: at half of speedkmhMax this gives 0.25.
			somBarulhosCarroceria1Volume = Mathf.Clamp01( speedkmh / speedkmhMax ) * 0.5f;
			// After a bump, TocaBarulheiraBump sets this counter to 1.3–3.5 s. The rattle volume
			// is speed/30 times the remaining time, clamped and then halved, so 15 km/h with 2 s
			// left gives 0.5, and it fades as the counter runs down.
			if(contadorBarulheiraBump > 0){
				contadorBarulheiraBump -= Time.deltaTime;

				if(contadorBarulheiraBump < 0){
					contadorBarulheiraBump = 0;
				}else{
					somBarulhosCarroceria2Volume = Mathf.Clamp01( speedkmh / 30 * (contadorBarulheiraBump) ) * 0.5f;
					if(somBarulhosCarroceria2Volume > 0.01f){
						ProcessContinuousAudio(ASsomBarulhosCarroceria2, 1.0f, 1.0f, 1.0f, 0.0f, somBarulhosCarroceria2Volume );
					}
				}
			}else{
				// Without a bump, a continuous rattle plays at speed/800: 80 km/h gives 0.1. Below
				// about 8 km/h the value falls under 0.01 and the source is stopped.
				somBarulhosCarroceria2Continuo = Mathf.Clamp01( speedkmh / 800 ) ;
				if (somBarulhosCarroceria2Continuo > 0.01f) {
				ProcessContinuousAudio(ASsomBarulhosCarroceria2, 1.0f, 1.0f, 1.0f, 0.0f, somBarulhosCarroceria2Continuo );
				} else {
					StopAudio(ASsomBarulhosCarroceria2);
				}
			}
		}

		if (somPassageirosConversando)
		{
			// Chatter starts at 7 passengers with volume n/150, capped at 0.2: 15 passengers give
			// 0.1, and 30 or more give 0.2.
			if(qtdePassageirosNoBusao >= 7){
				somPassageirosConversandoVolume = Mathf.Clamp(qtdePassageirosNoBusao / 150f, 0f, 0.2f);
				ProcessContinuousAudio(ASsomPassageirosConversando, 1.0f, 1.0f, 1.0f, 0.0f, somPassageirosConversandoVolume );
			}else{
				
				StopAudio(ASsomPassageirosConversando);
			}

			

		}
		// Mode 1 is quieter (0.3 with doors closed, 0.5 with doors open) than mode 2 (0.6 and
		// 0.8). Switching off the other source when the mode changes is done in
		// ClicouArCondicionado.
		float volumeExtraDeCasoPortasAbertas = 1f;

		if(ehPraTocarArCondicionado1){
			if(temPortaAberta){
				volumeExtraDeCasoPortasAbertas = 0.5f;
			}else{
				volumeExtraDeCasoPortasAbertas = 0.3f;
			}

			ProcessContinuousAudio(ASsomArCondicionado1, 1.0f, 1.0f, 1.0f, 0.0f, volumeExtraDeCasoPortasAbertas );
		}else if(ehPraTocarArCondicionado2){
			if(temPortaAberta){
				volumeExtraDeCasoPortasAbertas = 0.8f;
			}else{
				volumeExtraDeCasoPortasAbertas = 0.6f;
			}

			ProcessContinuousAudio(ASsomArCondicionado2, 1.0f, 1.0f, 1.0f, 0.0f, volumeExtraDeCasoPortasAbertas );
		}
	}


	/// <summary>
	/// Adds kg to the rigidbody mass; a negative value removes mass. Whenever
	/// qtdePassageirosNoBusao is zero or less, the mass snaps back to massaPadraoDoBusao, whatever
	/// the accumulated sum was.
	/// </summary>
	public void AlteraMassaBusao(float kg){
		try{
			corpoRigido.mass += kg;
			if( qtdePassageirosNoBusao <= 0){
				corpoRigido.mass = massaPadraoDoBusao;
			}


		}catch( System.Exception e){
		}
	}
	public void TocaBarulheiraBump(){
		// ProcessaSom counts this value down to drive the bump rattle.
		contadorBarulheiraBump = Random.Range(1.3f,3.5f);
	}
	public void ClicouLigaDesligaOnibus()
	{

		// Only EVP5 ties motorLigado to this toggle; other types leave it alone.
		onibusLigado = !onibusLigado;

		if(scriptCarroTipo==tipoControleCarro.EVP5)
		{
			this.motorLigado = onibusLigado;
		}

		// LigaDesligaOnibus applies the new onibusLigado value.
		LigaDesligaOnibus();
			
	}

	public void ClicouMarchaN()
	{
		// On EVP5 the gear changes only while the bus is on. Other types hand the change to
		// scriptInputVP and ignore its failures.
		if(scriptCarroTipo==tipoControleCarro.EVP5)
		{
			if (onibusLigado)
			{
				// NDR values: 0 is neutral (here), 1 is drive (ClicouMarchaD) and 2 is reverse
				// (ClicouMarchaR).
				NDR = 0;
				TocaSom(ASsomLigaBotaoDeMarcha);
			}
		}
		else{
			try{
				scriptInputVP.TocaMarchaN();
			}
			catch (System.Exception e ) {
			}
		}
	}

	
	public void TocaSomGenericoPortas()
	{
	}

	/// <summary>
	/// Both the opening and closing clips of a door are stopped first, so reversing a door
	/// mid-motion never plays both sounds at once. The other door methods below follow the same
	/// pattern.
	/// </summary>
	public void TocaSomPorta1Abrindo()
	{
		ASsomPorta1Abre.Stop();
		ASsomPorta1Fecha.Stop();
		TocaSom(ASsomPorta1Abre);

	}
	public void TocaSomPorta2Abrindo()
	{
		ASsomPorta2Abre.Stop();
		ASsomPorta2Fecha.Stop();
		TocaSom(ASsomPorta2Abre);
		
	}
	public void TocaSomPorta3Abrindo()
	{
		ASsomPorta3Abre.Stop();
		ASsomPorta3Fecha.Stop();
		TocaSom(ASsomPorta3Abre);
		
	}


	public void TocaSomPorta1Fechando()
	{
		ASsomPorta1Abre.Stop();
		ASsomPorta1Fecha.Stop();
		TocaSom(ASsomPorta1Fecha);

	}
	public void TocaSomPorta2Fechando()
	{
		ASsomPorta2Abre.Stop();
		ASsomPorta2Fecha.Stop();
		TocaSom(ASsomPorta2Fecha);

	}
	public void TocaSomPorta3Fechando()
	{
		ASsomPorta3Abre.Stop();
		ASsomPorta3Fecha.Stop();
		TocaSom(ASsomPorta3Fecha);

	}
	/// <summary>
	/// Same gating as ClicouMarchaN. On non-EVP5 types, D maps to scriptInputVP.TocaMarcha1.
	/// </summary>
	public void ClicouMarchaD()
	{
		if(scriptCarroTipo==tipoControleCarro.EVP5)
		{
			if (onibusLigado)
			{
				NDR = 1;
				TocaSom(ASsomLigaBotaoDeMarcha);
			}
		}
		else{
			try{
				scriptInputVP.TocaMarcha1();
			}
			catch (System.Exception e ) {
			}
		}
	}

	public void ClicouMarchaR()
	{
		if(scriptCarroTipo==tipoControleCarro.EVP5)
		{
			if (onibusLigado)
			{
				NDR = 2;
				TocaSom(ASsomLigaBotaoDeMarcha);
			}
		}
		else{
			try{
				scriptInputVP.TocaMarchaR();
			}
			catch (System.Exception e ) {
			}
		}
	}

	/// <summary>
	/// A press while the bus is off forces the wipers off silently. Otherwise the press toggles
	/// them and plays the matching on or off click. ClicouLimpadoresRapidos behaves the same way.
	/// </summary>
	public void ClicouLimpadores(){
		if(!onibusLigado){
			limpadoresAtivados = false;
			return;
		}

		limpadoresAtivados = !limpadoresAtivados;
		if (limpadoresAtivados)
		{
				TocaSom(ASsomLigaBotaoGenerico);
		}
		else
		{
				TocaSom(ASsomDesligaBotaoGenerico);
		}
	}
	
	public void ClicouLimpadoresRapidos(){

		if(!onibusLigado){
			limpadoresRapidosLigados = false;
			return;
		}

		limpadoresRapidosLigados = !limpadoresRapidosLigados;
		if (limpadoresRapidosLigados)
		{
				TocaSom(ASsomLigaBotaoGenerico);
		}
		else
		{
				TocaSom(ASsomDesligaBotaoGenerico);
		}

	}
	
	/// <summary>
	/// Unlike the wipers, a press while the bus is off leaves the hazard state unchanged. An
	/// accepted press plays two sounds and then applies the change through LigaDesligaPisca.
	/// </summary>
	public void ClicouPiscaAlerta(){

		if(!onibusLigado){
			return;
		}

		piscaAlertaAtivado = !piscaAlertaAtivado;
		
		if (piscaAlertaAtivado)
		{
				TocaSom(ASsomLigaBotaoGenerico);
		}
		else
		{
				TocaSom(ASsomDesligaBotaoGenerico);
		}
		TocaSom(ASsomBotoesFaroisESetas);
		
		LigaDesligaPisca();

	}

	/// <summary>
	/// Pressing the active side turns it off and stops the ticking sound. Pressing the other side
	/// first clears every signal through DesligaTodasAsSetas, then records setaFoiProLado as +1 for
	/// right or -1 for left and restarts contadorResetSetas.
	/// </summary>
	public void ClicouSetaDireita(){

		if(!onibusLigado){
			return;
		}

		if(setaDireitaAtivada)
		{ 
			StopAudio(ASsomDasSetas);
			setaDireitaAtivada = false;

		}
		else
		{
			DesligaTodasAsSetas();	
		 	setaDireitaAtivada = true;

			setaFoiProLado = 1;
			contadorResetSetas=0;
		}
				TocaSom(ASsomBotoesFaroisESetas);
		LigaDesligaSetaDireita();
		AtualizaSetaAnimada();
	}
	
	/// <summary>
	/// Mirror of ClicouSetaDireita, recording -1 for the left side.
	/// </summary>
	public void ClicouSetaEsquerda(){

		
		if(!onibusLigado){
			return;
		}

		if(setaEsquerdaAtivada)
		{ 
			StopAudio(ASsomDasSetas);
			setaEsquerdaAtivada = false;
		}
		else
		{
			DesligaTodasAsSetas();	
			setaEsquerdaAtivada = true;
			setaFoiProLado = -1;
			contadorResetSetas=0;
		}
				TocaSom(ASsomBotoesFaroisESetas);
		LigaDesligaSetaEsquerda();
		AtualizaSetaAnimada();
	}
	
	/// <summary>
	/// The handbrake toggles whether or not the bus is on, but its panel lamps stay dark while off
	/// because ProcessaMaterialIluminado forces them off.
	/// </summary>
	public void ClicouFreioDeMao(){

		freioDeMaoAtivado = !freioDeMaoAtivado;



		if (freioDeMaoAtivado)
		{
				TocaSom(ASsomFreioDeMaoLigando);
		}
		else
		{
				TocaSom(ASsomFreioDeMaoDesLigando);
		}
		ProcessaMaterialIluminado(MAtexPaiFreioMaoLuz, freioDeMaoAtivado, corBranco, imgPainelAceso);
		ProcessaMaterialIluminado(MAtexPaiFreioMaoLuzF1, freioDeMaoAtivado, corBranco, imgPainelAceso);

	}

	/// <summary>
	/// A press while off clears the high beam and still plays the click and calls
	/// LigaDesligaFarolAlto, so the headlamp is turned off too.
	/// </summary>
	public void ClicouFarolAlto(){
		
		if(!onibusLigado){
			farolAltoAceso = false;	
		}else{
		 	farolAltoAceso = !farolAltoAceso;
		}

		TocaSom(ASsomBotoesFaroisESetas);
		
		LigaDesligaFarolAlto();
	}

	public void ClicouArCondicionado(){
			
			// Both air-conditioning sounds must exist. Each accepted press cycles
			// estadoArCondicionado through 0, 1, 2 and back to 0.
			if(!temSomArCondicionado1 || !temSomArCondicionado2){
				return;
			}

			if(!onibusLigado){
				return;
			}
			TocaSom(ASsomLigaBotaoGenerico);
			estadoArCondicionado++;
		
			if(estadoArCondicionado > 2){
				estadoArCondicionado = 0; 
			}

			switch (estadoArCondicionado) {
				case 0:
					ehPraTocarArCondicionado1 = false;
					ehPraTocarArCondicionado2 = false;
					break;

				case 1:
					ehPraTocarArCondicionado1 = true;
					ehPraTocarArCondicionado2 = false;
					break;

				case 2:
					ehPraTocarArCondicionado1 = false;
					ehPraTocarArCondicionado2 = true;
					break;

			}

			// Both sources are stopped so that only the newly chosen one is restarted by
			// ProcessaSom; mode 0 leaves both silent.
			try{
				StopAudio(ASsomArCondicionado1);
				StopAudio(ASsomArCondicionado2);
			}catch( System.Exception e){
			}
	}

	public void ClicouFarolBaixo(){
		if(!onibusLigado){
			farolBaixoAceso = false;				
		}else{
			farolBaixoAceso = !farolBaixoAceso;
		}
		TocaSom(ASsomBotoesFaroisESetas);
		LigaDesligaFarolBaixo();
	}

	/// <summary>
	/// A press while off forces the light off without a click, but LigaDesligaLuzInterna still runs
	/// to apply it. The other two interior lights behave the same way.
	/// </summary>
	public void ClicouLuzInterna1()
	{
		
		if(!onibusLigado){
			luzInterna1Ativada = false;				
		}else{
			luzInterna1Ativada = !luzInterna1Ativada;
			
			if (luzInterna1Ativada)
			{
					TocaSom(ASsomLigaBotaoGenerico);
			}
			else
			{
					TocaSom(ASsomDesligaBotaoGenerico);
			}
			
		}

		LigaDesligaLuzInterna(1);
	}
	public void ClicouLuzInterna2()
	{


		if(!onibusLigado){
			luzInterna2Ativada = false;		
		}else{
			luzInterna2Ativada = !luzInterna2Ativada;
			
			if (luzInterna2Ativada)
			{
					TocaSom(ASsomLigaBotaoGenerico);
			}
			else
			{
					TocaSom(ASsomDesligaBotaoGenerico);
			}
			
		}

		LigaDesligaLuzInterna(2);
	}
	public void ClicouLuzInterna3()
	{


		if(!onibusLigado){
			luzInterna3Ativada = false;		
		}else{
			luzInterna3Ativada = !luzInterna3Ativada;
			
			if (luzInterna3Ativada)
			{
					TocaSom(ASsomLigaBotaoGenerico);
			}
			else
			{
					TocaSom(ASsomDesligaBotaoGenerico);
			}

		}

		LigaDesligaLuzInterna(3);
	}

	/// <summary>
	/// The bell rings only when switching on. The same state is applied to the panel and
	/// stop-request signs in the main, T1 and F1 sets.
	/// </summary>
	public void LigaParadaSolicitada(bool ehPraLigar){
			if(ehPraLigar){
				TocaCampainha();
			}

			ProcessaMaterialIluminado(MAtexPaiParadaSolicitada , ehPraLigar, corBranco, imgPainelAceso);
			ProcessaMaterialIluminado(MAtexObjParadaSolicitada , ehPraLigar, corBranco, imgParadaSolicitadaAcesa);
			ProcessaMaterialIluminado(MAtexObjParadaSolicitadaT1 , ehPraLigar, corBranco, imgParadaSolicitadaAcesa);

			ProcessaMaterialIluminado(MAtexPaiParadaSolicitadaF1 , ehPraLigar, corBranco, imgPainelAceso);
			ProcessaMaterialIluminado(MAtexObjParadaSolicitadaF1 , ehPraLigar, corBranco, imgParadaSolicitadaAcesa);

			try{
				objluzParadaSolicitada.SetActive(ehPraLigar);
				objluzParadaSolicitadaT1.SetActive(ehPraLigar);
			}catch (System.Exception e ) {
			}

			try{
				objluzParadaSolicitadaF1.SetActive(ehPraLigar);
			}catch (System.Exception e ) {
			}


	}

	/// <summary>
	/// When lit, the material gets the emission colour, an emission map and an emission scale of
	/// 1.5. The map is the given lit texture, or the material's own main texture when none is
	/// passed. When dark, it gets corZero and a scale of 0, and the map is left in place.
	/// Exceptions are swallowed, so a null material is skipped.
	/// </summary>
	void ProcessaMaterialIluminado(Material materialPraAcender, bool acende, Color corOuIntensidade, Texture texturaAcesa = null){

		if(!onibusLigado){
			acende = false;
		}

			try{

				if (acende)
				{
					materialPraAcender.SetColor(strSD_EmissionColor, corOuIntensidade);

					if(texturaAcesa == null){
						texturaAcesa = materialPraAcender.mainTexture;
					}

					materialPraAcender.SetTexture(strSD_EmissionMap, texturaAcesa);
					materialPraAcender.SetFloat(strSD_EmissionScaleUI, 1.5f);
				}
				else
				{
					materialPraAcender.SetColor(strSD_EmissionColor, corZero);
					materialPraAcender.SetFloat(strSD_EmissionScaleUI,0f);
				}
		
			}catch( System.Exception e){
			}
	}

	/// <summary>
	/// A null source is ignored.
	/// </summary>
	void StopAudio(AudioSource audio)
	{
		if (audio != null) {
			audio.Stop ();
		}
	}

	/// <summary>
	/// Pitch and volume come from Mathf.Lerp on ratio, which clamps ratio to [0,1]. Playback starts
	/// only if the source is not already playing, so repeated per-frame calls do not restart the
	/// clip.
	/// </summary>
	void ProcessContinuousAudio(AudioSource audio,
		float ratio = 1,
		float minPitch = 1,
		float maxPitch = 1,
		float minVolume = 1,
		float maxVolume = 1)
	{
		if (audio == null)
			return;

		audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);
		audio.volume = Mathf.Lerp(minVolume, maxVolume, ratio);

		if (!audio.isPlaying)
			audio.Play();

		audio.loop = true;
	}

	/// <summary>
	/// Same as ProcessContinuousAudio, but the volume is left untouched.
	/// </summary>
	void ProcessContinuousAudioPitch(AudioSource audio,
		float ratio = 1,
		float minPitch = 1,
		float maxPitch = 1)
	{
		if (audio == null)
			return;

		audio.pitch = Mathf.Lerp(minPitch, maxPitch, ratio);

		if (!audio.isPlaying)
			audio.Play();

		audio.loop = true;
	}


	/// <summary>
	/// Moves the volume toward the target by a frame-scaled step, using separate rising and falling
	/// rates. For example, a volume of 0.2, a target of 1, a rate of 5 and a delta of 0.02 give
	/// t=0.1, so the volume becomes 0.28.
	/// </summary>
	void ProcessVolume(AudioSource audio, float volume, float changeRateUp, float changeRateDown)
	{
		float changeRate = (volume > audio.volume) ? changeRateUp : changeRateDown;
		audio.volume = Mathf.Lerp(audio.volume, volume, Time.deltaTime * changeRate);
	}

	/// <summary>
	/// Below cutoutSpeed the sound stops. Between cutoutSpeed and minSpeed, pitch ramps from
	/// cutoutPitch and volume from 0. Above minSpeed both interpolate up to their max values and
	/// are clamped there. For example, with cutout 1, min 5 and max 25, a speed of 3 gives half of
	/// minVolume, and a speed of 15 gives the midpoint between the min and max values.
	/// </summary>
	void ProcessSpeedBasedAudio(AudioSource audio,
		float speed,
		float cutoutSpeed,
		float minSpeed,
		float maxSpeed,
		float cutoutPitch,
		float minPitch,
		float maxPitch,
		float minVolume,
		float maxVolume)
	{
		if (audio == null)
			return;

		if (speed < cutoutSpeed)
		{
			if (audio.isPlaying) audio.Stop();
		}
		else
		{
			if (speed < minSpeed)
			{
				float ratio = Mathf.InverseLerp (cutoutSpeed, minSpeed, speed);
				audio.pitch = Mathf.Lerp (cutoutPitch, minPitch, ratio);
				audio.volume = Mathf.Lerp (0, minVolume, ratio);
			}
			else
			{
				float ratio = Mathf.InverseLerp (minSpeed, maxSpeed, speed);
				audio.pitch = Mathf.Lerp (minPitch, maxPitch, ratio);
				audio.volume = Mathf.Lerp (minVolume, maxVolume, ratio);
			}

			if (!audio.isPlaying)
				audio.Play ();

			audio.loop = true;
		}
	}

	/// <summary>
	/// Each call turns the camera 0.5 degrees around its local Y axis; a positive sentido turns
	/// negative. It stores the quaternion's y component, not an angle, for
	/// CentralizaPosicaoRotacaoCameraMotorista.
	/// </summary>
	public void SetBancoGiroHoriozntal(int sentido){
		float valor;

		if(sentido > 0){
			valor = -0.5f;
		}else{
			valor = 0.5f;
		}

		posicaoCamF1.Rotate( new Vector3(0, valor, 0), Space.Self );

		posicaoMotoristaRotY = posicaoCamF1.localRotation.y;
	
	}

	/// <summary>
	/// Same as the horizontal turn, around local X, storing the x component.
	/// </summary>
	public void SetBancoGiroVertical(int sentido){
		float valor;

		if(sentido > 0){
			valor = -0.5f;
		}else{
			valor = 0.5f;
		}

		posicaoCamF1.Rotate( new Vector3(valor, 0, 0), Space.Self );

		posicaoMotoristaRotX = posicaoCamF1.localRotation.x;

	}

	/// <summary>
	/// Rebuilds the position from the stored fields, and builds the rotation from identity with the
	/// stored x and y components; z and w keep their identity values.
	/// </summary>
	public void CentralizaPosicaoRotacaoCameraMotorista(){

		Vector3 newCameraPos = Vector3.zero;
		newCameraPos.x = posicaoMotoristaPosX;
		newCameraPos.y = posicaoMotoristaPosY;
		newCameraPos.z = posicaoMotoristaPosZ;
		posicaoCamF1.localPosition = newCameraPos;

		Quaternion newCameraRot = Quaternion.identity;
		newCameraRot.x = posicaoMotoristaRotX;
		newCameraRot.y = posicaoMotoristaRotY;
		posicaoCamF1.localRotation = newCameraRot;
	}

	/// <summary>
	/// Moves the camera 0.05 units per step along local X, then reads the position back into the
	/// field, as in SetBancoCimaBaixo.
	/// </summary>
	public void SetBancoLados(int sentido){
		
		Vector3 newPosition = posicaoCamF1.localPosition;

		this.posicaoMotoristaPosX += (sentido * 0.05f);

		newPosition.x = this.posicaoMotoristaPosX;

		posicaoCamF1.localPosition = newPosition;

		this.posicaoMotoristaPosX = posicaoCamF1.localPosition.x;



	}


	/// <summary>
	/// Changes the interior FOV by sentido. On any exception it resets tempFOVinterior to
	/// defaultFOVinterior and applies the FOV again.
	/// </summary>
	public void SetBancoAjusteFOV( int sentido )
	{
		try{
		

				MEPCONTROL.tempFOVinterior += sentido;

				scriptMobileControls.SetFovInterno();


		}catch( System.Exception e){
			MEPCONTROL.tempFOVinterior = MEPCONTROL.defaultFOVinterior;
			scriptMobileControls.SetFovInterno();
		}
	}

	/// <summary>
	/// Same 0.05-unit step and read-back, along local Z.
	/// </summary>
	public void SetBancoFrenteTras(int sentido){

		
		Vector3 newPosition = posicaoCamF1.localPosition;

		this.posicaoMotoristaPosZ += (sentido * 0.05f);

		newPosition.z = this.posicaoMotoristaPosZ;

		posicaoCamF1.localPosition = newPosition;

		this.posicaoMotoristaPosZ = posicaoCamF1.localPosition.z;

	}

	/// <summary>
	/// Same 0.05-unit step, along local Y.
	/// </summary>
	public void SetBancoCimaBaixo(int sentido){
		
		Vector3 newPosition = posicaoCamF1.localPosition;

		this.posicaoMotoristaPosY += (sentido * 0.05f);
		
		newPosition.y = this.posicaoMotoristaPosY;
		
		posicaoCamF1.localPosition = newPosition;


		//confere se a posicao da camera é o que realmente foi ajustado, pode ser que a camera pai tenha limites de distancia
		this.posicaoMotoristaPosY = posicaoCamF1.localPosition.y;

	}
}
