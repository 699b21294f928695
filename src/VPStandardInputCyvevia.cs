using UnityEngine;
using VehiclePhysics;

/// <summary>
/// Entrada do ônibus VPP: a cada quadro passa ao veículo os comandos que CyveviaMobileControls
/// calculou (volante, acelerador, freio, embreagem), o freio de mão do ônibus e a chave dos botões
/// liga/desliga motor. As marchas vêm dos botões, por TocaMarcha1..6, TocaMarchaN e TocaMarchaR.
/// </summary>
public class VPStandardInputCyvevia : MonoBehaviour
{
	public VehicleBase target;
	private CYVEVIAControlesBus scriptControlesBus;

	void OnEnable()
	{
		if (target == null)
			target = GetComponent<VehicleBase>();
		scriptControlesBus = GetComponent<CYVEVIAControlesBus>();
	}

	void Update()
	{
		if (target == null || scriptControlesBus != null && !scriptControlesBus.enabled)
			return;
		target.data.Set(Channel.Input, InputData.Steer, (int)(Mathf.Clamp(CyveviaMobileControls.inputVolante, -1f, 1f) * 10000));
		target.data.Set(Channel.Input, InputData.Throttle, (int)(Mathf.Clamp01(CyveviaMobileControls.inputAcelerador) * 10000));
		target.data.Set(Channel.Input, InputData.Brake, (int)(Mathf.Clamp01(CyveviaMobileControls.inputFreio) * 10000));
		target.data.Set(Channel.Input, InputData.Clutch, (int)(Mathf.Clamp01(CyveviaMobileControls.inputEmbreagem) * 10000));
		if (scriptControlesBus != null)
			target.data.Set(Channel.Input, InputData.Handbrake, scriptControlesBus.freioDeMaoAtivado ? 10000 : 0);

		// A chave: 1 dá a partida, -1 desliga, 0 deixa como está.
		int chave = 0;
		if (BotaoDesligaMotor.botaoDesligaMotorTahApertado)
			chave = -1;
		else if (BotaoLigaMotor.botaoLigaMotorTahApertado)
			chave = 1;
		target.data.Set(Channel.Input, InputData.Key, chave);
	}

	/// <summary>
	/// Câmbio manual: -1 é ré, 0 neutro. No automático, 2 é R, 3 é N e 4 é D, e qualquer marcha à
	/// frente vale D.
	/// </summary>
	private void TocaMarcha(int marcha)
	{
		target.data.Set(Channel.Input, InputData.ManualGear, marcha);
		target.data.Set(Channel.Input, InputData.AutomaticGear, marcha < 0 ? 2 : marcha == 0 ? 3 : 4);
	}

	public void TocaMarcha1() { TocaMarcha(1); }
	public void TocaMarcha2() { TocaMarcha(2); }
	public void TocaMarcha3() { TocaMarcha(3); }
	public void TocaMarcha4() { TocaMarcha(4); }
	public void TocaMarcha5() { TocaMarcha(5); }
	public void TocaMarcha6() { TocaMarcha(6); }
	public void TocaMarchaN() { TocaMarcha(0); }
	public void TocaMarchaR() { TocaMarcha(-1); }
}
