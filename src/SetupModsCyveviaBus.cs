/*
 * Data-only component: inspector references for one bus model, with no logic. It holds wheel
 * parents and VPWheelCollider colliders for three wheels per side, a smoke particle transform, CoM
 * and Ackerman points, camera and driver positions, headlight projector points, and parents for
 * light groups.
 */
using UnityEngine;

public class SetupModsCyveviaBus : MonoBehaviour
{



    // Variables
    // ---------

    // Wheel positions and colliders
    public Transform parentLeftWheel1;
    public Transform parentLeftWheel2;
    public Transform parentLeftWheel3;
    public Transform parentRightWheel1;
    public Transform parentRightWheel2;
    public Transform parentRightWheel3;

    /// <summary>
    /// Paired with the parents above only by matching names; nothing here links them.
    /// </summary>
    public VPWheelCollider clLeftWheel1;
    public VPWheelCollider clLeftWheel2;
    public VPWheelCollider clLeftWheel3;
    public VPWheelCollider clRightWheel1;
    public VPWheelCollider clRightWheel2;
    public VPWheelCollider clRightWheel3;

    // Particles
    public Transform smokeParticles;

    // Spatial variables
    public Transform CoM;
    public Transform Ackerman;

    // Camera positions
    public Transform camLeftMirror;
    public Transform camRightMirror;
    public Transform camMiddleMirror;
    public Transform posDriverHead;
    public Transform posPassengerCam;
    public Transform posDriverHumanoid;

    /// <summary>
    /// Positions for the low-beam and high-beam projectors, kept separate from the light parents
    /// below.
    /// </summary>
    public Transform posProjectorFarolBaixo;
    public Transform posProjectorFarolAlto;

    /// <summary>
    /// Parent transforms for the light groups: high and low beam, right and left indicators,
    /// reverse, brake, single mobile light, three interior lights and the stop-requested panel
    /// light.
    /// </summary>
    public Transform parentFarolAlto;
    public Transform parentFarolBaixo;
    public Transform parentSetaDireita;
    public Transform parentSetaEsquerda;
    public Transform parentRe;
    public Transform parentFreio;
    public Transform parentLuzUnicaMobile;
    public Transform parentLuzInterna1;
    public Transform parentLuzInterna2;
    public Transform parentLuzInterna3;
    public Transform parentLuzParadaSolicitadaPainel;



}
