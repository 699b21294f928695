/*
 * Builds a drivable bus from a mod folder and hands the player control of it. CarregaBusaoAgora
 * instantiates the base prefab at an entry point and reads a main ini that names a models ini and
 * a physics ini. It applies rigidbody, VeiculoSimples and box-collider values, then loads every
 * OBJ part listed in the models ini and places each one with AjeitaPosicao. Wheels also get a
 * pivot and a WheelCollider tuned per axle by AjustaWheelCollider, glass parts get alpha through
 * AplicaTransparenciaNoObj, and light parts are stored on the bus's CYVEVIAControlesBus. Last,
 * EntregaOControle moves the camera and touch controls to the new bus, and only then is its
 * VeiculoSimples enabled.
 */
using System.Collections;
using System.IO;
using UnityEngine;

/// <summary>
/// Expects MEPCONTROL and MouseOrbitCSHARP on the same GameObject, because Start and
/// EntregaOControle fetch both with GetComponent on this object. A missing MouseOrbitCSHARP makes
/// EntregaOControle throw when it reads Target.
/// </summary>
public class CarregaBusao : MonoBehaviour {
	//Necessario como referencia.
	private MEPCONTROL scriptCYVEVIAControl;
	
	/// <summary>
	/// Unity calls Start once, before this component's first Update. GetComponent returns null here
	/// when the object has no MEPCONTROL.
	/// </summary>
	private void Start () {
		//Necessario como referencia.
		scriptCYVEVIAControl = GetComponent<MEPCONTROL>();	
	}
	
	
	/////////////////////////// GATILHO PRINCIPAL ///////////////////////////
	/// Iniciar Troca De Busao.
	public IEnumerator CarregaBusaoAgora(string pathDoBusMod, string pastaDoBusMod, Transform entryPoint) {
		//Forcando o Garbage Collector.
        System.GC.Collect();
        // The main ini path and the entry point are both checked first. Unity's bool conversion
        // treats a destroyed Transform like null, so a removed spawn point also ends the coroutine
        // with nothing created. Past this check, the BUSBASETESTE prefab must carry
        // CYVEVIAControlesBus, Rigidbody, VeiculoSimples and BoxCollider on its root, plus a
        // CamPos/CabecaMotorista/Motorista child, because each is fetched with GetComponent or
        // Find and used without a null check.
        if (File.Exists(pathDoBusMod) && entryPoint) {
            //Sistema de carregamento.
            //Carregando o ônibus base.    
            GameObject busaoModCarregado = Instantiate(Resources.Load("BUSBASETESTE"), entryPoint.transform.position , entryPoint.transform.rotation) as GameObject;
            //Declarando o script de controle do veículo.
            CYVEVIAControlesBus scriptControleDoBusaoNovo = busaoModCarregado.GetComponent<CYVEVIAControlesBus>();
            
            //////////////////////////////////////////////////////
            /// Preparando as INI.
            /// arquivos _model.ini e _physics.ini 
            CYVEVIAIni iniBus = new CYVEVIAIni(pathDoBusMod);

            // The models ini path is plain string concatenation, so pastaDoBusMod must already end
            // with a path separator. A folder of "mods/bus/" and a value of "_models.ini" give
            // "mods/bus/_models.ini", while "mods/bus" would give "mods/bus_models.ini".
            // "_models.ini" is passed as Get's default argument for the busModels key.
            string arquivoDosModels = pastaDoBusMod + iniBus.Get("busModels", "_models.ini");
            // The physics ini is kept as a path string besides the parsed copy below, because
            // AjustaWheelCollider takes the path and parses the file again for every wheel.
            string arquivoDaFisica = pastaDoBusMod + iniBus.Get("busPhysics", "_physics.ini");

            //busModels ini
            CYVEVIAIni iniModels = new CYVEVIAIni(arquivoDosModels);
            
            //busPhysics ini
            CYVEVIAIni iniFisica = new CYVEVIAIni(arquivoDaFisica);

            // Euler angles in degrees, which AjeitaPosicao applies after each part takes the entry
            // point's rotation. For example, modelRotY = 180 with the other two at 0 turns every
            // loaded OBJ half a turn about its own up axis, while the base prefab keeps the plain
            // entry rotation. All parts share this one rotation, and there is no per-part rotation
            // key.
            Vector3 rotacaoDosModelos = new Vector3(iniModels.Get("modelRotX", 0f), iniModels.Get("modelRotY", 0f), iniModels.Get("modelRotZ", 0f));

            //Ajustes de fisica do ônibus (rigidbody).
            Rigidbody rbtemp = busaoModCarregado.GetComponent<Rigidbody>();
            // Mass is passed 3500 as its default. Both drag values below are passed 0, so a
            // physics ini without these keys gives a heavy body with no rigidbody damping of its
            // own.
            rbtemp.mass = iniFisica.Get("rigidbody_mass", 3500f);
            // Linear drag slows the body in proportion to its velocity, so any positive value here
            // lowers the top speed the torque below can reach.
            rbtemp.drag = iniFisica.Get("rigidbody_drag", 0f);
            rbtemp.angularDrag = iniFisica.Get("rigidbody_angularDrag", 0f);

            //Ajustes de fisica do ônibus (script VeiculoSimples).
            VeiculoSimples scriptDoVeiculo = busaoModCarregado.GetComponent<VeiculoSimples>();
            // Each value is cast with (int) before it is stored in VeiculoSimples, with 2500, 1500
            // and 1000 passed as defaults for torque and the two stability values.
            scriptDoVeiculo.torque = (int)iniFisica.Get("mepcontrol_torque", 2500);
            scriptDoVeiculo.estabilidadeForca = (int)iniFisica.Get("mepcontrol_stable_force", 1500);
            scriptDoVeiculo.estabilidadeXvel = (int)iniFisica.Get("mepcontrol_stable_xvel", 1000);
            
            //Colisor do chassi
            BoxCollider colisao = busaoModCarregado.GetComponent<BoxCollider>();
            // BoxCollider.center is in the collider's local space, so these offsets move the
            // chassis box relative to the bus root and turn with it. All three default to 0, which
            // leaves the box centred on the root.
            colisao.center = new Vector3(iniFisica.Get("boxCollider_centerPosX", 0f), 
                                         iniFisica.Get("boxCollider_centerPosY", 0f),
                                         iniFisica.Get("boxCollider_centerPosZ", 0f));
            // Size is also local and each axis is passed 1 by default, so the chassis box stays a
            // one-unit cube unless the ini sets these values.
            colisao.size = new Vector3(iniFisica.Get("boxCollider_sizeX", 1f),
                                       iniFisica.Get("boxCollider_sizeY", 1f),
                                       iniFisica.Get("boxCollider_sizeZ", 1f));

            /////////////////////////////////////
            //guardando a var do endereco do OBJ para conferencia de Existência.
            string modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelBase", string.Empty);
            // When Get yields an empty string, the path equals the folder itself. File.Exists
            // returns false for a directory, so an unlisted part is skipped. Every part below
            // follows this same optional pattern and reuses this one path variable.
            if (File.Exists(modeloObjTemporario)) {
                // OBJLoader returns one root GameObject for the file. AjeitaPosicao then gives it
                // the entry point's pose plus rotacaoDosModelos and makes it a child of the bus,
                // so the part moves with the rigidbody.
                GameObject busModBaseObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModBaseObj, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            // modelBase2 to modelBase5 are extra body pieces handled exactly like modelBase. Any
            // subset may be present, and a missing one adds nothing to the bus.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelBase2", string.Empty);
            // File.Exists also returns false for an invalid or inaccessible path, so a bad entry
            // in the models ini skips that part instead of stopping the load.
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModBaseObj2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModBaseObj2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelBase3", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModBaseObj3 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModBaseObj3, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelBase4", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModBaseObj4 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModBaseObj4, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelBase5", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModBaseObj5 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModBaseObj5, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            // Front-left wheel: its mesh goes to slot 0 of VeiculoSimples.MeshRodas and its
            // collider to slot 0 of ColisorRodas, tuned with axle 1. The other wheels use slots 1,
            // 2 and 3 in the order FR, RL, RR, so each index pairs a mesh with its own collider.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelWheelFL", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                //Puxando o model do caminhão da Roda Frente Esquerda.
                GameObject busModRodaFLObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Nova Roda na posicao alvo
                AjeitaPosicao(busModRodaFLObj, entryPoint, rotacaoDosModelos, busaoModCarregado);
                
                //Gambiarra para corrigir a posição do meio da roda.
                Vector3 posicaoDerRodaFL = new Vector3(iniModels.Get("modelWheelFL_centerPosX", 0f),
                                                       iniModels.Get("modelWheelFL_centerPosY", 0f),
                                                       iniModels.Get("modelWheelFL_centerPosZ", 0f));
                //Posição Certa no Objeto.
                GameObject NovaPosicaoFL = new GameObject();
                // The pivot is parented first, without keeping its world pose, so it turns with the
                // bus and its localPosition is taken relative to the bus. The ini centre values are
                // offsets from the bus origin.
                NovaPosicaoFL.transform.SetParent(busaoModCarregado.transform, false);
                // Example: modelWheelFL_centerPos values of (-1, 0.5, 3) put the pivot at that
                // point in bus space, wherever in the world the bus was spawned. With all three
                // keys absent, the pivot lands on the bus origin.
                NovaPosicaoFL.transform.localPosition = posicaoDerRodaFL;

                //Nova Roda Frente Esquerda Mesh = Busao.
                busaoModCarregado.GetComponent<VeiculoSimples>().MeshRodas[0] = busModRodaFLObj.transform;
                // The parent setter keeps world pose, so the mesh already placed by AjeitaPosicao
                // does not move. It only changes parent from the bus to the pivot and follows the
                // pivot from now on.
                busModRodaFLObj.transform.parent = NovaPosicaoFL.transform;

                //Nova Frente Esquerda na Busao.
                GameObject NovaWheelColliderFL = new GameObject();
                // The collider holder is parented the same way and given the same local centre, so
                // the WheelCollider sits exactly where the wheel pivot sits.
                NovaWheelColliderFL.transform.SetParent(busaoModCarregado.transform, false);
                NovaWheelColliderFL.transform.localPosition = posicaoDerRodaFL;
                // A WheelCollider works with the Rigidbody found on its parents, here the bus's.
                // The new component keeps Unity's defaults until AjustaWheelCollider overwrites
                // them.
                NovaWheelColliderFL.AddComponent<WheelCollider>();
                //Nova Roda frente esquerda Collider = Busao.
                WheelCollider novaRodaFL = NovaWheelColliderFL.GetComponent<WheelCollider>();
                // Writing slots 0 to 3 directly requires both prefab arrays to hold at least four
                // entries. This slot 0 must match the slot 0 used for the FL mesh above.
                busaoModCarregado.GetComponent<VeiculoSimples>().ColisorRodas[0] = novaRodaFL;
                
                //Ajustes da roda 1 (eixo dianteiro).
                AjustaWheelCollider(arquivoDaFisica, novaRodaFL, 1);
            }
            //Puxando o model do caminhão da Roda Frente Direita.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelWheelFR", string.Empty);
            // Front-right wheel: the same steps as front-left, with slot 1 and the FR centre keys,
            // still on axle 1.
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModRodaFRObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Nova Roda na posicao alvo
                AjeitaPosicao(busModRodaFRObj, entryPoint, rotacaoDosModelos, busaoModCarregado);

                //Gambiarra para corrigir a posição do meio da roda.
                Vector3 posicaoDerRodaFR = new Vector3(iniModels.Get("modelWheelFR_centerPosX", 0f),
                                                       iniModels.Get("modelWheelFR_centerPosY", 0f),
                                                       iniModels.Get("modelWheelFR_centerPosZ", 0f));
                //Posição Certa no Objeto.
                GameObject NovaPosicaoFR = new GameObject();
                // Pivot for the front-right wheel, set up like the front-left one but placed at
                // the FR centre.
                NovaPosicaoFR.transform.SetParent(busaoModCarregado.transform, false);
                NovaPosicaoFR.transform.localPosition = posicaoDerRodaFR;

                //Nova Roda Frente Direita Mesh = Busao.
                busaoModCarregado.GetComponent<VeiculoSimples>().MeshRodas[1] = busModRodaFRObj.transform;
                busModRodaFRObj.transform.parent = NovaPosicaoFR.transform;

                //Nova Frente Direita na Busao,
                GameObject NovaWheelColliderFR = new GameObject();
                NovaWheelColliderFR.transform.SetParent(busaoModCarregado.transform, false);
                // The collider is placed on the same FR centre as the pivot, so pivot and collider
                // share one point.
                NovaWheelColliderFR.transform.localPosition = posicaoDerRodaFR;
                NovaWheelColliderFR.AddComponent<WheelCollider>();
                //Nova Roda frente direitooo Collider = Busao.
                WheelCollider novaRodaFR = NovaWheelColliderFR.GetComponent<WheelCollider>();
                // Slot 1 in both arrays keeps the FR mesh and the FR collider paired.
                busaoModCarregado.GetComponent<VeiculoSimples>().ColisorRodas[1] = novaRodaFR;
                
                //Ajustes da roda 2 (eixo dianteiro).
                AjustaWheelCollider(arquivoDaFisica, novaRodaFR, 1);
            }
            //Puxando o model do caminhão da Roda Traseira Esquerda.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelWheelRL", string.Empty);
            // Rear-left wheel: slot 2 and axle 2, so its suspension and friction come from the
            // axle2_ keys instead of the axle1_ keys.
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModRodaRLObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Nova Roda na posicao alvo
                AjeitaPosicao(busModRodaRLObj, entryPoint, rotacaoDosModelos, busaoModCarregado);

                //Gambiarra para corrigir a posição do meio da roda.
                Vector3 posicaoDerRodaRL = new Vector3(iniModels.Get("modelWheelRL_centerPosX", 0f),
                                                       iniModels.Get("modelWheelRL_centerPosY", 0f),
                                                       iniModels.Get("modelWheelRL_centerPosZ", 0f));
                //Posição Certa no Objeto.
                GameObject NovaPosicaoRL = new GameObject();
                NovaPosicaoRL.transform.SetParent(busaoModCarregado.transform, false);
                NovaPosicaoRL.transform.localPosition = posicaoDerRodaRL;

                //Nova Roda Traseira Esquerda Mesh = Busao.
                busaoModCarregado.GetComponent<VeiculoSimples>().MeshRodas[2] = busModRodaRLObj.transform;
                busModRodaRLObj.transform.parent = NovaPosicaoRL.transform;

                //Nova Traseira Esquerda no Busao.
                GameObject NovaWheelColliderRL = new GameObject();
                NovaWheelColliderRL.transform.SetParent(busaoModCarregado.transform, false);
                // The RL collider takes the RL centre so it lines up with the RL pivot.
                NovaWheelColliderRL.transform.localPosition = posicaoDerRodaRL;
                NovaWheelColliderRL.AddComponent<WheelCollider>();
                //Nova Roda Traseira Esquerda Collider = Busao.
                WheelCollider novaRodaRL = NovaWheelColliderRL.GetComponent<WheelCollider>();
                // Slot 2 pairs the RL collider with the RL mesh stored just above.
                busaoModCarregado.GetComponent<VeiculoSimples>().ColisorRodas[2] = novaRodaRL;
                
                //Ajustes da roda 3 (eixo traseiro).
                AjustaWheelCollider(arquivoDaFisica, novaRodaRL, 2); 
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelWheelRR", string.Empty);
            // Rear-right wheel: slot 3, axle 2. Each of the four wheel blocks is skipped on its
            // own when its OBJ is absent, and the skipped slot of MeshRodas and ColisorRodas keeps
            // whatever the prefab held.
            if (File.Exists(modeloObjTemporario)) {
                //Puxando o model do caminhão da Roda Traseira Direita.
                GameObject busModRodaRRObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Nova Roda na posicao alvo
                AjeitaPosicao(busModRodaRRObj, entryPoint, rotacaoDosModelos, busaoModCarregado);

                //Gambiarra para corrigir a posição do meio da roda.
                Vector3 posicaoDerRodaRR = new Vector3(iniModels.Get("modelWheelRR_centerPosX", 0f),
                                                       iniModels.Get("modelWheelRR_centerPosY", 0f),
                                                       iniModels.Get("modelWheelRR_centerPosZ", 0f));
                //Posição Certa no Objeto.
                GameObject NovaPosicaoRR = new GameObject();
                NovaPosicaoRR.transform.SetParent(busaoModCarregado.transform, false);
                NovaPosicaoRR.transform.localPosition = posicaoDerRodaRR;

                //Nova Roda Traseira Direita Mesh = Busao.
                busaoModCarregado.GetComponent<VeiculoSimples>().MeshRodas[3] = busModRodaRRObj.transform;
                busModRodaRRObj.transform.parent = NovaPosicaoRR.transform;

                //Nova Traseira Direita no Busao.
                GameObject NovaWheelColliderRR = new GameObject();
                NovaWheelColliderRR.transform.SetParent(busaoModCarregado.transform, false);
                NovaWheelColliderRR.transform.localPosition = posicaoDerRodaRR;
                NovaWheelColliderRR.AddComponent<WheelCollider>();
                //Nova Roda Traseira Direita Collider = Busao.
                WheelCollider novaRodaRR = NovaWheelColliderRR.GetComponent<WheelCollider>();
                // Slot 3 completes the four mesh-collider pairs that VeiculoSimples receives.
                busaoModCarregado.GetComponent<VeiculoSimples>().ColisorRodas[3] = novaRodaRR;

                //Ajustes da roda 4 (eixo traseiro).
                AjustaWheelCollider(arquivoDaFisica, novaRodaRR, 2);  
            }
            
            // Side windows: after placement, the alpha from modelWindows_alpha, with 1 passed as
            // its default, is applied to the root renderer and its direct children.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelWindows", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModVidrosObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModVidrosObj, entryPoint, rotacaoDosModelos, busaoModCarregado);
                //Ajustando Alpha do modelo:
                AplicaTransparenciaNoObj(busModVidrosObj, iniModels.Get("modelWindows_alpha", 1f));    
            }

