/*
 * Builds a drivable bus GameObject at runtime from a main configuration file under the persistent
 * data folder and the model, wheel, light, transmission, sound and skin files that file names.
 * LoadBusModV1 is the entry point and runs a fixed sequence. It reads the main file, instantiates
 * a base prefab chosen by axle count, loads skins and then .3ds and .fbx meshes, and positions
 * wheel colliders, mirrors, cameras and lights. It then configures the vehicle controller and
 * engine audio, and finally walks every child transform to reparent or bind parts by marker
 * substrings in their names. One INIParser is opened and closed once per file in turn, and the
 * Le... helpers turn a section's keys into vectors. Fields carry state between these steps,
 * including the shaders found in Awake, the skin slots with their flags, the textures folder and
 * the panel texture paths.
 */
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class CarregaModBusV1 : MonoBehaviour
{
	/// <summary>
	/// Assigned only when the 4x2 or 6x2 prefab is instantiated. Later steps dereference it without
	/// null checks, so the prefab must carry this component. CriaLuzesDeTexturaPlana reads its
	/// anchor transforms, so it may only run after LoadBusModV1 has set this field.
	/// </summary>
	private SetupModsCyveviaBus scriptSetupMods;

	/// <summary>
	/// Built in LoadBusModV1 as base folder plus the textures subfolder plus a trailing slash.
	/// CriaLuzesDeTexturaPlana and the special-texture paths prepend it to bare file names, so it
	/// must be set before either runs.
	/// </summary>
	private String filestexturesFolder;
	/// <summary>
	/// These are looked up by name once in Awake and reused for every part. Shader.Find returns
	/// null when a shader is not available to the build, and the material steps then assign that
	/// null.
	/// </summary>
	private Shader shaderDiffuse;
	private Shader shaderTransparentDiffuse;
	private Shader shaderStandard;
	private Shader shaderEmissive;
	/// <summary>
	/// Ten skin slots, one for each name marker SK1 to SK9 and SK0, filled by CarregaSkinAgora from
	/// the owner's skin file.
	/// </summary>
	private Texture2D sk1;
	private Texture2D sk2;
	private Texture2D sk3;
	private Texture2D sk4;
	private Texture2D sk5;
	private Texture2D sk6;
	private Texture2D sk7;
	private Texture2D sk8;
	private Texture2D sk9;
	private Texture2D sk0;
	/// <summary>
	/// Set to true only when CarregaSkinAgora read the slot's file. AjeitaSkin skips any slot whose
	/// flag is false, so an unfilled slot leaves the model's own texture in place.
	/// </summary>
	private Boolean temSk1;
	private Boolean temSk2;
	private Boolean temSk3;
	private Boolean temSk4;
	private Boolean temSk5;
	private Boolean temSk6;
	private Boolean temSk7;
	private Boolean temSk8;
	private Boolean temSk9;
	private Boolean temSk0;
	private Texture2D txCockpitOn;
	private Texture2D txPointersOn;
	private Texture2D txExternalOn;
	private Texture2D txInternalOn;
	private Texture2D txStopRequestOn;
	private Texture2D txPassengerOn;

	/// <summary>
	/// Full paths to the special textures, built from the specialTextures section. They are loaded
	/// near the end of LoadBusModV1 and handed to the bus controls.
	/// </summary>
	private String FiletxCockpitOn;
	private String FiletxPointersOn;
	private String FiletxExternalOn;
	private String FiletxInternalOn;
	private String FiletxStopRequestOn;
	private String FiletxPassengerOn;
	/// <summary>
	/// Fallback returned for missing string keys. Appended to a folder it forms a path that
	/// normally does not exist, so the File.Exists checks that follow skip that step.
	/// </summary>
	private String semValor = "zzz";

	/// <summary>
	/// Keyword enabled on panel and lamp materials so the Standard shader renders their emission.
	/// </summary>
	private String sEmissionShader = "_EMISSION";

	/// <summary>
	/// Runs when the component wakes. The shader fields are filled here, so LoadBusModV1 must be
	/// called afterwards or the material steps assign null shaders.
	/// </summary>
	void Awake()
	{
		shaderDiffuse = Shader.Find ("Diffuse");
		shaderTransparentDiffuse = Shader.Find ("Transparent/Diffuse");
		shaderStandard = Shader.Find ("Standard");
		shaderEmissive = Shader.Find ("Self-Illumin/Diffuse");
	}

	/// <summary>
	/// Loads one skin image into the slot passed by reference. If the file is absent, both
	/// references are left untouched. If reading or decoding throws, the slot is cleared and its
	/// flag set to false. Only the path that reads the file sets the flag to true.
	/// </summary>
	private void CarregaSkinAgora(ref Texture2D textura, ref Boolean boolDaTextura, String nomeArquivo)
	{
		try
		{
			if (File.Exists (nomeArquivo))
			{
				byte[] bytes = File.ReadAllBytes (nomeArquivo);
				// The 1x1 size is only a placeholder, because LoadImage resizes the texture to the
				// decoded image's dimensions.
				textura = new Texture2D (1, 1, TextureFormat.RGB24, false);
				textura.LoadImage (bytes);
				boolDaTextura = true;
				Debug.Log ("Skin carregada: " + textura.name + " - " + nomeArquivo);
			}
		}
		catch
		{
			textura = null;
			boolDaTextura = false;
		}
	}

	/// <summary>
	/// Copies one wheel section onto a wheel collider, using the fallbacks passed to ReadValue for
	/// missing keys. Only the x of the collider centre comes from the file, and y and z stay zero.
	/// Everything runs in one try, so an exception partway leaves the earlier properties set and
	/// the rest at the prefab's values.
	/// </summary>
	private void ConfiguraRoda(ref VPWheelCollider w, ref INIParser ini, String key)
	{
		try
		{
			Vector3 V3;
			V3 = Vector3.zero;
			V3.x = (float)ini.ReadValue (key, "posX", -1);
			V3.y = (float)ini.ReadValue (key, "posY", 3);
			V3.z = (float)ini.ReadValue (key, "posZ", 0.5);
			w.transform.localPosition = V3;
			w.mass = (float)ini.ReadValue (key, "mass", 20);
			w.radius = (float)ini.ReadValue (key, "radius", 0.5);
			V3 = Vector3.zero;
			V3.x = (float)ini.ReadValue (key, "wcenterx", -0.107);
			w.center = V3;
			w.suspensionDistance = (float)ini.ReadValue (key, "suspensionDistance", 0.20f);
			w.suspensionAnchor = (float)ini.ReadValue (key, "suspensionAnchor", 1);
			w.springRate = (float)ini.ReadValue (key, "springRate", 9250);
			w.damperRate = (float)ini.ReadValue (key, "damperRate", 925);
			w.groundPenetration = (float)ini.ReadValue (key, "groundPenetration", 0.02f);
		}
		catch {
		}
	}

	/// <summary>
	/// Reads sizeX, sizeY and sizeZ, defaulting to 0. A section without these keys therefore yields
	/// a zero-size box, and this result becomes the collider size in LoadBusModV1. A parse
	/// exception also yields Vector3.zero.
	/// </summary>
	public Vector3 LeTamanhoVector3(ref INIParser ini, String section)
	{
		Vector3 tamanho;
		try
		{
			tamanho = new Vector3(
				(float)ini.ReadValue (section, "sizeX", 0.0),
				(float)ini.ReadValue (section, "sizeY", 0.0),
				(float)ini.ReadValue (section, "sizeZ", 0.0)
			);
			return tamanho;
		}
		catch
		{
			return Vector3.zero;
		}
	}

	/// <summary>
	/// No try here: a parse failure propagates to the caller. The file gives each component from 0
	/// to 255, 230 when absent; Unity's color takes 0 to 1.
	/// </summary>
	public Color LeCorRGB(ref INIParser ini, String secao)
	{
		// For example, colorR=128 gives 128/255, about 0.502. The three-argument Color constructor
		// leaves alpha at 1.
		return new Color (
			(float)ini.ReadValue (secao, "colorR", 230) / 255f,
			(float)ini.ReadValue (secao, "colorG", 230) / 255f,
			(float)ini.ReadValue (secao, "colorB", 230) / 255f
		);
	}

	/// <summary>
	/// Shared by most placement steps (mirrors, cameras, smoke, centre of mass, lights, steering
	/// wheel). The keys posX, posY and posZ default to 0, and a parse exception also yields the
	/// origin, so a missing section places the object at its parent's origin.
	/// </summary>
	public Vector3 LePosicaoVector3(ref INIParser ini, String section)
	{		
		Vector3 posicao;
		try
		{			
			posicao = new Vector3(
				(float)ini.ReadValue (section, "posX", 0.0),
				(float)ini.ReadValue (section, "posY", 0.0),
				(float)ini.ReadValue (section, "posZ", 0.0)
			);
			return posicao;
		}
		catch
		{
			return Vector3.zero;
		}
	}

	/// <summary>
	/// Reads rotX, rotY and rotZ as Euler angles in degrees, because callers assign the result to
	/// localEulerAngles or eulerAngles. Missing keys and parse failures both give no rotation.
	/// </summary>
	public Vector3 LeRotacaoVector3(ref INIParser ini, String section)
	{		
		Vector3 rotacao = new Vector3();
		try
		{
			rotacao = new Vector3(
				(float)ini.ReadValue (section, "rotX", 0.0),
				(float)ini.ReadValue (section, "rotY", 0.0),
				(float)ini.ReadValue (section, "rotZ", 0.0)
			);
			return rotacao;
		}
		catch
		{
			return Vector3.zero;
		}
	}

	/// <summary>
	/// Missing keys default to 1 and keep unit scale. A parse exception instead returns
	/// Vector3.zero, which collapses the object to nothing.
	/// </summary>
	public Vector3 LeScaleVector3(ref INIParser ini, String section)
	{		
		Vector3 escala;
		try
		{
			escala = new Vector3(
				(float)ini.ReadValue (section, "scaleX", 1.0),
				(float)ini.ReadValue (section, "scaleY", 1.0),
				(float)ini.ReadValue (section, "scaleZ", 1.0)
			);
			return escala;
		}
		catch
		{
			return Vector3.zero;
		}
	}

	/// <summary>
	/// Places rotX, rotY and rotZ directly into the quaternion's x, y and z components and borrows
	/// w from the start rotation. These are raw components, not angles, and the result is not
	/// normalized. A parse exception returns the start rotation unchanged.
	/// </summary>
	public Quaternion LeQuaternion(ref INIParser ini, String section, Quaternion startQuaternion)
	{
		Quaternion rotacao;
		try
		{
			rotacao = new Quaternion (
				(float)ini.ReadValue (section, "rotX", 0.0),
				(float)ini.ReadValue (section, "rotY", 0.0),
				(float)ini.ReadValue (section, "rotZ", 0.0),
				startQuaternion.w
			);
			return rotacao;
		}
		catch
		{
			return startQuaternion;
		}
	}

	/// <summary>
	/// Gives every renderer whose object name contains ZTR the transparent diffuse shader, and
	/// every one containing TAC the self-illuminated shader. A name containing both markers ends
	/// with the emissive shader because that check runs second. Reading Renderer.materials gives
	/// per-renderer material instances, so the change does not reach shared material assets.
	/// </summary>
	public void AjeitaShadersMateriais(ref GameObject modelo)
	{
		//para transparente //grafiti
		try
		{
			MeshRenderer[] mrs = modelo.transform.GetComponentsInChildren<MeshRenderer> ();
			foreach (MeshRenderer mr in mrs)
			{
				if (mr.gameObject.name.Contains ("ZTR"))
				{
					foreach (Material m in mr.materials)
					{
						m.shader = shaderTransparentDiffuse;
					}
				}
				if (mr.gameObject.name.Contains ("TAC"))
				{
					foreach (Material m in mr.materials)
					{
						m.shader = shaderEmissive;
					}
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Puts each loaded skin on the main texture of every material of every renderer whose name
	/// contains that slot's marker. The checks run in order from SK1 to SK0, so a name such as SK10
	/// matches SK1 first and then SK0, and ends with the SK0 texture. This must run after the skins
	/// are loaded, which LoadBusModV1 does before importing models.
	/// </summary>
	public void AjeitaSkin(ref GameObject modelo)
	{
		//para as skins
		try
		{
			MeshRenderer[] mrs = modelo.transform.GetComponentsInChildren<MeshRenderer> ();
			foreach (MeshRenderer mr in mrs)
			{
				if (this.temSk1 && mr.gameObject.name.Contains ("SK1"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk1;
					}
				}
				if (this.temSk2 && mr.gameObject.name.Contains ("SK2"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk2;
					}
				}
				if (this.temSk3 && mr.gameObject.name.Contains ("SK3"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk3;
					}
				}
				if (this.temSk4 && mr.gameObject.name.Contains ("SK4"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk4;
					}
				}
				if (this.temSk5 && mr.gameObject.name.Contains ("SK5"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk5;
					}
				}
				if (this.temSk6 && mr.gameObject.name.Contains ("SK6"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk6;
					}
				}
				if (this.temSk7 && mr.gameObject.name.Contains ("SK7"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk7;
					}
				}
				if (this.temSk8 && mr.gameObject.name.Contains ("SK8"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk8;
					}
				}
				if (this.temSk9 && mr.gameObject.name.Contains ("SK9"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk9;
					}
				}
				if (this.temSk0 && mr.gameObject.name.Contains ("SK0"))
				{
					foreach (Material m in mr.materials)
					{
						m.mainTexture = this.sk0;
					}
				}
			}
		}
		catch
		{
		}
	}

    /// <summary>
    /// Each call reads the file again and creates a new texture; nothing is cached between calls.
    /// It returns null when the file does not exist or loading throws, so callers receive null for
    /// absent special textures.
    /// </summary>
    private Texture2D CarregaOuUsaImagemDaRAM(String arquivo)
	{
		Texture2D textura = null;
		try
		{
			if (File.Exists(arquivo))
			{
				byte[] bytes = File.ReadAllBytes (arquivo);
				textura = new Texture2D (1, 1, TextureFormat.RGB24, false);
				textura.LoadImage (bytes);
				Debug.Log ("Imagem carregada: " + arquivo);
			}
		}
		catch
		{
			textura = null;
		}
		return textura;
	}

	/// <summary>
	/// Loads a clip through RuntimeAudioClipLoader and, when a source is given, sets that source's
	/// clip, its audible distance range and its local position. With a null source the loaded clip
	/// is not used. Exceptions propagate to the caller's try.
	/// </summary>
	private void carregaEConfiguraAudio(String arquivo, Vector3 posicao, AudioClip ondeColocar, AudioSource aSource = null, float minDist = 1f, float maxDist = 50f)
	{
		AudioClip clip = RuntimeAudioClipLoader.Manager.Load (arquivo, false, false, true);
		Debug.Log ("Carregou o audio " + arquivo);
		if (aSource != null)
		{
			aSource.minDistance = minDist;
			aSource.maxDistance = maxDist;
			aSource.clip = clip;
			aSource.transform.localPosition = posicao;
		}
	}

	/// <summary>
	/// Creates a point light under the given parent from one section. With the fallbacks passed to
	/// ReadValue, a missing section still produces a light at the parent's origin with range 5,
	/// intensity 1 and colour 230/255 grey. Any exception, including one from LeCorRGB, destroys
	/// the new object.
	/// </summary>
	private void CriaPointLight(ref INIParser ini, String secao, Transform parentesco)
	{
		GameObject go = new GameObject ();
		try
		{
			go.transform.SetParent (parentesco);
			go.transform.localPosition = this.LePosicaoVector3 (ref ini, secao);
			//
			Light light = go.AddComponent<Light> ();
			light.range = (float)ini.ReadValue (secao, "range", 5);
			light.intensity = (float)ini.ReadValue (secao, "intensity", 1.0);
			light.shadows = LightShadows.None;
			// The light affects only objects on the IluminacaoBusao layer. If that layer is
			// undefined, NameToLayer returns -1, and because C# masks the shift count to 31 the
			// mask then selects layer 31.
			light.cullingMask = 1 << LayerMask.NameToLayer ("IluminacaoBusao");
			light.color = this.LeCorRGB (ref ini, secao);
		}
		catch
		{
			Destroy (go);
		}		
	}

	/// <summary>
	/// Numbering jumps from 1 to 3, so no member has the value 2 and the later members are 4, 5 and
	/// 6. This matters only where an int is cast to the enum.
	/// </summary>
	public enum TiposDeLuz
	{
		farolAlto,
		farolBaixo,
		re = 3,
		setaDireita,
		setaEsquerda,
		freio
	}

	/// <summary>
	/// Creates one textured quad for each numbered section nome1, nome2 and so on, stopping at the
	/// first missing number. For example, with right_blinker_1, _2 and _4 present, only two quads
	/// are made. Each quad is parented under the anchor for its light type. A quad whose setup
	/// throws is destroyed, but the count still advances, so later sections are processed. A
	/// failure to instantiate the prefab ends the loop.
	/// </summary>
	private void CriaLuzesDeTexturaPlana(ref INIParser ini, String nome, TiposDeLuz tipo)
	{
		try
		{
			Boolean continua = true;
			int j = 1;
			while (continua)
			{
				String secao = nome + j.ToString ();
				try
				{
					if (ini.IsSectionExists (secao))
					{
						// The prefab is loaded from Resources on every iteration. If it is
						// missing, Instantiate throws and the middle catch stops the loop.
						GameObject luz = UnityEngine.Object.Instantiate ((Resources.Load ("acessoriosRT/QuadLuzes") as GameObject));
						try
						{
							switch (tipo)
							{
								case TiposDeLuz.farolAlto:
									luz.transform.SetParent (this.scriptSetupMods.parentFarolAlto);
									break;
								case TiposDeLuz.farolBaixo:
									luz.transform.SetParent (this.scriptSetupMods.parentFarolBaixo);
									break;
								case TiposDeLuz.re:
									luz.transform.SetParent (this.scriptSetupMods.parentRe);
									break;
								case TiposDeLuz.setaDireita:
									luz.transform.SetParent (this.scriptSetupMods.parentSetaDireita);
									break;
								case TiposDeLuz.setaEsquerda:
									luz.transform.SetParent (this.scriptSetupMods.parentSetaEsquerda);
									break;
								case TiposDeLuz.freio:
									luz.transform.SetParent (this.scriptSetupMods.parentFreio);
									break;
							}
							luz.transform.localPosition = this.LePosicaoVector3 (ref ini, secao);
							luz.transform.localEulerAngles = this.LeRotacaoVector3 (ref ini, secao);
							luz.transform.localScale = this.LeScaleVector3 (ref ini, secao);
							// The picture name is resolved in the textures folder, so
							// filestexturesFolder must already be set by LoadBusModV1. A quad
							// without a readable picture keeps the prefab's texture.
							String filePic = this.filestexturesFolder + ini.ReadValue (secao, "picture", this.semValor);
							if (System.IO.File.Exists (filePic))
							{
								luz.GetComponent<MeshRenderer> ().material.mainTexture = this.CarregaOuUsaImagemDaRAM (filePic);
							}
						}
						catch
						{
							Destroy (luz);
						}
						// The count advances even when the quad was destroyed, so one bad section
						// does not stop the rest of the series.
						j++;
					}
					else
					{
						continua = false;
					}
				}
				catch
				{
					continua = false;
				}
			}
		}
		catch
		{
		}
	}

	/// <summary>
	/// Builds and returns the bus root, or null on failure. idDoBus is the main file's name under
	/// persistentDataPath/buses and becomes the root's name. arqSkinDaPasta is the owner's skin
	/// file inside the mod's skins folder. Each later file opened from the main file's keys is
	/// optional and is skipped when absent, except where noted.
	/// </summary>
	public GameObject LoadBusModV1(string idDoBus, string arqSkinDaPasta)
	{
        string arquivo = Application.persistentDataPath + "/buses/" + idDoBus;
		if (!File.Exists (arquivo))
		{
			Debug.LogError ("MOD INEXISTENTE! " + arquivo);
			// A missing main file returns to the first scene in the build settings as well as
			// returning null.
			SceneManager.LoadScene (0);
			return null;
		}
		string filesBaseFolder;
		string nomeDoMod;
		string fileTrans1_Auto;
		string fileTrans1_Manu;
		string fileModels1;
		string fileModels2;
		string fileModels3;
		string fileLights1;
		string fileWheels1;
		string fileWheels2;
		string fileWheels3;
		string fileSounds1;
		string fileSounds2;
		string fileSounds3;
		string fileSeats1;
		string fileSeats2;
		string fileSeats3;
		string fileSkins;
		string fileskindopai;
		string fileRD1;
		string fileRD2;
		string fileRD3;
		string fileLD1;
		string fileLD2;
		string fileLD3;
		int numEixos1;
		int numEixos2;
		int numEixos3;
		float massa;
		Vector3 smokePosicao;
		Vector3 centroDeMassaPosicao;
		Vector3 ackermanPosicao;
		Vector3 retroLeftPos;
		Vector3 retroRightPos;
		Vector3 retroCenterPos;
		Vector3 driverHeadPos;
		Vector3 passengerCamPos;
		Vector3 driverHumanoidPos;
		Vector3 volantePos = new Vector3(0, 0, 0);
		Vector3 volanteRot = new Vector3(0, 0, 0);
		Boolean rotacionaBussolaEmX = false;
		Boolean rotacionaBussolaEmY = false;
		Boolean rotacionaBussolaEmZ = false;
		Vector3 posColisor;
		Vector3 tamColisor;

		// These starting values are overwritten by the reads below, so the effective mass default
		// is 14500 from the file read, not 13500.
		numEixos1 = 2;
		numEixos2 = 1;
		numEixos3 = 1;
		massa = 13500;

		// One parser serves every file in turn. Each Open is paired with a Close before the next
		// file is opened on the same instance.
		INIParser ini = new INIParser ();
		ini.Open (arquivo);

		// Every file named in the main file resolves against persistentDataPath/buses/baseDir/.
		// For example, baseDir=myBus and lights1=lights.ini give .../buses/myBus/lights.ini.
		filesBaseFolder = Application.persistentDataPath + "/buses/" + ini.ReadValue ("config", "baseDir", this.semValor) + "/";
		nomeDoMod = ini.ReadValue ("mod", "name", this.semValor);

		fileTrans1_Auto = filesBaseFolder + ini.ReadValue ("config", "engine1auto", this.semValor);
		fileTrans1_Manu = filesBaseFolder + ini.ReadValue ("config", "engine1manual", this.semValor);
		fileLights1 = filesBaseFolder + ini.ReadValue ("config", "lights1", this.semValor);
		fileWheels1 = filesBaseFolder + ini.ReadValue ("config", "wheels1", this.semValor);
		fileWheels2 = filesBaseFolder + ini.ReadValue ("config", "wheels2", this.semValor);
		fileWheels3 = filesBaseFolder + ini.ReadValue ("config", "wheels3", this.semValor);
		fileSounds1 = filesBaseFolder + ini.ReadValue ("config", "sounds1", this.semValor);
		fileSounds2 = filesBaseFolder + ini.ReadValue ("config", "sounds2", this.semValor);
		fileSounds3 = filesBaseFolder + ini.ReadValue ("config", "sounds3", this.semValor);
		fileModels1 = filesBaseFolder + ini.ReadValue ("config", "models1", this.semValor);
		fileModels2 = filesBaseFolder + ini.ReadValue ("config", "models2", this.semValor);
		fileModels3 = filesBaseFolder + ini.ReadValue ("config", "models3", this.semValor);
		fileSeats1 = filesBaseFolder + ini.ReadValue ("config", "seats1", this.semValor);
		fileSeats2 = filesBaseFolder + ini.ReadValue ("config", "seats2", this.semValor);
		fileSeats3 = filesBaseFolder + ini.ReadValue ("config", "seats3s", this.semValor);
		// The skins and textures subfolders default to skins and textures and end with a slash, so
		// the names read later are appended directly.
		fileSkins = filesBaseFolder + ini.ReadValue("folders", "skins", "skins") + "/";
		fileskindopai = fileSkins + arqSkinDaPasta;
		filestexturesFolder = filesBaseFolder + ini.ReadValue ("folders", "textures", "textures") + "/";
		fileRD1 = filesBaseFolder + ini.ReadValue ("doors", "rightdoor1", this.semValor);
		fileRD2 = filesBaseFolder + ini.ReadValue ("doors", "rightdoor2", this.semValor);
		fileRD3 = filesBaseFolder + ini.ReadValue ("doors", "rightdoor3", this.semValor);
		fileLD1 = filesBaseFolder + ini.ReadValue ("doors", "leftdoor1", this.semValor);
		fileLD2 = filesBaseFolder + ini.ReadValue ("doors", "leftdoor2", this.semValor);
		fileLD3 = filesBaseFolder + ini.ReadValue ("doors", "leftdoor3", this.semValor);

		// numAxles1 selects the base prefab below: 2 gives 4x2 and 3 gives 6x2. Any other value
		// leaves no base, and the method returns null.
		numEixos1 = ini.ReadValue ("data", "numAxles1", 2);
		numEixos2 = ini.ReadValue ("data", "numAxles2", 1);
		numEixos3 = ini.ReadValue ("data", "numAxles3", 1);
		massa = (float)ini.ReadValue ("data", "mass1", 14500);

		//
		smokePosicao = this.LePosicaoVector3 (ref ini, "posSmoke1");
		centroDeMassaPosicao = this.LePosicaoVector3 (ref ini, "posCenterOfMass1");
		ackermanPosicao = this.LePosicaoVector3 (ref ini, "posAckerman1");
		retroLeftPos = this.LePosicaoVector3 (ref ini, "leftMirror");
		retroRightPos = this.LePosicaoVector3 (ref ini, "rightMirror");
		retroCenterPos = this.LePosicaoVector3 (ref ini, "middleMirror");
		driverHeadPos = this.LePosicaoVector3 (ref ini, "posDriverHead");
		passengerCamPos = this.LePosicaoVector3 (ref ini, "posPassengerCam1");
		driverHumanoidPos = this.LePosicaoVector3 (ref ini, "posDriverHumanoid");

		// The same section supplies both the box centre and its size. Without it the collider ends
		// up zero-sized at the origin.
		posColisor = this.LePosicaoVector3 (ref ini, "collision1");
		tamColisor = this.LeTamanhoVector3 (ref ini, "collision1");

		FiletxCockpitOn = filestexturesFolder + ini.ReadValue ("specialTextures", "cockpitLightsOn", this.semValor);
		FiletxPointersOn = filestexturesFolder + ini.ReadValue ("specialTextures", "pointersLightsOn", this.semValor);
		FiletxExternalOn = filestexturesFolder + ini.ReadValue ("specialTextures", "externalLightsOn", this.semValor);
		FiletxInternalOn = filestexturesFolder + ini.ReadValue ("specialTextures", "internalLightsOn", this.semValor);
		FiletxStopRequestOn = filestexturesFolder + ini.ReadValue ("specialTextures", "stopRequestLightsOn", this.semValor);
		FiletxPassengerOn = filestexturesFolder + ini.ReadValue ("specialTextures", "passengerLightsOn", this.semValor);

		// The main file is closed here so the parser can open the skin file next.
		ini.Close ();

		GameObject BusModelo = null;
		GameObject base_da_grana = null;

		switch (numEixos1)
		{
			case 1:
				base_da_grana = null;
				break;
			case 2:
				base_da_grana = UnityEngine.Object.Instantiate (Resources.Load ("baseBusMod4x2", typeof(GameObject))) as GameObject;
				// The prefab must carry SetupModsCyveviaBus, because wheels, anchors, lights and
				// mirrors are all placed through this reference later.
				scriptSetupMods = base_da_grana.GetComponent<SetupModsCyveviaBus> ();
				break;
			case 3:
				base_da_grana = UnityEngine.Object.Instantiate (Resources.Load ("baseBusMod6x2", typeof(GameObject))) as GameObject;
				scriptSetupMods = base_da_grana.GetComponent<SetupModsCyveviaBus> ();
				break;
		}

		BusModelo = base_da_grana;
		if (BusModelo == null)
		{
			Debug.LogError ("Nao achou a base do bus na pasta resources!");
			return null;
		}
		BusModelo.name = idDoBus;

		//Skin do dono
		try
		{
			// The skin file's [skin] section maps SK1 to SK0 to image names in the skins folder.
			// Missing entries leave the slot's flag false, and any exception closes the parser so
			// later Opens start clean.
			Debug.Log ("Tentando carregar skins: " + fileskindopai);
			if (File.Exists (fileskindopai))
			{
				Debug.Log ("Carregando skins: " + fileskindopai);
				ini.Open (fileskindopai);

				String OndeEu;
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK1", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk1, ref this.temSk1, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK2", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk2, ref this.temSk2, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK3", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk3, ref this.temSk3, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK4", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk4, ref this.temSk4, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK5", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk5, ref this.temSk5, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK6", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk6, ref this.temSk6, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK7", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk7, ref this.temSk7, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK8", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk8, ref this.temSk8, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK9", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk9, ref this.temSk9, OndeEu);
				}
				OndeEu = fileSkins + ini.ReadValue ("skin", "SK0", semValor);
				if (File.Exists (OndeEu))
				{
					this.CarregaSkinAgora (ref this.sk0, ref this.temSk0, OndeEu);
				}

				ini.Close ();
			}
		}
		catch
		{
			ini.Close ();
		}

		try
		{
			// Only the root's layer changes here, not its children. The try keeps a missing layer
			// name from aborting the load.
			BusModelo.layer = LayerMask.NameToLayer ("IluminacaoBusao");
		}
		catch
		{
		}

		// The models file drives both mesh loops and also supplies the steering wheel section.
		// Without the file, no mesh is loaded and the steering values stay at zero.
		if (File.Exists (fileModels1))
		{
			ini.Open (fileModels1);
			// The importer's static texture path is set before any import so that textures
			// referenced inside .3ds files resolve in the mod's textures folder.
			_3DSReader.TexturePath = filestexturesFolder;
			Boolean daNext = true;
			int j = 1;
			// Imports model1, model2 and so on until a name has no file. The lookahead after each
			// import ends the loop early when the next entry is missing. A failed import destroys
			// the whole bus and returns null.
			while (daNext)
			{
				string nextKey = "model" + (j).ToString ();
				string part1_3ds = filesBaseFolder + ini.ReadValue ("part1_3ds", nextKey, this.semValor);
				Debug.Log ("Carregar 3ds: " + part1_3ds);
				if (File.Exists (part1_3ds))
				{
					GameObject rootchild = _3DSReader.Import3DS (part1_3ds);
					if (rootchild == null)
					{
						Debug.LogError ("Nao carregou o modelo!");
						Destroy (BusModelo);
						return null;
					}
					//
					rootchild.transform.SetParent (BusModelo.transform);
					// Every imported root is renamed to the mod name, so several parts end up
					// sharing one name.
					rootchild.name = nomeDoMod;
					//					
					Vector3 tmpPos = new Vector3 ();
					// Per-model offsets use keys such as model1_posX. Rotation is reset to
					// identity so the part aligns with the bus root.
					tmpPos.x = (float)ini.ReadValue ("part1_3ds", nextKey + "_posX", 0);
					tmpPos.y = (float)ini.ReadValue ("part1_3ds", nextKey + "_posY", 0);
					tmpPos.z = (float)ini.ReadValue ("part1_3ds", nextKey + "_posZ", 0);
					rootchild.transform.localPosition = tmpPos;
					rootchild.transform.localRotation = Quaternion.identity;
					// Shaders are set first and skins second, so a ZTR or TAC part that also
					// carries an SK marker gets both its new shader and the skin texture.
					this.AjeitaShadersMateriais (ref rootchild);
					this.AjeitaSkin (ref rootchild);
					//proximo modelo (pode ter mais do que um)
					j++;
					string modelcheck = filesBaseFolder + ini.ReadValue ("part1_3ds", "model" + (j).ToString (), this.semValor);
					if (!File.Exists (modelcheck))
					{
						daNext = false;
					}
				}
				else
				{
					daNext = false;
				}
			}
			//fbx control
			GameObject fillModUni;
			fillModUni = UnityEngine.Object.Instantiate (Resources.Load ("UniFBXCyvevia", typeof(GameObject))) as GameObject;
			UniFBXImport mifil;
			mifil = fillModUni.GetComponent<UniFBXImport> ();
			mifil.setting.paths.urlModels = "file:///" + filesBaseFolder;
			mifil.setting.paths.urlTextures = "file:///" + filestexturesFolder;
			Boolean daNexf = true;
			int mk = 1;
			while (daNexf)
			{
				string nextKey = "model" + (mk).ToString ();
				string part1_fbx = ini.ReadValue ("part1_fbx", nextKey, this.semValor);
				// FBX entries are listed without an extension. For example, model1=body checks
				// baseDir/body.fbx and passes body to the importer.
				string check__fbx = filesBaseFolder + part1_fbx + ".fbx";
				Debug.Log ("Carregar FBX full: " + check__fbx);
				Debug.Log ("Carregar FBX: " + part1_fbx);
				if (File.Exists (check__fbx))
				{	
					mifil.setting.paths.filename = part1_fbx;
					try
					{
						// If the load throws, the loop is marked to stop but this iteration
						// continues to the lookup below.
						mifil.Load ();
					}
					catch
					{
						Debug.LogError ("falhou carregar o fbx " + part1_fbx);
						daNexf = false;
					}

					// The loaded root is located by name with GameObject.Find, which only finds
					// active objects. The importer must therefore leave an active object named
					// exactly as the entry, or the whole bus is destroyed.
					GameObject rootchild = GameObject.Find(part1_fbx);

					if (rootchild == null)
					{
						Debug.LogError ("Nao carregou o modelo!");
						Destroy (BusModelo);
						return null;
					}

					//
					rootchild.transform.SetParent (BusModelo.transform);
					rootchild.name = nomeDoMod;
					//
					Vector3 tmpPos = new Vector3 ();
					// FBX offsets are read from the part1_3ds section under the same modelN keys,
					// so an FBX entry takes the offset of the .3ds entry with the same number.
					tmpPos.x = (float)ini.ReadValue ("part1_3ds", nextKey + "_posX", 0);
					tmpPos.y = (float)ini.ReadValue ("part1_3ds", nextKey + "_posY", 0);
					tmpPos.z = (float)ini.ReadValue ("part1_3ds", nextKey + "_posZ", 0);
					rootchild.transform.localPosition = tmpPos;
					rootchild.transform.localRotation = Quaternion.identity;

					//proximo fb
					mk++;
					string check_next = filesBaseFolder + ini.ReadValue ("part1_fbx", "model" + (mk).ToString (), semValor) + ".fbx";
					if (!File.Exists (check_next))
					{
						daNexf = false;
					}
				}
				else
				{
					daNexf = false;
				}
			}
			//

			volantePos = this.LePosicaoVector3 (ref ini, "steering_wheel");
			volanteRot = this.LeRotacaoVector3 (ref ini, "steering_wheel");

			// Only the value 1 enables an axis. A 2, or any other value, reads as false.
			rotacionaBussolaEmX = ini.ReadValue ("steering_wheel", "rotate_on_X", 0) == 1;
			rotacionaBussolaEmY = ini.ReadValue ("steering_wheel", "rotate_on_Y", 0) == 1;
			rotacionaBussolaEmZ = ini.ReadValue ("steering_wheel", "rotate_on_Z", 0) == 1;

			ini.Close ();
		}

		//Wheels configurations
		if (File.Exists (fileWheels1))
		{
			// Wheel colliders are configured for the axle count already used to pick the prefab.
			// Each call swallows its own errors, so one bad section leaves the other wheels
			// configured.
			ini.Open (fileWheels1);
			switch (numEixos1)
			{
				case 1:
					break;
				case 2:
					this.ConfiguraRoda (ref scriptSetupMods.clLeftWheel1, ref ini, "leftwheel1");
					this.ConfiguraRoda (ref scriptSetupMods.clLeftWheel2, ref ini, "leftwheel2");
					this.ConfiguraRoda (ref scriptSetupMods.clRightWheel1, ref ini, "rightwheel1");
					this.ConfiguraRoda (ref scriptSetupMods.clRightWheel2, ref ini, "rightwheel2");
					break;
				case 3:
					this.ConfiguraRoda (ref scriptSetupMods.clLeftWheel1, ref ini, "leftwheel1");
					this.ConfiguraRoda (ref scriptSetupMods.clLeftWheel2, ref ini, "leftwheel2");
					this.ConfiguraRoda (ref scriptSetupMods.clLeftWheel3, ref ini, "leftwheel3");
					this.ConfiguraRoda (ref scriptSetupMods.clRightWheel1, ref ini, "rightwheel1");
					this.ConfiguraRoda (ref scriptSetupMods.clRightWheel2, ref ini, "rightwheel2");
					this.ConfiguraRoda (ref scriptSetupMods.clRightWheel3, ref ini, "rightwheel3");
					break;
			}						
			ini.Close ();
		}

		//
		scriptSetupMods.smokeParticles.localPosition = smokePosicao;
		scriptSetupMods.CoM.localPosition = centroDeMassaPosicao;
		scriptSetupMods.Ackerman.localPosition = ackermanPosicao;
		scriptSetupMods.camLeftMirror.localPosition = retroLeftPos;
		scriptSetupMods.camRightMirror.localPosition = retroRightPos;
		scriptSetupMods.camMiddleMirror.localPosition = retroCenterPos;
		scriptSetupMods.posDriverHead.localPosition = driverHeadPos;
		scriptSetupMods.posPassengerCam.localPosition = passengerCamPos;
		scriptSetupMods.posDriverHumanoid.localPosition = driverHumanoidPos;

		//para acessorios
		if (File.Exists (fileLights1))
		{
			ini.Open (fileLights1);
			// The lights file positions both headlight projectors, creates the flat light quads
			// for each type, and then adds four point lights. The point lights are created even
			// when their sections are absent, because CriaPointLight uses defaults.
			scriptSetupMods.posProjectorFarolAlto.localPosition = LePosicaoVector3 (ref ini, "highBeamProjector");
			scriptSetupMods.posProjectorFarolBaixo.localPosition = LePosicaoVector3 (ref ini, "lowBeamProjector");

			this.CriaLuzesDeTexturaPlana (ref ini, "right_blinker_", TiposDeLuz.setaDireita);
			this.CriaLuzesDeTexturaPlana (ref ini, "left_blinker_", TiposDeLuz.setaEsquerda);
			this.CriaLuzesDeTexturaPlana (ref ini, "reverse_", TiposDeLuz.re);
			this.CriaLuzesDeTexturaPlana (ref ini, "low_beam_", TiposDeLuz.farolBaixo);
			this.CriaLuzesDeTexturaPlana (ref ini, "high_beam_", TiposDeLuz.farolAlto);
			this.CriaLuzesDeTexturaPlana (ref ini, "brake_", TiposDeLuz.freio);
			this.CriaPointLight (ref ini, "interior_light_1", scriptSetupMods.parentLuzInterna1);
			this.CriaPointLight (ref ini, "interior_light_2", scriptSetupMods.parentLuzInterna2);
			this.CriaPointLight (ref ini, "interior_light_3", scriptSetupMods.parentLuzInterna3);
			this.CriaPointLight (ref ini, "interior_lights_combined", scriptSetupMods.parentLuzUnicaMobile);

			ini.Close ();
		}
		//
		VPVehicleController vpvccontroller = BusModelo.GetComponent<VPVehicleController> ();
		// The mass overrides the prefab's Rigidbody. Both components are expected on the prefab
		// root, because neither lookup is checked.
		BusModelo.GetComponent<Rigidbody>().mass = massa;

		//
		BoxCollider collider = BusModelo.GetComponent<BoxCollider>();
		collider.center = posColisor;
		collider.size = tamColisor;

		//Controller configs (Automatic or manual transition)
		Boolean daTransEncontrada = false;
		try
		{
			if (MEPCONTROL.usarBusManual)
			{
				if (File.Exists (fileTrans1_Manu))
				{
					ini.Open (fileTrans1_Manu);
					daTransEncontrada = true;
				}
			}
			else
			{
				if (File.Exists (fileTrans1_Auto))
				{
					ini.Open (fileTrans1_Auto);
					daTransEncontrada = true;
				}
			}
		}
		catch
		{
			daTransEncontrada = false;
		}			

		if (daTransEncontrada == true)
		{
			Debug.Log ("vai configurar o motor...");

			//
			vpvccontroller.steering.maxSteerAngle = (float)ini.ReadValue ("steering", "max_steer_angle", 35);
			vpvccontroller.steering.toeAngle = (float)ini.ReadValue ("steering", "toe_angle", 0);
			// Boolean options are stored as integers, and only 1 means true.
			vpvccontroller.steering.ackerman = ini.ReadValue ("steering", "use_ackerman", 1) == 1;
			//
			vpvccontroller.brakes.maxBrakeTorque = (float)ini.ReadValue ("brakes", "max_brake_torque", 20000);
			vpvccontroller.brakes.brakeBias = (float)ini.ReadValue ("brakes", "brake_bias", 0.7f);
			vpvccontroller.brakes.handbrakeTorque = (float)ini.ReadValue ("brakes", "handbrake_torque", 10000);
			vpvccontroller.brakes.handbrakeAxle = (float)ini.ReadValue ("brakes", "handbrake_axle", 0);

			//Motor
			vpvccontroller.engine.idleRpm = (float)ini.ReadValue ("engine", "idle_rpm", 800);
			vpvccontroller.engine.idleRpmTorque = (float)ini.ReadValue ("engine", "idle_rpm_torque", 100);
			vpvccontroller.engine.idleRpmCurveBias = (float)ini.ReadValue ("engine", "idle_rpm_curve_bias", 0.3f);
			vpvccontroller.engine.peakRpm = (float)ini.ReadValue ("engine", "peak_rpm", 2200);
			vpvccontroller.engine.peakRpmTorque = (float)ini.ReadValue ("engine", "peak_rpm_torque", 900);
			vpvccontroller.engine.peakRpmCurveBias = (float)ini.ReadValue ("engine", "peak_rpm_curve_bias", 0.02f);
			vpvccontroller.engine.maxRpm = (float)ini.ReadValue ("engine", "max_rpm", 3010);
			//
			vpvccontroller.engine.inertia = (float)ini.ReadValue ("engine", "inertia", 2);
			vpvccontroller.engine.frictionTorque = (float)ini.ReadValue ("engine", "friction_torque", 50);
			vpvccontroller.engine.rotationalFriction = (float)ini.ReadValue ("engine", "rotational_friction", 0.67f);
			vpvccontroller.engine.viscousFriction = (float)ini.ReadValue ("engine", "viscous_friction", 0.05f);

			//RPM Limiter
			vpvccontroller.engine.rpmLimiter = ini.ReadValue ("engine", "use_rpm_limiter", 1) == 1;
			vpvccontroller.engine.rpmLimiterMax = (float)ini.ReadValue ("engine", "rpm_limiter_trigger", 6000);
			vpvccontroller.engine.rpmLimiterCutoffTime = (float)ini.ReadValue ("engine", "rpm_limiter_cuttof_time", 0.075f);

			//Idle control (to run idle revs even when the clutch is disengaged)
			switch (ini.ReadValue ("engine", "idle_control", 1))
			{
				case 0:
					vpvccontroller.engine.idleControl = VehiclePhysics.Engine.IdleControlType.Passive;
					break;
				case 1:
					vpvccontroller.engine.idleControl = VehiclePhysics.Engine.IdleControlType.Active;
					break;
			}			
			vpvccontroller.engine.maxIdleThrottle = (float)ini.ReadValue ("engine", "max_idle_throttle", 1);
			vpvccontroller.engine.canStall = ini.ReadValue ("engine", "can_stall", 1) == 1;
			//			
			vpvccontroller.engine.stallBias = (float)ini.ReadValue ("engine", "stall_sensitivity", 0.3010000064f);
			vpvccontroller.engine.stalledFrictionTorque = (float)ini.ReadValue ("engine", "stalled_friction_torque", 1000);
			vpvccontroller.engine.starterMotorBias = (float)ini.ReadValue ("engine", "starter_effectiveness", 1);
			vpvccontroller.engine.maxFuelPerRev = (float)ini.ReadValue ("engine", "max_fuel_per_rev", 0.7f);

			//torque converter
			vpvccontroller.clutch.lockRpm = (float)ini.ReadValue ("clutch_torque_converter", "lock_rpm", 2000);
			vpvccontroller.clutch.lockRatioBias = (float)ini.ReadValue ("clutch_torque_converter", "lock_ratio_bias", 0.1f);

			//clutch frictions
			vpvccontroller.clutch.maxTorqueTransfer = (float)ini.ReadValue ("clutch_disk_friction", "max_torque_transfer", 950);					

			//Real transition
			if (MEPCONTROL.usarBusManual)
			{
				vpvccontroller.gearbox.type = VehiclePhysics.Gearbox.Type.Manual;
				if (MEPCONTROL.usarEmbreagem)
				{
					vpvccontroller.clutch.type = VehiclePhysics.Engine.ClutchType.DiskFriction;
				}
				else
				{
					vpvccontroller.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
				}
			}
			else
			{
				vpvccontroller.gearbox.type = VehiclePhysics.Gearbox.Type.Automatic;
				vpvccontroller.clutch.type = VehiclePhysics.Engine.ClutchType.TorqueConverter;
			}

			//
			try
			{
				if (MEPCONTROL.usarBusManual)
				{
					// Builds one forward ratio per fwd_ratio_N key, from 1 up to the count, with
					// 1.0 for any missing key. For example, a count of 3 without fwd_ratio_2 gives
					// {r1, 1.0, r3}. A count of zero or less yields an empty array, and the
					// reverse gear is always a single ratio.
					int numForwards = ini.ReadValue ("manual_gearbox", "num_forward_ratios", 6);
					List<float> ttTps = new List<float> ();
					for (int j = 0; j < numForwards; j++)
					{
						ttTps.Add ((float)ini.ReadValue ("manual_gearbox", "fwd_ratio_" + (j + 1).ToString (), 1.0));
					}
					vpvccontroller.gearbox.forwardGearRatios = ttTps.ToArray ();
					vpvccontroller.gearbox.reverseGearRatios = new float[1] {
					(float)ini.ReadValue ("manual_gearbox", "reverse_ratio", -6.27f)
				};
					vpvccontroller.gearbox.manualShiftTime = (float)ini.ReadValue ("manual_gearbox", "gear_change_time", 0.5);
				}
				else
				{
					int numForwards = ini.ReadValue ("automatic_gearbox", "num_forward_ratios", 4);
					List<float> ttTps = new List<float> ();
					for (int j = 0; j < numForwards; j++)
					{
						ttTps.Add ((float)ini.ReadValue ("automatic_gearbox", "fwd_ratio_" + (j + 1).ToString (), 1.0));
					}
					vpvccontroller.gearbox.forwardGearRatios = ttTps.ToArray ();
					vpvccontroller.gearbox.reverseGearRatios = new float[1] {
					(float)ini.ReadValue ("automatic_gearbox", "reverse_ratio", -5.2f)
				};

					vpvccontroller.gearbox.automaticTransitionTime = (float)ini.ReadValue ("automatic_gearbox", "gear_transition_time", 0.5);
					// The gear_change_time key means the automatic shift interval here, while in
					// the manual section the same key sets the manual shift time.
					vpvccontroller.gearbox.automaticShiftInterval = (float)ini.ReadValue ("automatic_gearbox", "gear_change_time", 1);

					vpvccontroller.gearbox.automaticGearDownRevs = (float)ini.ReadValue ("automatic_gearbox", "gear_down_rpm", 1200);
					vpvccontroller.gearbox.automaticGearUpRevs = (float)ini.ReadValue ("automatic_gearbox", "gear_up_rpm", 2500);

					vpvccontroller.gearbox.automaticStartGear = ini.ReadValue ("automatic_gearbox", "start_gear", 1);

					vpvccontroller.gearbox.auto2ndGearMinSpeed = ini.ReadValue ("automatic_gearbox", "next_gear_min_speed", 3);
				}
			}
			catch
			{
			}

			// The parser is closed here only when a transmission file was opened above.
			ini.Close ();
		}
		//							

		//configura script dos controles do bus para ele carregar a imagem do painel
		CYVEVIAControlesBus controlesDoBus = BusModelo.GetComponent<CYVEVIAControlesBus> ();
		controlesDoBus.ehMod = true;

		//textura do painel acesso
		controlesDoBus.imgPainelAceso = this.CarregaOuUsaImagemDaRAM (this.FiletxCockpitOn);

		//textura dos ponteiros acesos
		controlesDoBus.imgPonteirosAcesos = this.CarregaOuUsaImagemDaRAM (this.FiletxPointersOn);

		//textura da luz externa ligada
		controlesDoBus.texLanternasExtAcesas = this.CarregaOuUsaImagemDaRAM (this.FiletxExternalOn);

		//textura da luz interna ligada
		controlesDoBus.imgInteriorAceso = this.CarregaOuUsaImagemDaRAM (this.FiletxInternalOn);

		//textura da luz em parada solicitada
		controlesDoBus.imgParadaSolicitadaAcesa = this.CarregaOuUsaImagemDaRAM (this.FiletxStopRequestOn);

		//textura da luz de cima do passageiro ligada
		controlesDoBus.texLampadasAcesa = this.CarregaOuUsaImagemDaRAM (this.FiletxPassengerOn);

		//controla letreiro com texturas
		TrocaItinerario controlTrocaIt = BusModelo.GetComponent<TrocaItinerario> ();

		//SOM
		VPAudio scriptSom = BusModelo.GetComponent<VPAudio>();
		try
		{
			// The sounds file is opened without an existence check. A missing file, or any later
			// error, lands in the empty catch, and the bus loads without custom engine audio.
			ini.Open(fileSounds1);

			Vector3 posSomMotor1;
			// A single engine position is shared by every engine source.
			posSomMotor1 = this.LePosicaoVector3(ref ini, "engine_pos");			

			String nomeArquivoEncontrado;
			float distMin;
			float distMax;

			// With multiple sounds, sections engine_1 to engine_6 each feed their own source, with
			// base rpm defaults from 800 up to 3000. Otherwise engine_unique feeds the single
			// source, and its base rpm is written to audioBaseRpm6. Each entry whose file is
			// absent keeps the prefab's clip.
			scriptSom.engine.useManySounds = ini.ReadValue("sounds", "use_multiple_sounds", 1 ) == 1;
			if (scriptSom.engine.useManySounds)
			{
				nomeArquivoEncontrado = filesBaseFolder + ini.ReadValue("engine_1", "file", this.semValor);
				Debug.Log("Vai carregar o audio: " + nomeArquivoEncontrado);
				if (File.Exists(nomeArquivoEncontrado))
				{
					distMin = (float)ini.ReadValue("engine_1", "min_distance", 1);
					distMax = (float)ini.ReadValue("engine_1", "max_distance", 110);
					scriptSom.engine.audioBaseRpm1 = (float)ini.ReadValue("engine_1", "base_rpm", 800);

                    this.carregaEConfiguraAudio(
                        nomeArquivoEncontrado,
                        posSomMotor1,
                        scriptSom.engine.audioSource1.clip,
                        scriptSom.engine.audioSource1,
                        distMin,
                        distMax
                    );
                }

				nomeArquivoEncontrado = filesBaseFolder + ini.ReadValue("engine_2", "file", this.semValor);
				if (File.Exists(nomeArquivoEncontrado))
				{
					distMin = (float)ini.ReadValue("engine_2", "min_distance", 1);
					distMax = (float)ini.ReadValue("engine_2", "max_distance", 110);
					scriptSom.engine.audioBaseRpm2 = (float)ini.ReadValue("engine_2", "base_rpm", 1000);

                    this.carregaEConfiguraAudio(
                        nomeArquivoEncontrado,
                        posSomMotor1,
                        scriptSom.engine.audioSource2.clip,
                        scriptSom.engine.audioSource2,
                        distMin,
                        distMax
                    );
                }

                nomeArquivoEncontrado = filesBaseFolder + ini.ReadValue("engine_3", "file", this.semValor);
				if (File.Exists(nomeArquivoEncontrado))
				{
					distMin = (float)ini.ReadValue("engine_3", "min_distance", 1);
					distMax = (float)ini.ReadValue("engine_3", "max_distance", 110);
					scriptSom.engine.audioBaseRpm3 = (float)ini.ReadValue("engine_3", "base_rpm", 1500);
                    this.carregaEConfiguraAudio(
                        nomeArquivoEncontrado,
                        posSomMotor1,
                        scriptSom.engine.audioSource3.clip,
                        scriptSom.engine.audioSource3,
                        distMin,
                        distMax
                    );
                }

				nomeArquivoEncontrado = filesBaseFolder + ini.ReadValue("engine_4", "file", this.semValor);
				if (File.Exists(nomeArquivoEncontrado))
				{
					distMin = (float)ini.ReadValue("engine_4", "min_distance", 1);
					distMax = (float)ini.ReadValue("engine_4", "max_distance", 110);
					scriptSom.engine.audioBaseRpm4 = (float)ini.ReadValue("engine_4", "base_rpm", 2000);

                    this.carregaEConfiguraAudio(
                       nomeArquivoEncontrado,
                       posSomMotor1,
                       scriptSom.engine.audioSource4.clip,
                       scriptSom.engine.audioSource4,
                       distMin,
                       distMax
                    );
                }

				nomeArquivoEncontrado = filesBaseFolder + ini.ReadValue("engine_5", "file", this.semValor);
				if (File.Exists(nomeArquivoEncontrado))
				{
					distMin = (float)ini.ReadValue("engine_5", "min_distance", 1);
					distMax = (float)ini.ReadValue("engine_5", "max_distance", 110);
					scriptSom.engine.audioBaseRpm5 = (float)ini.ReadValue("engine_5", "base_rpm", 2500);

                    this.carregaEConfiguraAudio(
                       nomeArquivoEncontrado,
                       posSomMotor1,
                       scriptSom.engine.audioSource5.clip,
                       scriptSom.engine.audioSource5,
                       distMin,
                       distMax
                    );
                }

				nomeArquivoEncontrado = filesBaseFolder + ini.ReadValue("engine_6", "file", this.semValor);
				if (File.Exists(nomeArquivoEncontrado))
				{

					distMin = (float)ini.ReadValue("engine_6", "min_distance", 1);
					distMax = (float)ini.ReadValue("engine_6", "max_distance", 110);
					scriptSom.engine.audioBaseRpm6 = (float)ini.ReadValue("engine_6", "base_rpm", 3000);

                    this.carregaEConfiguraAudio(
                       nomeArquivoEncontrado,
                       posSomMotor1,
                       scriptSom.engine.audioSource6.clip,
                       scriptSom.engine.audioSource6,
                       distMin,
                       distMax
                    );
                }
			}
			else
			{
				nomeArquivoEncontrado = filesBaseFolder + ini.ReadValue("engine_unique", "file", this.semValor);
				if (File.Exists(nomeArquivoEncontrado))
				{

					distMin = (float)ini.ReadValue("engine_unique", "min_distance", 1);
					distMax = (float)ini.ReadValue("engine_unique", "max_distance", 110);
					scriptSom.engine.audioBaseRpm6 = (float)ini.ReadValue("engine_unique", "base_rpm", 3000);

                    this.carregaEConfiguraAudio(
                       nomeArquivoEncontrado,
                       posSomMotor1,
                       scriptSom.engine.audioSource.clip,
                       scriptSom.engine.audioSource,
                       distMin,
                       distMax
                    );
                }
            }

			ini.Close();
		}
		catch
		{
		}
		//

		//
		foreach (Transform peca in BusModelo.GetComponentsInChildren<Transform> ())
		{			
			try
			{
				// Wheel meshes are moved under the wheel anchors by either marker style and put on
				// layer 0. Because matching is by substring, a part named wheel_rl2 first matches
				// wheel_rl and goes to left wheel 2, then matches wheel_rl2 and ends under left
				// wheel 3. The same happens with wheel_rr2 on the right.
				if (peca.name.Contains ("WL1"))
				{
					peca.SetParent (scriptSetupMods.parentLeftWheel1);
					peca.gameObject.layer = 0;
				}
				if (peca.name.Contains ("wheel_fl"))
				{
					peca.SetParent (scriptSetupMods.parentLeftWheel1);
					peca.gameObject.layer = 0;
				}
			}
			catch
			{
			}
			//parentLeftWheel2
			try
			{
				if (peca.name.Contains ("WL2"))
				{
					peca.SetParent (scriptSetupMods.parentLeftWheel2);
					peca.gameObject.layer = 0;
				}
				if (peca.name.Contains ("wheel_rl"))
				{
					peca.SetParent (scriptSetupMods.parentLeftWheel2);
					peca.gameObject.layer = 0;
				}
			}
			catch
			{
			}
			//parentLeftWheel3
			try
			{
				if (peca.name.Contains ("WL3"))
				{
					peca.SetParent (scriptSetupMods.parentLeftWheel3);
					peca.gameObject.layer = 0;
				}
				if (peca.name.Contains ("wheel_rl2"))
				{
					peca.SetParent (scriptSetupMods.parentLeftWheel3);
					peca.gameObject.layer = 0;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("WR1"))
				{
					peca.SetParent (scriptSetupMods.parentRightWheel1);
					peca.gameObject.layer = 0;
				}
				if (peca.name.Contains ("wheel_fr"))
				{
					peca.SetParent (scriptSetupMods.parentRightWheel1);
					peca.gameObject.layer = 0;
				}
			}
			catch
			{
			}
			//parentRightWheel2
			try
			{
				if (peca.name.Contains ("WR2"))
				{
					peca.SetParent (scriptSetupMods.parentRightWheel2);
					peca.gameObject.layer = 0;
				}
				if (peca.name.Contains ("wheel_rr"))
				{
					peca.SetParent (scriptSetupMods.parentRightWheel2);
					peca.gameObject.layer = 0;
				}
			}
			catch
			{
			}
			//parentRightWheel3
			try
			{
				if (peca.name.Contains ("WR3"))
				{
					peca.SetParent (scriptSetupMods.parentRightWheel3);
					peca.gameObject.layer = 0;
				}
				if (peca.name.Contains ("wheel_rr2"))
				{
					peca.SetParent (scriptSetupMods.parentRightWheel3);
					peca.gameObject.layer = 0;
				}
			}
			catch
			{
			}
			//mirrors
			try
			{
				if (peca.name.Contains ("MIR1"))
				{
					// Each mirror marker takes a render texture from Resources, shows it on the
					// part's material and makes the matching mirror camera draw into it. MIR1 is
					// left, MIR2 right and MIR3 middle.
					RenderTexture materialCam = Resources.Load ("espelhoEsqRender") as RenderTexture;
					peca.GetComponent<MeshRenderer> ().material.mainTexture = materialCam;
					scriptSetupMods.camLeftMirror.GetComponent<Camera> ().targetTexture = materialCam;
				}
			}
			catch
			{
			}
			try
			{
				if (peca.name.Contains ("MIR2"))
				{
					RenderTexture materialCam = Resources.Load ("espelhoDirRender") as RenderTexture;
					peca.GetComponent<MeshRenderer> ().material.mainTexture = materialCam;
					scriptSetupMods.camRightMirror.GetComponent<Camera> ().targetTexture = materialCam;
				}
			}
			catch
			{
			}
			try
			{
				if (peca.name.Contains ("MIR3"))
				{
					RenderTexture materialCam = Resources.Load ("espelhoMeioRender") as RenderTexture;
					peca.GetComponent<MeshRenderer> ().material.mainTexture = materialCam;
					scriptSetupMods.camMiddleMirror.GetComponent<Camera> ().targetTexture = materialCam;
				}
			}
			catch
			{
			}
			//
			//volante
			try
			{
				// A new pivot named Volante is created under the root at the configured local
				// position, with its rotation set in world space through eulerAngles. The part is
				// then moved onto the pivot with zero local offset and no rotation. If several
				// parts carry the marker, each gets its own pivot, and the controls keep the last
				// one.
				if (peca.name.Contains ("ASTH"))
				{
					GameObject meuPai = new GameObject ();
					meuPai.transform.SetParent (BusModelo.transform);
					meuPai.name = "Volante";
					meuPai.transform.localPosition = volantePos;
					meuPai.transform.eulerAngles = volanteRot;
					controlesDoBus.volanteRotacionadoEulerAngles = volanteRot;
					controlesDoBus.rotateSteeringWheelOnX = rotacionaBussolaEmX;
					controlesDoBus.rotateSteeringWheelOnY = rotacionaBussolaEmY;
					controlesDoBus.rotateSteeringWheelOnZ = rotacionaBussolaEmZ;
					peca.SetParent (meuPai.transform);
					peca.localPosition = Vector3.zero;
					peca.localRotation = Quaternion.identity;
					controlesDoBus.pecaVolante = peca.gameObject;
					controlesDoBus.transformVolante = peca;
				}
			}
			catch
			{
			}
			//para emissao de painel
			try
			{
				// Each panel and lamp marker below follows one pattern. The part's own material
				// instance gets the Standard shader with emission enabled and is stored in one
				// controls field. If several parts match the same marker, the field keeps the last
				// one visited.
				if (peca.name.Contains ("CLP"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPainelAceso = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CBC"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiSetas = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CBR"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiSetasD = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CBL"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiSetasE = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CBA"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiBateria = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CHK"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiFreioMaoLuz = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CLB"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiFarolBaixo = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CHB"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiFarolAlto = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CSR"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiParadaSolicitada = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("CBK"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexPaiFreio = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LEC"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexLanternasAcesas = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LIC"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjetosAcesosBusaoLigado = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LEH"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjLuzFarolAlto = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LEL"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjLuzFarolBaixo = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LRB"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjSetasD = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LLB"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjSetasE = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LRE"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjSetasRe = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LBR"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjSetasFreio = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				// LB2 and LBR are separate markers, so the two brake-lamp groups can be driven
				// through different controls fields.
				if (peca.name.Contains ("LB2"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjSetasFreio2 = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LI1"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjLuzInterna1 = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LI2"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjLuzInterna2 = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LI3"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjLuzInterna3 = m;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("LSR"))
				{
					Material m = peca.GetComponent<Renderer> ().material;
					m.shader = this.shaderStandard;
					m.EnableKeyword (this.sEmissionShader);
					controlesDoBus.MAtexObjParadaSolicitada = m;
				}
			}
			catch
			{
			}

			//letreiro
			try
			{
				// Each sign marker replaces its renderer array with a single element and switches
				// on the matching sign mode. Only the last part visited with a given marker is
				// kept, and substring matching means a name such as TDE10 also counts as TDE1.
				if (peca.name.Contains ("TDE1"))
				{
					controlTrocaIt.meshsLetreiros = new Renderer[1] {
					peca.GetComponent<Renderer> ()
				};
					controlTrocaIt.usarLetreiroDigital = true;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("TDE2"))
				{
					controlTrocaIt.meshsCapelinhasDigitais = new Renderer[1] {
						peca.GetComponent<Renderer> ()
					};
					controlTrocaIt.usarCapelinhaDigital = true;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("TDL1"))
				{
					controlTrocaIt.meshsLetreirosLonaSoLinha = new Renderer[1] {
						peca.GetComponent<Renderer> ()
					};
					controlTrocaIt.usarLetreiroLonaSoLinha = true;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("TDL2"))
				{
					controlTrocaIt.meshsLetreirosLonaSoDestinos = new Renderer[1] {
						peca.GetComponent<Renderer> ()
					};
					controlTrocaIt.usarLetreiroLonaSoDestino = true;
				}
			}
			catch
			{
			}
			//
			try
			{
				if (peca.name.Contains ("TDPVC"))
				{
					controlTrocaIt.meshsCapelinhasPVC = new Renderer[1] {
						peca.GetComponent<Renderer> ()
					};
					controlTrocaIt.usarCapelinhaPVC = true;
				}
			}
			catch
			{
			}
		}

		// The root is returned with all parts attached. Every failure path above returns null
		// instead, after destroying the root when it already existed.
		return BusModelo;
	}
}
