/*
 * Bus stop that fills its standing and seated passenger slots from PassageirosPool when the camera
 * comes within 250 units, and records the bus (tagged Player) that sits in its trigger. Awake
 * starts a repeating distance check. On approach that check hands SpawnPedsAgora to Async.Run
 * once, and it re-arms only after the camera has moved away again. Each spawned passenger, and any
 * passenger that walks into the trigger, gets this stop as meuPonto, and the parked bus's door
 * controller is told which side the stop is on.
 */
using UnityEngine;
using Xefier.Threading.Asynchronous;

public class CYVEVIABusStop : MonoBehaviour
{
	public string nomeDaParada = string.Empty;

	public bool ehEsquerda;

	public int qtdePedsEntrando = 90;

	public int qtdePedsSaindo = 10;

	public Transform posicoesEmPe;

	public Transform posicoesSentados;

	public bool ehFinal;

	/// <summary>
	/// Set on approach and cleared only when the camera is out of range, so each approach spawns at
	/// most once.
	/// </summary>
	private bool jaSpawnou;

	private float distanciaPraChecar = 250f;

	public bool temBusaoNoPonto;

	public GameObject busaoQueTaNoPonto;

	public CYVEVIACtrlPortasPeds scriptPortasBusaoNoPonto;

	private void OnTriggerEnter(Collider c)
	{
		try
		{
			if (c.CompareTag("Player"))
			{
				// If the bus has no CYVEVIACtrlPortasPeds, setting EhPontoEsquerdo throws and the
				// catch clears all three bus fields.
				temBusaoNoPonto = true;
				busaoQueTaNoPonto = c.gameObject;
				scriptPortasBusaoNoPonto = c.gameObject.GetComponent<CYVEVIACtrlPortasPeds>();
				scriptPortasBusaoNoPonto.EhPontoEsquerdo = ehEsquerda;
			}
		}
		catch
		{
			temBusaoNoPonto = false;
			busaoQueTaNoPonto = null;
			scriptPortasBusaoNoPonto = null;
		}
		try
		{
			if (c.CompareTag("CYVEVIAPeds"))
			{
				Passageiros passageiro = c.GetComponent<Passageiros>();
				passageiro.meuPonto = this;
			}
		}
		catch
		{
		}
	}

	private void OnTriggerExit(Collider c)
	{
		try
		{
			if (c.CompareTag("Player"))
			{
				temBusaoNoPonto = false;
				busaoQueTaNoPonto = null;
			}
		}
		catch
		{
		}
	}

	private void VeSePodeCriarPeds()
	{
		try
		{
			bool cameraPerto = Vector3.Distance(transform.position, MEPAI_Traffic_System_Controller.transformCamera.position) < distanciaPraChecar;
			if (cameraPerto && !jaSpawnou)
			{
				jaSpawnou = true;
				Async.Run(SpawnPedsAgora);
			}
			else if (!cameraPerto)
			{
				jaSpawnou = false;
			}
		}
		catch
		{
		}
	}

	private void SpawnClonePedestreAleatorio(Vector3 posicao, Quaternion rotacao, bool ehParado = false, bool ehSentado = false, Transform objParente = null)
	{
		try
		{
			// A slot that already holds a passenger is skipped; a null parent throws here, is
			// caught, and spawning goes on with no parent.
			if (objParente.childCount >= 1)
			{
				return;
			}
		}
		catch
		{
		}
		GameObject passageirosFromPool = PassageirosPool.GetPassageirosFromPool();
		// An empty pool yields null and nothing is placed.
		if (passageirosFromPool != null)
		{
			passageirosFromPool.transform.position = posicao;
			passageirosFromPool.transform.rotation = rotacao;
			try
			{
				Passageiros passageiro = passageirosFromPool.GetComponent<Passageiros>();
				passageiro.meuPonto = this;
				passageiro.vaiDescerNaEsquerda = ehEsquerda;
				if (ehParado)
				{
					passageirosFromPool.GetComponent<PedsCYVEVIASegueWayPoint>().tipoMovimento = 0;
				}
				if (ehSentado)
				{
					passageirosFromPool.GetComponent<PedsCYVEVIASegueWayPoint>().tahSentado = true;
				}
			}
			catch
			{
			}
			// Parenting to the slot is what lets the childCount check above treat it as taken next
			// time.
			passageirosFromPool.transform.SetParent(objParente);
			passageirosFromPool.SetActive(true);
		}
	}

	private void SpawnPedsAgora()
	{
		int qtdeEmPe = 0;
		int qtdeSentados = 0;
		// Target per group, e.g. 90 entering × random 1.1 × porcentagemPassageiros 0.5 = 49.5,
		// rounded to 50; standing and seated slots are each capped at this number separately.
		int qtdeMaxima = (int)Mathf.Round(qtdePedsEntrando * UnityEngine.Random.Range(0.7f, 1.3f) * MEPCONTROL.porcentagemPassageiros);
		try
		{
			foreach (Transform posicaoEmPe in posicoesEmPe)
			{
				if (qtdeEmPe < qtdeMaxima)
				{
					SpawnClonePedestreAleatorio(posicaoEmPe.position, posicaoEmPe.rotation, true, false, posicaoEmPe);
					// Counts slots visited, including occupied ones that
					// SpawnClonePedestreAleatorio skipped, so the cap always runs from the first
					// slot.
					qtdeEmPe++;
					continue;
				}
				break;
			}
		}
		catch
		{
		}
		try
		{
			foreach (Transform posicoesSentado in posicoesSentados)
			{
				if (qtdeSentados < qtdeMaxima)
				{
					SpawnClonePedestreAleatorio(posicoesSentado.position, posicoesSentado.rotation, true, true, posicoesSentado);
					qtdeSentados++;
					continue;
				}
				break;
			}
		}
		catch
		{
		}
	}

	private void Awake()
	{
		// A random interval of 0.5 to 2 seconds spreads the checks of many stops over different
		// frames.
		InvokeRepeating("VeSePodeCriarPeds", 1f, UnityEngine.Random.Range(0.5f, 2f));
		// Unity only raises trigger events when one of the two colliders has a Rigidbody;
		// kinematic and without gravity, it stays where it was placed.
		Rigidbody rigidbody = gameObject.AddComponent<Rigidbody>();
		rigidbody.isKinematic = true;
		rigidbody.useGravity = false;
	}
}
