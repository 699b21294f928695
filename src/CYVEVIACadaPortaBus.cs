/*
 * Animates one bus door's leaves toward open or closed, switches its light and reports its state
 * to CYVEVIAControlesBus. Callers set tahAberta and call SetPodeAnimar. For the next 7 seconds,
 * Update mirrors tahAberta into the light and the matching L1..R4 flag and eases each leaf pair
 * toward the target pose; after that it stops touching them.
 */
using System;
using UnityEngine;

public class CYVEVIACadaPortaBus : MonoBehaviour
{
	public enum idPorta
	{
		R1 = 0,
		R2 = 1,
		R3 = 2,
		R4 = 3,
		L1 = 4,
		L2 = 5,
		L3 = 6,
		L4 = 7
	}

	/// <summary>
	/// Picks which open flag on CYVEVIAControlesBus this door writes.
	/// </summary>
	public idPorta tipoPorta;

	public bool ehEntrada;

	public bool ehSaida;

	public GameObject luzDaPorta;

	public bool temLuzDaPorta;

	public Transform[] objPortaFolha1;

	public Transform[] objPortaFolha2;

	public float grausGirarFolha1;

	public float grausGirarFolha2;

	private float rotacaoYpadrao;

	private float rotacaoZpadrao;

	public bool tahAberta;

	private Quaternion targetRotF1;

	private Quaternion targetRotF2;

	public CYVEVIAControlesBus scriptCyveviaControlesBus;

	public bool podeAnimar;

	public bool animaAbrindo;

	/// <summary>
	/// Chooses the pose set: true puts X at rotacaoXpadrao with the opening angle on Y, false
	/// starts from identity with the angle on Z.
	/// </summary>
	public bool veioDoBlender = true;

	private float rotacaoXpadrao = -90f;

	private float tempoAberturaF1 = 0.8f;

	private float tempoAberturaF2 = 0.8f;

	private readonly string strFuncaoCancelaPodeAnimar = "CancelaPodeAnimar";

	private void OnDrawGizmos()
	{
		Gizmos.color = Color.green;
		Gizmos.DrawCube(transform.position, new Vector3(0.3f, 0.3f, 0.3f));
	}

	private void Start()
	{
		temLuzDaPorta = (luzDaPorta != null);
	}

	private void Awake()
	{
		if (scriptCyveviaControlesBus == null)
		{
			scriptCyveviaControlesBus = (CYVEVIAControlesBus)UnityEngine.Object.FindObjectOfType(typeof(CYVEVIAControlesBus));
		}
	}

	public void SetPodeAnimar()
	{
		// CancelInvoke drops any pending CancelaPodeAnimar, so each call restarts the full
		// 7-second window.
		CancelInvoke();
		podeAnimar = true;
		Invoke(strFuncaoCancelaPodeAnimar, 7f);
	}

	private void CancelaPodeAnimar()
	{
		podeAnimar = false;
	}

	private void Update()
	{
		// Copied every frame, even while animation is off.
		animaAbrindo = tahAberta;
		if (!podeAnimar)
		{
			return;
		}
		if (temLuzDaPorta)
		{
			try
			{
				luzDaPorta.SetActive(tahAberta);
			}
			catch
			{
			}
		}
		switch (tipoPorta)
		{
		case idPorta.L1:
			scriptCyveviaControlesBus.L1open = tahAberta;
			break;
		case idPorta.L2:
			scriptCyveviaControlesBus.L2open = tahAberta;
			break;
		case idPorta.L3:
			scriptCyveviaControlesBus.L3open = tahAberta;
			break;
		case idPorta.L4:
			scriptCyveviaControlesBus.L4open = tahAberta;
			break;
		case idPorta.R1:
			scriptCyveviaControlesBus.R1open = tahAberta;
			break;
		case idPorta.R2:
			scriptCyveviaControlesBus.R2open = tahAberta;
			break;
		case idPorta.R3:
			scriptCyveviaControlesBus.R3open = tahAberta;
			break;
		case idPorta.R4:
			scriptCyveviaControlesBus.R4open = tahAberta;
			break;
		}
		try
		{
			if (animaAbrindo)
			{
				for (int i = 0; i < objPortaFolha1.Length; i++)
				{
					if (veioDoBlender)
					{
						targetRotF1 = Quaternion.Euler(rotacaoXpadrao, grausGirarFolha1, rotacaoZpadrao);
					}
					else
					{
						targetRotF1 = Quaternion.Euler(0f, 0f, grausGirarFolha1);
					}
					// Slerp with t = 0.8 × deltaTime eases exponentially: about 1.3% of the
					// remaining angle per frame at 60 fps, leaving roughly e^-5.6 (under 0.5%) of
					// it when the 7-second window ends.
					objPortaFolha1[i].localRotation = Quaternion.Slerp(objPortaFolha1[i].localRotation, targetRotF1, tempoAberturaF1 * Time.deltaTime);
					if (veioDoBlender)
					{
						targetRotF2 = Quaternion.Euler(rotacaoXpadrao, grausGirarFolha2, rotacaoZpadrao);
					}
					else
					{
						targetRotF2 = Quaternion.Euler(0f, 0f, grausGirarFolha2);
					}
					// objPortaFolha2 is indexed inside objPortaFolha1's loop, so the two arrays
					// pair leaves by position.
					objPortaFolha2[i].localRotation = Quaternion.Slerp(objPortaFolha2[i].localRotation, targetRotF2, tempoAberturaF2 * Time.deltaTime);
				}
			}
			else
			{
				for (int j = 0; j < objPortaFolha1.Length; j++)
				{
					if (veioDoBlender)
					{
						// The closed pose uses the stored default angles rather than
						// grausGirarFolha1 or grausGirarFolha2.
						targetRotF1 = Quaternion.Euler(rotacaoXpadrao, rotacaoYpadrao, rotacaoZpadrao);
					}
					else
					{
						targetRotF1 = Quaternion.Euler(0f, 0f, 0f);
					}
					objPortaFolha1[j].localRotation = Quaternion.Slerp(objPortaFolha1[j].localRotation, targetRotF1, tempoAberturaF1 * Time.deltaTime);
					if (veioDoBlender)
					{
						targetRotF2 = Quaternion.Euler(rotacaoXpadrao, rotacaoYpadrao, rotacaoZpadrao);
					}
					else
					{
						targetRotF2 = Quaternion.Euler(0f, 0f, 0f);
					}
					objPortaFolha2[j].localRotation = Quaternion.Slerp(objPortaFolha2[j].localRotation, targetRotF2, tempoAberturaF2 * Time.deltaTime);
				}
			}
		}
		catch
		{
		}
	}
}
