/*
 * Keeps this camera glued to another camera: Start copies the source camera's view and render
 * settings once, and LateUpdate copies its position and rotation after the frame's movement.
 */
using UnityEngine;

public class AcompanhaCamera : MonoBehaviour {
public Transform objCamPraAcompanhar;
Camera cam;
Camera camAcompanhar;

void LateUpdate () {
	transform.position = objCamPraAcompanhar.position;
    transform.rotation = objCamPraAcompanhar.rotation;
}
void Awake () {
cam = GetComponent<Camera>();
camAcompanhar = objCamPraAcompanhar.GetComponent<Camera>();
}

void Start () {
cam.fieldOfView = camAcompanhar.fieldOfView;
cam.renderingPath = camAcompanhar.actualRenderingPath;
cam.allowHDR = camAcompanhar.allowHDR;
cam.allowMSAA = camAcompanhar.allowMSAA;
cam.cullingMask = camAcompanhar.cullingMask;
}

}
