/*
 * Creates one child AudioSource for each bus sound clip that is assigned, and switches the horn,
 * turn signals, hazard lights and headlights on or off. CriaOsAudioSources builds every source
 * once, each on its own new GameObject parented to this transform, and stores it in a matching AS
 * field. Optional sounds are gated by PlayerPrefs keys; when a key turns one off, its clip field
 * is cleared. The play helpers and the light methods then use those AS fields. The two turn-signal
 * methods clear each other's flag and darken the opposite side, so only one side stays active.
 */
using UnityEngine;
using UnityEngine.UI;
using NVorbis;
using System;
using NAudio.Wave;
using NAudio.Wave.SampleProviders;
using UnityEngine.Rendering;

public partial class CYVEVIAControlesBus : MonoBehaviour
{
    /// <summary>
    /// Each block runs only when its clip is set, and sits in its own try with an empty catch. A
    /// failure there leaves that AS field unassigned and moves on to the next sound. Unassigned
    /// fields are what the null guard in TocaSom skips over.
    /// </summary>
    private void CriaOsAudioSources()
    {
        try
        {
            if (somBuzina != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomBuzina = newAudio.GetComponent<AudioSource>();
                ASsomBuzina.playOnAwake = false;
                // Looping lets the horn keep sounding until TocaBuzina(false) calls StopAudio on
                // this source.
                ASsomBuzina.loop = true;
                ASsomBuzina.clip = somBuzina;
                ASsomBuzina.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somLigaBotaoDeMarcha != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomLigaBotaoDeMarcha = newAudio.GetComponent<AudioSource>();
                ASsomLigaBotaoDeMarcha.playOnAwake = false;
                ASsomLigaBotaoDeMarcha.clip = somLigaBotaoDeMarcha;
                ASsomLigaBotaoDeMarcha.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somBotoesFaroisESetas != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomBotoesFaroisESetas = newAudio.GetComponent<AudioSource>();
                ASsomBotoesFaroisESetas.playOnAwake = false;
                ASsomBotoesFaroisESetas.clip = somBotoesFaroisESetas;
                ASsomBotoesFaroisESetas.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somDeRe != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomDeRe = newAudio.GetComponent<AudioSource>();
                ASsomDeRe.playOnAwake = false;
                ASsomDeRe.clip = somDeRe;
                ASsomDeRe.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somLigandoEletrica != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomLigandoEletrica = newAudio.GetComponent<AudioSource>();
                ASsomLigandoEletrica.playOnAwake = false;
                // At 0.1 this source is much quieter than the ones left at the default volume of
                // 1.
                ASsomLigandoEletrica.volume = 0.1f;
                ASsomLigandoEletrica.clip = somLigandoEletrica;
                ASsomLigandoEletrica.maxDistance = 10f;
            }
        }
        catch { }

        // This try covers two sources. If building the electrical shut-off source throws, the
        // engine-start source below is skipped as well.
        try
        {
            if (somDesligandoEletrica != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomDesligandoEletrica = newAudio.GetComponent<AudioSource>();
                ASsomDesligandoEletrica.playOnAwake = false;
                ASsomDesligandoEletrica.clip = somDesligandoEletrica;
                ASsomDesligandoEletrica.maxDistance = 10f;
            }

            // Shares the try block above, so it depends on the shut-off block finishing without an
            // exception.
            if (somLigandoMotor != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomLigandoMotor = newAudio.GetComponent<AudioSource>();
                ASsomLigandoMotor.playOnAwake = false;
                ASsomLigandoMotor.clip = somLigandoMotor;
                ASsomLigandoMotor.maxDistance = 10f;
            }

        }
        catch { }

        try
        {

            if (somDesligandoMotor != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomDesligandoMotor = newAudio.GetComponent<AudioSource>();
                ASsomDesligandoMotor.playOnAwake = false;
                ASsomDesligandoMotor.clip = somDesligandoMotor;
                ASsomDesligandoMotor.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somMotorIdle != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomMotorIdle = newAudio.GetComponent<AudioSource>();
                ASsomMotorIdle.playOnAwake = false;
                ASsomMotorIdle.clip = somMotorIdle;
                ASsomMotorIdle.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somLigaBotaoGenerico != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomLigaBotaoGenerico = newAudio.GetComponent<AudioSource>();
                ASsomLigaBotaoGenerico.playOnAwake = false;
                ASsomLigaBotaoGenerico.clip = somLigaBotaoGenerico;
                ASsomLigaBotaoGenerico.maxDistance = 10f;

            }
        }
        catch { }

        try
        {
            if (somDesligaBotaoGenerico != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomDesligaBotaoGenerico = newAudio.GetComponent<AudioSource>();
                ASsomDesligaBotaoGenerico.playOnAwake = false;
                ASsomDesligaBotaoGenerico.clip = somDesligaBotaoGenerico;
                ASsomDesligaBotaoGenerico.maxDistance = 10f;

            }
        }
        catch { }

        try
        {
            if (somFreioDeMaoLigando != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomFreioDeMaoLigando = newAudio.GetComponent<AudioSource>();
                ASsomFreioDeMaoLigando.playOnAwake = false;
                ASsomFreioDeMaoLigando.clip = somFreioDeMaoLigando;
                ASsomFreioDeMaoLigando.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somFreioDeMaoDesLigando != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomFreioDeMaoDesLigando = newAudio.GetComponent<AudioSource>();
                ASsomFreioDeMaoDesLigando.playOnAwake = false;
                ASsomFreioDeMaoDesLigando.clip = somFreioDeMaoDesLigando;
                ASsomFreioDeMaoDesLigando.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somBeepGenerico != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomBeepGenerico = newAudio.GetComponent<AudioSource>();
                ASsomBeepGenerico.playOnAwake = false;
                ASsomBeepGenerico.clip = somBeepGenerico;
                ASsomBeepGenerico.maxDistance = 10f;
            }
        }
        catch { }

        // GetInt returns the default 1 when the key was never saved, so the turnstile and
        // validator sounds start enabled. Any stored value other than 1 turns them off.
        bool ehParaUsarCatraca = PlayerPrefs.GetInt("somValidadorCatraca", 1) == 1;
        if (ehParaUsarCatraca)
        {
            try
            {
                // Only the first clip of somCatraca is used here. If the array is null or empty,
                // the indexing throws, the catch swallows it, and ASsomCatraca is not created.
                if (somCatraca[0] != null)
                {
                    GameObject newAudio = new GameObject();
                    newAudio.transform.parent = transform;
                    // The implicit bool is false for an unassigned or destroyed Transform, so the
                    // source then falls back to the bus origin.
                    if (posCatraca)
                    {
                        // Only localPosition is copied. This puts the sound at the marker's spot
                        // only when posCatraca's own parent is this same transform.
                        newAudio.transform.localPosition = posCatraca.localPosition;
                    }
                    else
                    {
                        newAudio.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    newAudio.AddComponent<AudioSource>();
                    ASsomCatraca = newAudio.GetComponent<AudioSource>();
                    ASsomCatraca.playOnAwake = false;
                    ASsomCatraca.clip = somCatraca[0];
                    ASsomCatraca.maxDistance = 5f;
                    ASsomCatraca.minDistance = 0.3f;
                    ASsomCatraca.volume = 0.3f;
                    // A spatialBlend of 1 makes the source fully 3D. Its placement and the 0.3 to
                    // 5 distance range then shape how loud it is, unlike the other sources here,
                    // which keep Unity's default 2D blend.
                    ASsomCatraca.spatialBlend = 1f;
                }
            }
            catch { }
            try
            {
                if (somValidador != null)
                {
                    GameObject newAudio = new GameObject();
                    newAudio.transform.parent = transform;
                    if (posCatraca)
                    {
                        newAudio.transform.localPosition = posCatraca.localPosition;
                    }
                    else
                    {
                        newAudio.transform.localPosition = new Vector3(0, 0, 0);
                    }
                    newAudio.AddComponent<AudioSource>();
                    ASsomValidador = newAudio.GetComponent<AudioSource>();
                    ASsomValidador.playOnAwake = false;
                    ASsomValidador.clip = somValidador;
                    ASsomValidador.maxDistance = 5f;
                    ASsomValidador.minDistance = 0.3f;
                    ASsomValidador.volume = 0.3f;
                    ASsomValidador.spatialBlend = 1f;
                }
            }
            catch { }
        }
        else
        {
            // With the option off, both clip fields are cleared. Any later code that checks these
            // clips finds nothing to play, and the unreferenced clips become eligible for the
            // unload at the end.
            somCatraca = null;
            somValidador = null;
        }
        try
        {
            if (somDasSetas != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomDasSetas = newAudio.GetComponent<AudioSource>();
                ASsomDasSetas.playOnAwake = false;
                ASsomDasSetas.clip = somDasSetas;
                ASsomDasSetas.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somPorta1Abre != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomPorta1Abre = newAudio.GetComponent<AudioSource>();
                ASsomPorta1Abre.playOnAwake = false;
                ASsomPorta1Abre.clip = somPorta1Abre;
                ASsomPorta1Abre.maxDistance = 5f;
                ASsomPorta1Abre.minDistance = 0.3f;
                ASsomPorta1Abre.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta1Fecha != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomPorta1Fecha = newAudio.GetComponent<AudioSource>();
                ASsomPorta1Fecha.playOnAwake = false;
                ASsomPorta1Fecha.clip = somPorta1Fecha;
                ASsomPorta1Fecha.maxDistance = 5f;
                ASsomPorta1Fecha.minDistance = 0.3f;
                ASsomPorta1Fecha.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta2Abre != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomPorta2Abre = newAudio.GetComponent<AudioSource>();
                ASsomPorta2Abre.playOnAwake = false;
                ASsomPorta2Abre.clip = somPorta2Abre;
                ASsomPorta2Abre.maxDistance = 5f;
                ASsomPorta2Abre.minDistance = 0.3f;
                ASsomPorta2Abre.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta2Fecha != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomPorta2Fecha = newAudio.GetComponent<AudioSource>();
                ASsomPorta2Fecha.playOnAwake = false;
                ASsomPorta2Fecha.clip = somPorta2Fecha;
                ASsomPorta2Fecha.maxDistance = 5f;
                ASsomPorta2Fecha.minDistance = 0.3f;
                ASsomPorta2Fecha.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta3Abre != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomPorta3Abre = newAudio.GetComponent<AudioSource>();
                ASsomPorta3Abre.playOnAwake = false;
                ASsomPorta3Abre.clip = somPorta3Abre;
                ASsomPorta3Abre.maxDistance = 5f;
                ASsomPorta3Abre.minDistance = 0.3f;
                ASsomPorta3Abre.volume = 0.5f;
            }
        }
        catch { }

        try
        {
            if (somPorta3Fecha != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomPorta3Fecha = newAudio.GetComponent<AudioSource>();
                ASsomPorta3Fecha.playOnAwake = false;
                ASsomPorta3Fecha.clip = somPorta3Fecha;
                ASsomPorta3Fecha.maxDistance = 5f;
                ASsomPorta3Fecha.minDistance = 0.3f;
                ASsomPorta3Fecha.volume = 0.5f;
            }
        }
        catch { }


        // Same opt-out pattern for the stop-request bell, read from its own key that also defaults
        // to enabled.
        if (PlayerPrefs.GetInt("somParadaSolicitada", 1) == 1)
        {
            try
            {
                if (somCampainha != null)
                {
                    GameObject newAudio = new GameObject();
                    newAudio.transform.parent = transform;
                    newAudio.transform.localPosition = new Vector3(0, 0, 0);
                    newAudio.AddComponent<AudioSource>();
                    ASsomCampainha = newAudio.GetComponent<AudioSource>();
                    ASsomCampainha.playOnAwake = false;
                    ASsomCampainha.clip = somCampainha;
                    ASsomCampainha.maxDistance = 5f;
                    ASsomCampainha.minDistance = 0.3f;
                    ASsomCampainha.volume = 0.3f;
                }
            }
            catch { }
        }
        else
        {
            somCampainha = null;
        }

        // There is no else branch here. With this option off, somFreioPisada keeps its clip and
        // only its AudioSource is not built.
        if (PlayerPrefs.GetInt("somArDoFreio", 1) == 1)
        {
            try
            {
                if (somFreioPisada != null)
                {
                    GameObject newAudio = new GameObject();
                    newAudio.transform.parent = transform;
                    newAudio.transform.localPosition = new Vector3(0, 0, 0);
                    newAudio.AddComponent<AudioSource>();
                    ASsomFreioPisada = newAudio.GetComponent<AudioSource>();
                    ASsomFreioPisada.playOnAwake = false;
                    ASsomFreioPisada.clip = somFreioPisada;
                    ASsomFreioPisada.maxDistance = 5f;
                    ASsomFreioPisada.minDistance = 0.3f;
                    ASsomFreioPisada.volume = 0.5f;
                }
            }
            catch { }
        }

        try
        {
            if (somFreioRaspando != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomFreioRaspando = newAudio.GetComponent<AudioSource>();
                ASsomFreioRaspando.playOnAwake = false;
                ASsomFreioRaspando.clip = somFreioRaspando;
                // The scraping-brake sound loops, so it keeps playing until some other code stops
                // it.
                ASsomFreioRaspando.loop = true;
                ASsomFreioRaspando.maxDistance = 5f;
                ASsomFreioRaspando.minDistance = 0.3f;
                ASsomFreioRaspando.volume = 0.7f;
            }
        }
        catch { }
        // The key is read once and used by both body-noise blocks below.
        bool ehParaUsarBatecao = PlayerPrefs.GetInt("somBatecao", 1) == 1;
        if (ehParaUsarBatecao)
        {
            try
            {
                if (somBarulhosCarroceria1 != null)
                {
                    GameObject newAudio = new GameObject();
                    newAudio.transform.parent = transform;
                    newAudio.transform.localPosition = new Vector3(0, 0, 0);
                    newAudio.AddComponent<AudioSource>();
                    ASsomBarulhosCarroceria1 = newAudio.GetComponent<AudioSource>();
                    ASsomBarulhosCarroceria1.playOnAwake = false;
                    ASsomBarulhosCarroceria1.clip = somBarulhosCarroceria1;
                    ASsomBarulhosCarroceria1.loop = true;
                    ASsomBarulhosCarroceria1.maxDistance = 5f;
                    ASsomBarulhosCarroceria1.minDistance = 0.3f;
                    ASsomBarulhosCarroceria1.volume = 0.9f;
                }
            }
            catch { }
        }
        else
        {
            somBarulhosCarroceria1 = null;
        }
        // This second block builds ASsomBarulhosCarroceria2 from the same somBarulhosCarroceria1
        // clip, giving two looping sources of one clip. It checks somBarulhosCarroceria1 again,
        // which is null here only if the option is off or no clip was assigned.
        if (ehParaUsarBatecao)
        {
            try
            {
                if (somBarulhosCarroceria1 != null)
                {
                    GameObject newAudio = new GameObject();
                    newAudio.transform.parent = transform;
                    newAudio.transform.localPosition = new Vector3(0, 0, 0);
                    newAudio.AddComponent<AudioSource>();
                    ASsomBarulhosCarroceria2 = newAudio.GetComponent<AudioSource>();
                    ASsomBarulhosCarroceria2.playOnAwake = false;
                    ASsomBarulhosCarroceria2.clip = somBarulhosCarroceria1;
                    ASsomBarulhosCarroceria2.loop = true;
                    ASsomBarulhosCarroceria2.maxDistance = 5f;
                    ASsomBarulhosCarroceria2.minDistance = 0.3f;
                    ASsomBarulhosCarroceria2.volume = 0.9f;
                }
            }
            catch { }
        }
        bool ehParaUsarPassHabla = PlayerPrefs.GetInt("somPassEntreSi", 1) == 1;
        if (ehParaUsarPassHabla)
        {
            try
            {
                if (somPassageirosConversando != null)
                {
                    GameObject newAudio = new GameObject();
                    newAudio.transform.parent = transform;
                    newAudio.transform.localPosition = new Vector3(0, 0, 0);
                    newAudio.AddComponent<AudioSource>();
                    ASsomPassageirosConversando = newAudio.GetComponent<AudioSource>();
                    ASsomPassageirosConversando.playOnAwake = false;
                    ASsomPassageirosConversando.clip = somPassageirosConversando;
                    ASsomPassageirosConversando.loop = true;
                    ASsomPassageirosConversando.maxDistance = 5f;
                    ASsomPassageirosConversando.minDistance = 0.3f;
                    ASsomPassageirosConversando.volume = 0.9f;
                    // In Unity, 0 is the highest priority and 256 the lowest. At 250 this source
                    // is among the first to be culled when voices run short.
                    ASsomPassageirosConversando.priority = 250;


                }
            }
            catch { }
        }
        else
        {
            somPassageirosConversando = null;
        }

        try
        {
            // This runs only if the earlier block left ASsomBotoesFaroisESetas missing or
            // destroyed. It retries that source without making a duplicate when the first attempt
            // worked.
            if (somBotoesFaroisESetas != null && !ASsomBotoesFaroisESetas)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 0, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomBotoesFaroisESetas = newAudio.GetComponent<AudioSource>();
                ASsomBotoesFaroisESetas.playOnAwake = false;
                ASsomBotoesFaroisESetas.clip = somBotoesFaroisESetas;
                ASsomBotoesFaroisESetas.maxDistance = 10f;
            }
        }
        catch { }

        try
        {
            if (somArCondicionado1 != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                // Raised 1.5 units above the bus origin. temSomArCondicionado1 is set only after
                // every setting above succeeded, so an exception leaves it unchanged.
                newAudio.transform.localPosition = new Vector3(0, 1.5f, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomArCondicionado1 = newAudio.GetComponent<AudioSource>();
                ASsomArCondicionado1.playOnAwake = false;
                ASsomArCondicionado1.clip = somArCondicionado1;
                ASsomArCondicionado1.loop = true;
                ASsomArCondicionado1.maxDistance = 5f;
                ASsomArCondicionado1.minDistance = 0.3f;
                ASsomArCondicionado1.volume = 0.5f;
                ASsomArCondicionado1.priority = 250;
                temSomArCondicionado1 = true;
            }
        }
        catch { }

        try
        {
            if (somArCondicionado2 != null)
            {
                GameObject newAudio = new GameObject();
                newAudio.transform.parent = transform;
                newAudio.transform.localPosition = new Vector3(0, 1.5f, 0);
                newAudio.AddComponent<AudioSource>();
                ASsomArCondicionado2 = newAudio.GetComponent<AudioSource>();
                ASsomArCondicionado2.playOnAwake = false;
                ASsomArCondicionado2.clip = somArCondicionado2;
                ASsomArCondicionado2.loop = true;
                ASsomArCondicionado2.maxDistance = 5f;
                // The larger minDistance of 1 keeps this second air-conditioning sound at full
                // volume over a wider radius than the 0.3 used elsewhere.
                ASsomArCondicionado2.minDistance = 1f;
                ASsomArCondicionado2.volume = 0.8f;
                ASsomArCondicionado2.priority = 250;
                // Set last for the same reason as the first air-conditioning flag: only a fully
                // configured source marks the sound as present.
                temSomArCondicionado2 = true;
            }
        }
        catch { }


        // Runs after the opt-outs have cleared their clip fields, so clips no longer referenced
        // anywhere can be freed from memory.
        Resources.UnloadUnusedAssets();
    }

    /// <summary>
    /// Returns at once when the source is null or destroyed. Unity's bool conversion covers both
    /// cases, which includes every sound that CriaOsAudioSources skipped.
    /// </summary>
    private void TocaSom(AudioSource somPraTocar)
    {

        if (!somPraTocar)
        {
            return;
        }

        try
        {
            // Only the turnstile gets a new random pitch each time, from 0.8 to 1.2. For example,
            // 1.1 plays about 10% faster and higher. The pitch stays on the source until the next
            // call.
            if (somPraTocar == ASsomCatraca)
            {
                ASsomCatraca.pitch = UnityEngine.Random.Range(0.8f, 1.2f);
            }
            // PlayOneShot layers the clip over anything this source is already playing, so rapid
            // calls overlap instead of restarting.
            somPraTocar.PlayOneShot(somPraTocar.clip);
        }
        catch { }
    }
    /// <summary>
    /// True starts the looping horn through ProcessContinuousAudio, with all five numeric arguments
    /// at 1. False stops it through StopAudio.
    /// </summary>
    public void TocaBuzina(bool ehPraTocar)
    {
        if (ehPraTocar)
        {
            ProcessContinuousAudio(ASsomBuzina, 1f, 1f, 1f, 1f, 1f);
        }
        else
        {
            StopAudio(ASsomBuzina);
        }
    }
    /// <summary>
    /// Reads piscaAlertaAtivado, which the caller must set before calling. Turning the hazards off
    /// raises acabouDeDesativarPiscaAlerta, stops the tick sound and then turns off every
    /// turn-signal light through DesligaTodasAsSetas.
    /// </summary>
    private void LigaDesligaPisca()
    {
        if (piscaAlertaAtivado)
        {
            ProcessContinuousAudio(ASsomDasSetas, 1f, 1f, 1f, 1f, 1f);
        }
        else
        {
            acabouDeDesativarPiscaAlerta = true;
            StopAudio(ASsomDasSetas);
            DesligaTodasAsSetas();
        }
    }

    /// <summary>
    /// With the low beam on, both panel background materials are lit white. With it off, they
    /// follow onibusLigado in corMeio. For example, low beam off with the bus on keeps the panel
    /// lit in corMeio, and with both off the panel is unlit.
    /// </summary>
    private void LigaDesligaFarolBaixo()
    {
        if (farolBaixoAceso)
        {
            ProcessaMaterialIluminado(MAtexPainelAceso, farolBaixoAceso, corBranco, imgFundoPainelAceso);
            ProcessaMaterialIluminado(MAtexPainelAcesoF1, farolBaixoAceso, corBranco, imgFundoPainelAceso);
        }
        else
        {
            ProcessaMaterialIluminado(MAtexPainelAceso, onibusLigado, corMeio, imgFundoPainelAceso);
            ProcessaMaterialIluminado(MAtexPainelAcesoF1, onibusLigado, corMeio, imgFundoPainelAceso);
        }

        // The exterior lamp, panel indicator and gauge-needle materials follow farolBaixoAceso
        // directly, in white.
        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixo, farolBaixoAceso, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixoT1, farolBaixoAceso, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexPaiFarolBaixo, farolBaixoAceso, corBranco, imgPainelAceso);
        ProcessaMaterialIluminado(MApntVelocidade, farolBaixoAceso, corBranco, imgPonteirosAcesos);
        ProcessaMaterialIluminado(MApntRPM, farolBaixoAceso, corBranco, imgPonteirosAcesos);
        ProcessaMaterialIluminado(MApntNaoAnimados, farolBaixoAceso, corBranco, imgPonteirosAcesos);
        // Needle renderers are processed only when their animation flag is set. Reading r.material
        // gives each renderer its own material instance. A single try covers the whole loop, so
        // one null entry stops the rest of the array.
        if (animarVelocidadeNovoPPSD)
        {
            try
            {
                foreach (MeshRenderer r in ponteirosVelocidadePPSD)
                {
                    ProcessaMaterialIluminado(r.material, farolBaixoAceso, corBranco, imgPonteirosAcesos);
                }
            }
            catch { }
        }
        // Same pattern for the RPM needle renderers. An exception here does not affect the
        // speed-needle loop above.
        if (animarRPMNovoPPRPM)
        {

            try
            {
                foreach (MeshRenderer r in ponteirosRPMPPRPM)
                {
                    ProcessaMaterialIluminado(r.material, farolBaixoAceso, corBranco, imgPonteirosAcesos);
                }
            }
            catch { }

        }

        ProcessaMaterialIluminado(MAtexObjLuzFarolBaixoF1, farolBaixoAceso, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexPaiFarolBaixoF1, farolBaixoAceso, corBranco, imgPainelAceso);
        ProcessaMaterialIluminado(MApntVelocidadeF1, farolBaixoAceso, corBranco, imgPonteirosAcesos);
        ProcessaMaterialIluminado(MApntRPMF1, farolBaixoAceso, corBranco, imgPonteirosAcesos);
        ProcessaMaterialIluminado(MApntNaoAnimadosF1, farolBaixoAceso, corBranco, imgPonteirosAcesos);

        // Separate try blocks mean a missing light object does not stop the other light object
        // from being toggled.
        try
        {
            objluzFarolBaixo.SetActive(farolBaixoAceso);
        }
        catch { }

        try
        {
            objluzFarolBaixoF1.SetActive(farolBaixoAceso);
        }
        catch { }
    }

