/*
 * Picks one of two vehicle-control stacks at load from MEPCONTROL.usarBusManual: it sets the gear
 * mode and controller type on CYVEVIAControlesBus, destroys the other stack's wheel object and
 * components, then removes itself.
 */
using UnityEngine;

public class AlternaAutoManualRT : MonoBehaviour {
public GameObject rodasEVP;
public GameObject rodasVPP;
CYVEVIAControlesBus scriptCyveviaCtrl;

void Awake () {
    scriptCyveviaCtrl = GetComponent<CYVEVIAControlesBus>();
	// With manual set, the VPP stack stays and the EVP parts are destroyed; otherwise the reverse.
	// Each Destroy sits in its own try, so an exception from one call does not skip the rest.
	if(MEPCONTROL.usarBusManual){
		scriptCyveviaCtrl.ehCambioManual = true;
   		scriptCyveviaCtrl.scriptCarroTipo = CYVEVIAControlesBus.tipoControleCarro.VPPRO;
   		//DESTROI OS SCRIPTS DO EVP
		try{
			Destroy(rodasEVP);
		}catch{}
		try{
			Destroy(GetComponent<EVP.RigidbodyPause>());
		}catch{}
		try{
			Destroy(GetComponent<EVP.VehicleAudioCyvevia>());
		}catch{}
		try{
			Destroy(GetComponent<EVP.VehicleController>());
		}catch{}
		try{
			Destroy(GetComponent<EVP.VehicleStandardInputCyvevia>());
		}catch{}
	}else{
		scriptCyveviaCtrl.ehCambioManual = false;
		scriptCyveviaCtrl.scriptCarroTipo = CYVEVIAControlesBus.tipoControleCarro.EVP5;
		//PRECISA REMOVER OS SCRIPTS DO VPP
		try{
			Destroy(rodasVPP);
		}catch{}
		try{
			Destroy(GetComponent<CyveviaVPPInvertWheelRotation>());
		}catch{}
		try{
			Destroy(GetComponent<VPTelemetry>());
		}catch{}
		try{
			Destroy(GetComponent<VPDeviceInput>());
		}catch{}
		try{
			Destroy(GetComponent<VPStandardInput>());
		}catch{}
		try{
			Destroy(GetComponent<VPAudio>());
		}catch{}
		try{
			Destroy(GetComponent<VPVehicleController>());
		}catch{}
	}
	Destroy(this);
}

}
