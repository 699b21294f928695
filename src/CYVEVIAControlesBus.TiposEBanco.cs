/*
 * Stores the driver camera's local offset and the interior and exterior field of view in
 * PlayerPrefs, under keys made from the GameObject's name plus a suffix, so each bus keeps its own
 * settings. ResetBancoPosicoes zeroes the fields, saves them and then runs LoadBancoPosicoes.
 * LoadBancoPosicoes reads the keys back and applies them to posicaoCamF1, and applies the FOV
 * through scriptMobileControls.
 */
using UnityEngine;

public partial class CYVEVIAControlesBus : MonoBehaviour
{
    public enum tipoControleCarro
    {
        EVP5 = 0,
        VPPRO = 1
    }

    // Painel
    private enum tiposTexturasAcesas
    {    
        paradaSolicitada = 0,
        painel = 1,
        ponteiros = 2,
        interior = 3,
        lampadas = 4,
        lanternas = 5        
    }

    // Salvar posição do motorista e FOV
    public void SalvaBancoPosicoes() {
        // Example: an object named "BusA" writes "BusA_fovInt", so renaming the object means
        // values saved earlier are no longer found.
        PlayerPrefs.SetFloat(gameObject.name + "_fovInt", MEPCONTROL.tempFOVinterior);
        PlayerPrefs.SetFloat(gameObject.name + "_fovExt", MEPCONTROL.tempFOVexterior);

        PlayerPrefs.SetFloat(gameObject.name + "_posX", posicaoMotoristaPosX);
        PlayerPrefs.SetFloat(gameObject.name + "_posY", posicaoMotoristaPosY);
        PlayerPrefs.SetFloat(gameObject.name + "_posZ", posicaoMotoristaPosZ);
        PlayerPrefs.SetFloat(gameObject.name + "_rotX", posicaoMotoristaRotX);
        PlayerPrefs.SetFloat(gameObject.name + "_rotY", posicaoMotoristaRotY);
        // Writes the preferences to storage now, instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }


    public void ResetBancoPosicoes() {
        posicaoCamF1.localPosition = Vector3.zero;
        posicaoCamF1.localRotation = Quaternion.identity;
        MEPCONTROL.tempFOVinterior = MEPCONTROL.defaultFOVinterior;
        MEPCONTROL.tempFOVexterior = MEPCONTROL.defaultFOVexterior;

        posicaoMotoristaPosX = 0f;
        posicaoMotoristaPosY = 0f;
        posicaoMotoristaPosZ = 0f;
        posicaoMotoristaRotX = 0f;
        posicaoMotoristaRotY = 0f;

        // Saving before loading leaves the stored keys holding the defaults, so the load applies
        // them and refreshes the FOV through SetFovInterno.
        SalvaBancoPosicoes();
        LoadBancoPosicoes();
    }

    /// <summary>
    /// Carregar estado
    /// </summary>
    public void LoadBancoPosicoes() {                
        try {
            // The default is returned only when the key has never been saved.
            MEPCONTROL.tempFOVinterior = PlayerPrefs.GetFloat(gameObject.name + "_fovInt", MEPCONTROL.defaultFOVinterior);
            MEPCONTROL.tempFOVexterior = PlayerPrefs.GetFloat(gameObject.name + "_fovExt", MEPCONTROL.defaultFOVexterior);
            scriptMobileControls.SetFovInterno();

            posicaoMotoristaPosX = PlayerPrefs.GetFloat(gameObject.name + "_posX", 0f);
            posicaoMotoristaPosY = PlayerPrefs.GetFloat(gameObject.name + "_posY", 0f);
            posicaoMotoristaPosZ = PlayerPrefs.GetFloat(gameObject.name + "_posZ", 0f);
            posicaoMotoristaRotX = PlayerPrefs.GetFloat(gameObject.name + "_rotX", 0f);
            posicaoMotoristaRotY = PlayerPrefs.GetFloat(gameObject.name + "_rotY", 0f);

            Vector3 posj = Vector3.zero;
            posj.x = posicaoMotoristaPosX;
            posj.y = posicaoMotoristaPosY;
            posj.z = posicaoMotoristaPosZ;
            posicaoCamF1.localPosition = posj;
            Quaternion rotj = Quaternion.identity;
            // The stored numbers go directly into the quaternion's x and y components, with z left
            // at 0 and w at 1, not into Euler angles.
            rotj.x = posicaoMotoristaRotX;
            rotj.y = posicaoMotoristaRotY;
            posicaoCamF1.localRotation = rotj;            
        } catch {            
        }
    }    
}