    /// <summary>
    /// The high beam only switches its light objects and its lamp and indicator materials. It does
    /// not touch the panel background or the needles.
    /// </summary>
    private void LigaDesligaFarolAlto()
    {
        try
        {
            objluzFarolAlto.SetActive(farolAltoAceso);
        }
        catch { }

        try
        {
            objluzFarolAltoF1.SetActive(farolAltoAceso);
        }
        catch { }

        ProcessaMaterialIluminado(MAtexObjLuzFarolAlto, farolAltoAceso, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexObjLuzFarolAltoT1, farolAltoAceso, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexPaiFarolAlto, farolAltoAceso, corBranco, imgPainelAceso);
        ProcessaMaterialIluminado(MAtexObjLuzFarolAltoF1, farolAltoAceso, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexPaiFarolAltoF1, farolAltoAceso, corBranco, imgPainelAceso);
    }
    /// <summary>
    /// Clearing the right flag first keeps the two sides exclusive. Turning left on starts the tick
    /// sound. Turning it off only raises acabouDeDesativarAsSetas and does not stop the audio here,
    /// unlike the hazard method. The left-side lights are not changed in this method.
    /// </summary>
    private void LigaDesligaSetaEsquerda()
    {
        setaDireitaAtivada = false;

        if (setaEsquerdaAtivada)
        {
            ProcessContinuousAudio(ASsomDasSetas, 1f, 1f, 1f, 1f, 1f);
        }
        else
        {
            acabouDeDesativarAsSetas = true;
        }

        // Forces the right-side light objects and materials off, whatever the right side's state
        // was, so switching from right to left leaves no right light on.
        try
        {
            objluzSetaDireita.SetActive(false);
        }
        catch { }

        try
        {
            objluzSetaDireitaF1.SetActive(false);
        }
        catch { }

        ProcessaMaterialIluminado(MAtexObjSetasD, false, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexObjSetasDT1, false, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexObjSetasDF1, false, corBranco, texLanternasExtAcesas);
    }

    /// <summary>
    /// Mirror of the left-signal method: it clears the left flag, starts the tick or raises
    /// acabouDeDesativarAsSetas, and forces the left-side materials and light objects off.
    /// </summary>
    private void LigaDesligaSetaDireita()
    {
        setaEsquerdaAtivada = false;

        if (setaDireitaAtivada)
        {
            ProcessContinuousAudio(ASsomDasSetas, 1f, 1f, 1f, 1f, 1f);
        }
        else
        {
            acabouDeDesativarAsSetas = true;
        }

        ProcessaMaterialIluminado(MAtexObjSetasE, false, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexObjSetasET1, false, corBranco, texLanternasExtAcesas);
        ProcessaMaterialIluminado(MAtexObjSetasEF1, false, corBranco, texLanternasExtAcesas);

        try
        {
            objluzSetaEsquerda.SetActive(false);
        }
        catch { }

        try
        {
            objluzSetaEsquerdaF1.SetActive(false);
        }
        catch { }
    }
}