            // The destination display glass reads its own alpha key, separate from the windows.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelDestinationDisplayGlass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModVidroItinerarioObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModVidroItinerarioObj, entryPoint, rotacaoDosModelos, busaoModCarregado);
                //Ajustando Alpha do modelo:
                AplicaTransparenciaNoObj(busModVidroItinerarioObj, iniModels.Get("modelDestinationDisplayGlass_alpha", 1f));
            }

            // The displays, unlike their glass, are loaded with no alpha change, so they keep the
            // materials OBJLoader produced.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelDestinationDisplay", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModLetreiroObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModLetreiroObj, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLineDisplay", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busModLetreiroLinhaObj = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busModLetreiroLinhaObj, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            // Door parts come in three files per door position (body, Glass, Rain), for right
            // positions 1x1 through 3x2 and then the same set on the left. Only the Glass files
            // get transparency.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor1x1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor1x1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor1x1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor1x1Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor1x1Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor1x1Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                // Door glass reuses the modelWindows_alpha key rather than a key of its own, so
                // one ini value sets the alpha of the side windows and of every door glass on both
                // sides.
                AplicaTransparenciaNoObj(busmodelRightDoor1x1Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            // The Rain part is placed only, with no alpha change.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor1x1Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor1x1Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor1x1Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor1x2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor1x2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor1x2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor1x2Glass", string.Empty);
            if (File.Exists(modeloObjTemporario))
            {
                GameObject busmodelRightDoor1x2Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor1x2Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelRightDoor1x2Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor1x2Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor1x2Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor1x2Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor2x1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor2x1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor2x1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor2x1Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor2x1Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor2x1Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelRightDoor2x1Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor2x1Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor2x1Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor2x1Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor2x2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor2x2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor2x2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor2x2Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor2x2Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor2x2Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelRightDoor2x2Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor2x2Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor2x2Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor2x2Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor3x1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor3x1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor3x1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor3x1Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor3x1Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor3x1Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelRightDoor3x1Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor3x1Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor3x1Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor3x1Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor3x2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor3x2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor3x2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor3x2Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor3x2Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor3x2Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelRightDoor3x2Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightDoor3x2Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelRightDoor3x2Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelRightDoor3x2Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            // Left-side doors repeat the right-side set: body, Glass with modelWindows_alpha, and
            // Rain, for positions 1x1 through 3x2.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor1x1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor1x1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor1x1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor1x1Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor1x1Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor1x1Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelLeftDoor1x1Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor1x1Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor1x1Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor1x1Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor1x2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor1x2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor1x2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor1x2Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor1x2Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor1x2Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelLeftDoor1x2Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor1x2Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor1x2Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor1x2Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor2x1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor2x1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor2x1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor2x1Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor2x1Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor2x1Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelLeftDoor2x1Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor2x1Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor2x1Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor2x1Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor2x2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor2x2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor2x2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor2x2Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor2x2Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor2x2Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelLeftDoor2x2Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor2x2Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor2x2Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor2x2Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor3x1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor3x1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor3x1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor3x1Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor3x1Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor3x1Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelLeftDoor3x1Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor3x1Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor3x1Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor3x1Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor3x2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor3x2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor3x2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor3x2Glass", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor3x2Glass = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor3x2Glass, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(busmodelLeftDoor3x2Glass, iniModels.Get("modelWindows_alpha", 1f));    
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftDoor3x2Rain", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject busmodelLeftDoor3x2Rain = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(busmodelLeftDoor3x2Rain, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            // Left blinkers are placed like every part and also stored in texObjSetasE on the new
            // bus's CYVEVIAControlesBus.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLeftBlinkers", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelLeftBlinkers = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelLeftBlinkers, entryPoint, rotacaoDosModelos, busaoModCarregado);
                // The field first gets the OBJ root and is then overwritten by each direct child
                // in turn, so it ends on the last child. Children A and B leave B, and an OBJ with
                // no children leaves the root.
                scriptControleDoBusaoNovo.texObjSetasE = modelLeftBlinkers;
                // Enumerating a Transform visits its direct children in hierarchy order, not
                // deeper descendants.
                foreach (Transform Ponteiro in modelLeftBlinkers.transform) {
                    scriptControleDoBusaoNovo.texObjSetasE = Ponteiro.gameObject;
                }
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelRightBlinkers", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelRightBlinkers = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelRightBlinkers, entryPoint, rotacaoDosModelos, busaoModCarregado);
                // Same root-then-last-child assignment as the left blinkers, into texObjSetasD.
                scriptControleDoBusaoNovo.texObjSetasD = modelRightBlinkers;
                foreach (Transform Ponteiro in modelRightBlinkers.transform) {
                    scriptControleDoBusaoNovo.texObjSetasD = Ponteiro.gameObject;
                }
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelReverseLights", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelReverseLights = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelReverseLights, entryPoint, rotacaoDosModelos, busaoModCarregado);
                // Reverse lights fill texObjSetasRe by the same rule.
                scriptControleDoBusaoNovo.texObjSetasRe = modelReverseLights;
                foreach (Transform Ponteiro in modelReverseLights.transform) {
                    scriptControleDoBusaoNovo.texObjSetasRe = Ponteiro.gameObject;
                }
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelLowBeam", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelLowBeam = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelLowBeam, entryPoint, rotacaoDosModelos, busaoModCarregado);
                // Low beam fills texObjLuzFarolBaixo with the last direct child, or with the root
                // when there are no children.
                scriptControleDoBusaoNovo.texObjLuzFarolBaixo = modelLowBeam;
                foreach (Transform Ponteiro in modelLowBeam.transform) {
                    scriptControleDoBusaoNovo.texObjLuzFarolBaixo = Ponteiro.gameObject;
                }
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelHighBeam", string.Empty);
            if (File.Exists(modeloObjTemporario))
            {
                GameObject modelHighBeam = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelHighBeam, entryPoint, rotacaoDosModelos, busaoModCarregado);
                // High beam goes to texObjLuzFarolAlto by the same rule.
                scriptControleDoBusaoNovo.texObjLuzFarolAlto = modelHighBeam;
                foreach (Transform Ponteiro in modelHighBeam.transform) {
                    scriptControleDoBusaoNovo.texObjLuzFarolAlto = Ponteiro.gameObject;
                }
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelBreakLights", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelBreakLights1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelBreakLights1, entryPoint, rotacaoDosModelos, busaoModCarregado);
                // The first brake-light model fills texObjSetasFreio.
                scriptControleDoBusaoNovo.texObjSetasFreio = modelBreakLights1;
                foreach (Transform Ponteiro in modelBreakLights1.transform) {
                    scriptControleDoBusaoNovo.texObjSetasFreio = Ponteiro.gameObject;
                }
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelBreakLights2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelBreakLights2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelBreakLights2, entryPoint, rotacaoDosModelos, busaoModCarregado);
                // A second brake-light model fills its own field, texObjSetasFreio2, so two
                // separate lamp models can be given.
                scriptControleDoBusaoNovo.texObjSetasFreio2 = modelBreakLights2;
                foreach (Transform Ponteiro in modelBreakLights2.transform)
                {
                    scriptControleDoBusaoNovo.texObjSetasFreio2 = Ponteiro.gameObject;
                }
            }
            // From here up to the interior glass, parts are only placed and parented. None is
            // stored on CYVEVIAControlesBus or given alpha in this method.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelBusOn", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelBusOn = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelBusOn, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpitLeftBlinkers", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpitLeftBlinkers = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpitLeftBlinkers, entryPoint, rotacaoDosModelos, busaoModCarregado);

            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpitRightBlinkers", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpitRightBlinkers = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpitRightBlinkers, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpitLowBeam", string.Empty);
            if (File.Exists(modeloObjTemporario))
            {
                GameObject modelCockpitLowBeam = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpitLowBeam, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpitHighBeam", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpitHighBeam = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpitHighBeam, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpitHandbrake", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpitHandbrake = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpitHandbrake, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpitStopRequested", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpitStopRequested = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpitStopRequested, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorStopRequested", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorStopRequested = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorStopRequested, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            // Interior lights come in three sections plus one light per door position on each
            // side. Like the parts above, they are only placed.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_Section1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_Section1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_Section1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_Section2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_Section2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_Section2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_Section3", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_Section3 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_Section3, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_RightDoor1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_RightDoor1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_RightDoor1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_RightDoor2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_RightDoor2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_RightDoor2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_RightDoor3", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_RightDoor3 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_RightDoor3, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_LeftDoor1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_LeftDoor1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_LeftDoor1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_LeftDoor2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_LeftDoor2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_LeftDoor2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInteriorLights_LeftDoor3", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInteriorLights_LeftDoor3 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInteriorLights_LeftDoor3, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            // The cockpit base and the six door buttons that follow are loaded the same way, with
            // the shared rotation and the entry pose.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpitBase", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpitBase = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpitBase, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpit_ButtonRightDoor1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpit_ButtonRightDoor1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpit_ButtonRightDoor1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpit_ButtonRightDoor2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpit_ButtonRightDoor2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpit_ButtonRightDoor2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpit_ButtonRightDoor3", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpit_ButtonRightDoor3 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpit_ButtonRightDoor3, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpit_ButtonLeftDoor1", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpit_ButtonLeftDoor1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpit_ButtonLeftDoor1, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpit_ButtonLeftDoor2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpit_ButtonLeftDoor2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpit_ButtonLeftDoor2, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelCockpit_ButtonLeftDoor3", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelCockpit_ButtonLeftDoor3 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelCockpit_ButtonLeftDoor3, entryPoint, rotacaoDosModelos, busaoModCarregado);
            }
            // Each internal glass panel reads its own alpha key, modelInternalGlass1_alpha to
            // modelInternalGlass3_alpha, unlike the door glass, which shares the windows key.
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInternalGlass1", string.Empty);
            if (File.Exists(modeloObjTemporario))
            {
                GameObject modelInternalGlass1 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInternalGlass1, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(modelInternalGlass1, iniModels.Get("modelInternalGlass1_alpha", 1f));  
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInternalGlass2", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInternalGlass2 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInternalGlass2, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(modelInternalGlass2, iniModels.Get("modelInternalGlass2_alpha", 1f));  
            }
            modeloObjTemporario = pastaDoBusMod + iniModels.Get("modelInternalGlass3", string.Empty);
            if (File.Exists(modeloObjTemporario)) {
                GameObject modelInternalGlass3 = OBJLoader.LoadOBJFile(modeloObjTemporario);
                //Acertando as posições de todos os componentes.
                AjeitaPosicao(modelInternalGlass3, entryPoint, rotacaoDosModelos, busaoModCarregado);
                AplicaTransparenciaNoObj(modelInternalGlass3, iniModels.Get("modelInternalGlass3_alpha", 1f));  
            }
            // The handover runs only after every part is loaded. The texObj fields filled above
            // are therefore already set when EntregaOControle sends AtualizaVariaveisDosObjetos to
            // the bus.
            EntregaOControle(busaoModCarregado);

            //Até aqui, sempre bom.
            busaoModCarregado.GetComponent<VeiculoSimples>().enabled = true;
            //Forcando o Garbage Collector.
            System.GC.Collect();
            // A coroutine runs synchronously up to its first yield, so all the loading above
            // happens in the frame StartCoroutine is called. The zero-second wait only pushes the
            // coroutine's end to a later frame. When the opening check fails, no yield is reached
            // and the coroutine finishes at once.
            yield return new WaitForSeconds(0f); 
	    }
    }
    /// <summary>
    /// Hands the player's controls from the current bus to the new one: the current bus's scripts
    /// are disabled, the camera and the touch canvas take the new bus and it takes the canvas, its
    /// lit materials are derived again from the objects the loader set, and its
    /// CYVEVIAControlesBus is enabled.
    /// </summary>
    public void EntregaOControle(GameObject busaoModCarregado) {
            //Desligando os scripts do busão atual.
            GetComponent<MouseOrbitCSHARP>().Target.GetComponent<VeiculoSimples>().enabled = false;
            // Together with VeiculoSimples just above, CYVEVIAControlesBus is turned off on the
            // bus targeted by this object's MouseOrbitCSHARP. The previous bus thus stops reacting
            // before the camera and touch controls move to the new one.
            GetComponent<MouseOrbitCSHARP>().Target.GetComponent<CYVEVIAControlesBus>().enabled = false;

            // Find with a slash path walks the hierarchy one child name at a time from the bus
            // root. It returns null if any of the three names is missing, and the camera
            // reparenting below would then throw.
            Transform posicaoDaCamNoBusaoNovo = busaoModCarregado.transform.Find("CamPos/CabecaMotorista/Motorista");

            //Trocar a camera de lugar.
            Camera.main.transform.parent = posicaoDaCamNoBusaoNovo.transform;
            // The parent setter keeps the camera's world pose, so reparenting alone does not snap
            // it onto the driver point. The camera's MouseOrbitCSHARP is then pointed at the new
            // bus as Target and at the driver point as PosicaoCamF1.
            Camera.main.GetComponent<MouseOrbitCSHARP>().Target = busaoModCarregado.transform;
            Camera.main.GetComponent<MouseOrbitCSHARP>().PosicaoCamF1 = posicaoDaCamNoBusaoNovo.transform;
            // FindObjectOfType returns the first active CyveviaMobileControls in the scene. With
            // none active it returns null, and the assignments below throw.
            CyveviaMobileControls controles = FindObjectOfType<CyveviaMobileControls>();
            controles.busaoJogador = busaoModCarregado;
            // The link goes both ways: the mobile controls get the bus and its
            // CYVEVIAControlesBus, and that script gets the mobile controls back in
            // scriptMobileControls.
            controles.scriptControlesBus = busaoModCarregado.GetComponent<CYVEVIAControlesBus>();
            controles.scriptControlesBus.scriptMobileControls = controles;

            // SendMessage calls AtualizaVariaveisDosObjetos on every MonoBehaviour of the bus root
            // that defines it. It uses the default RequireReceiver option, so Unity logs an error
            // if none does. The call runs before the control script is enabled.
            busaoModCarregado.SendMessage("AtualizaVariaveisDosObjetos");
            // Enabling comes last, so the new bus's control script starts only after its
            // mobile-controls link and refreshed object references are in place.
            controles.scriptControlesBus.enabled = true;
    }
    #region Funções privadas
    /// FUNÇÕES PRIVADAS
    /// FUNC: Função para aplicar o alpha nas texturas do objs.
    private void AplicaTransparenciaNaTextura(Transform objetoAlvo, float nivelDaTransparencia) {
        // Renderer.materials gives this renderer its own material instances, so the changes below
        // reach only this object and not others sharing the source material. With no Renderer on
        // the object, GetComponent returns null and this access throws, which the caller catches.
        Material[] materialDoObjeto = objetoAlvo.GetComponent<Renderer>().materials;

        // Every material gets the same blend setup: alpha-weighted source over one-minus-alpha
        // destination, depth writes off, and the alpha-blend keyword on with the alpha-test and
        // premultiply keywords off.
        foreach (Material material in materialDoObjeto) {
            material.SetFloat("_Mode", 2);
            // Only alpha is replaced, and RGB is taken from material.color. For example, a colour
            // of (0.8, 0.9, 1, 1) with nivelDaTransparencia 0.35 becomes (0.8, 0.9, 1, 0.35). The
            // default of 1 leaves the colour fully opaque, though the material still goes through
            // the blended path.
            material.SetColor("_Color", new Color(material.color.r, material.color.g, material.color.b, nivelDaTransparencia));
            material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.SrcAlpha);
            material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.OneMinusSrcAlpha);
            // With _ZWrite at 0, these surfaces leave the depth buffer unchanged, so geometry
            // drawn after them is not hidden by the glass.
            material.SetInt("_ZWrite", 0);
            material.DisableKeyword("_ALPHATEST_ON");
            material.EnableKeyword("_ALPHABLEND_ON");
            material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            // 3000 equals Unity's RenderQueue.Transparent, so these materials draw after opaque
            // geometry.
            material.renderQueue = 3000;
        }
    }
    //Função para aplicar o alpha nos objs!
    private void AplicaTransparenciaNoObj(GameObject objetoTransparente, float nivelDaTransparencia = 1f) {
        //Aplicando nas texturas inferiores, caso exista.
        try { AplicaTransparenciaNaTextura(objetoTransparente.transform, nivelDaTransparencia); } catch { }

        //Aplicando nas texturas superiores, caso exista.
        try {
            // Only direct children are visited, not deeper descendants. The root is handled in its
            // own try, so a root without a Renderer does not block the children. One try encloses
            // this whole loop, though, so an exception on any child, such as one without a
            // Renderer, stops the loop and leaves the later children unchanged.
            foreach (Transform subCategoria in objetoTransparente.transform) {
                AplicaTransparenciaNaTextura(subCategoria, nivelDaTransparencia);
            }
        } catch { }
    }
    //Função para acertar a posição do objeto até o objeto alvo.
    void AjeitaPosicao(GameObject modeloNovo, Transform posicaoDeEntrada, Vector3 rotacao, GameObject objetoPai) {
        // Position and rotation are copied in world space from the entry point. Rotate then adds
        // rotacao as Euler degrees in the part's own local axes, since Space.Self is the default.
        // Parenting comes last, and the parent setter keeps world pose, so the part stays exactly
        // where these steps put it.
        modeloNovo.transform.position = posicaoDeEntrada.transform.position;
        modeloNovo.transform.rotation = posicaoDeEntrada.transform.rotation;
        modeloNovo.transform.Rotate(rotacao);
        modeloNovo.transform.parent = objetoPai.transform;
    }
    

    //Otimização da função, melhorando o código...
    private void AjustaWheelCollider(string arquivoIniDaFisica, WheelCollider rodaPraAjustar, int eixo) {
        // The physics ini is parsed again on each call, once per wheel, from the path kept by
        // CarregaBusaoAgora.
        CYVEVIAIni iniFisica = new CYVEVIAIni(arquivoIniDaFisica);

        //Ajustando os parâmetros de fisica para a roda dianteira (eixo 1)...
        if (eixo == 1) {
            // Axle 1 reads the axle1_ keys and axle 2 reads the axle2_ keys, with identical
            // defaults, so both axles behave alike when these keys are absent. Any other eixo
            // value leaves the WheelCollider with Unity's defaults.
            rodaPraAjustar.mass = iniFisica.Get("axle1_mass", 50f);
            // The defaults give a radius of 0.52 and a suspension travel of 0.3. The target
            // position of 0.5 below places the spring's rest point halfway along that travel.
            rodaPraAjustar.radius = iniFisica.Get("axle1_wheelRadius", 0.52f);
            rodaPraAjustar.wheelDampingRate = iniFisica.Get("axle1_wheelDampingRate", 0.25f);
            rodaPraAjustar.suspensionDistance = iniFisica.Get("axle1_suspensionDistance", 0.3f);
            rodaPraAjustar.forceAppPointDistance = iniFisica.Get("axle1_forceAppPointDistance", 0f);
            // JointSpring is a struct, so the property returns a copy. The copy is edited and then
            // written back, and without that final assignment the edits would be lost.
            JointSpring suspensionSpring = rodaPraAjustar.suspensionSpring;
            suspensionSpring.spring = iniFisica.Get("axle1_spring", 35000f);
            suspensionSpring.damper = iniFisica.Get("axle1_damper", 4500f);
            suspensionSpring.targetPosition = iniFisica.Get("axle1_targetPosition", 0.5f);
            rodaPraAjustar.suspensionSpring = suspensionSpring;

            // WheelFrictionCurve is also a struct and follows the same copy, edit and assign-back
            // pattern. The forward-curve defaults put the extremum at slip 0.4 with value 1 and
            // the asymptote at slip 0.8 with value 0.8.
            WheelFrictionCurve forwardFriction = rodaPraAjustar.forwardFriction;
            forwardFriction.extremumSlip = iniFisica.Get("axle1_fwdFriction_extremumSlip", 0.4f);
            forwardFriction.extremumValue = iniFisica.Get("axle1_fwdFriction_extremumValue", 1f);
            forwardFriction.asymptoteSlip = iniFisica.Get("axle1_fwdFriction_asymptoteSlip", 0.8f);
            forwardFriction.asymptoteValue = iniFisica.Get("axle1_fwdFriction_asymptoteValue", 0.8f);
            forwardFriction.stiffness = iniFisica.Get("axle1_fwdFriction_stiffness", 1f);
            rodaPraAjustar.forwardFriction = forwardFriction;

            // The sideways defaults peak earlier: extremum at slip 0.2 with value 1, and asymptote
            // at slip 0.5 with value 0.75, with stiffness 1.
            WheelFrictionCurve sidewaysFriction = rodaPraAjustar.sidewaysFriction;
            sidewaysFriction.extremumSlip = iniFisica.Get("axle1_sideFriction_extremumSlip", 0.2f);
            sidewaysFriction.extremumValue = iniFisica.Get("axle1_sideFriction_extremumValue", 1f);
            sidewaysFriction.asymptoteSlip = iniFisica.Get("axle1_sideFriction_asymptoteSlip", 0.5f);
            sidewaysFriction.asymptoteValue = iniFisica.Get("axle1_sideFriction_asymptoteValue", 0.75f);
            sidewaysFriction.stiffness = iniFisica.Get("axle1_sideFriction_stiffness", 1f);
            rodaPraAjustar.sidewaysFriction = sidewaysFriction;
        }
        //Ajustando os parâmetros de fisica para a roda traseira (eixo 2)...
        else if (eixo == 2) {
            // Rear axle: the same fields, order and copy-back steps as the front, under the axle2_
            // names.
            rodaPraAjustar.mass = iniFisica.Get("axle2_mass", 50f);
            rodaPraAjustar.radius = iniFisica.Get("axle2_wheelRadius", 0.52f);
            rodaPraAjustar.wheelDampingRate = iniFisica.Get("axle2_wheelDampingRate", 0.25f);
            rodaPraAjustar.suspensionDistance = iniFisica.Get("axle2_suspensionDistance", 0.3f);
            rodaPraAjustar.forceAppPointDistance = iniFisica.Get("axle2_forceAppPointDistance", 0f);
            JointSpring suspensionSpring = rodaPraAjustar.suspensionSpring;
            suspensionSpring.spring = iniFisica.Get("axle2_spring", 35000f);
            suspensionSpring.damper = iniFisica.Get("axle2_damper", 4500f);
            suspensionSpring.targetPosition = iniFisica.Get("axle2_targetPosition", 0.5f);
            rodaPraAjustar.suspensionSpring = suspensionSpring;
            WheelFrictionCurve forwardFriction = rodaPraAjustar.forwardFriction;
            forwardFriction.extremumSlip = iniFisica.Get("axle2_fwdFriction_extremumSlip", 0.4f);
            forwardFriction.extremumValue = iniFisica.Get("axle2_fwdFriction_extremumValue", 1f);
            forwardFriction.asymptoteSlip = iniFisica.Get("axle2_fwdFriction_asymptoteSlip", 0.8f);
            forwardFriction.asymptoteValue = iniFisica.Get("axle2_fwdFriction_asymptoteValue", 0.8f);
            forwardFriction.stiffness = iniFisica.Get("axle2_fwdFriction_stiffness", 1f);
            rodaPraAjustar.forwardFriction = forwardFriction;
            WheelFrictionCurve sidewaysFriction = rodaPraAjustar.sidewaysFriction;
            sidewaysFriction.extremumSlip = iniFisica.Get("axle2_sideFriction_extremumSlip", 0.2f);
            sidewaysFriction.extremumValue = iniFisica.Get("axle2_sideFriction_extremumValue", 1f);
            sidewaysFriction.asymptoteSlip = iniFisica.Get("axle2_sideFriction_asymptoteSlip", 0.5f);
            sidewaysFriction.asymptoteValue = iniFisica.Get("axle2_sideFriction_asymptoteValue", 0.75f);
            sidewaysFriction.stiffness = iniFisica.Get("axle2_sideFriction_stiffness", 1f);
            rodaPraAjustar.sidewaysFriction = sidewaysFriction;
        }
    }
    #endregion
}
