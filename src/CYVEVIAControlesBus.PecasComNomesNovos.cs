/*
 * Binds the parts of a bus model to this controller by matching substrings of part names. Every
 * part first takes the layer of meshRootPrasCamadas. One pass over all children, active or not,
 * then fills local lists for grouped parts and directly writes single-part fields, mirror
 * materials and button colliders. After the pass, each list that found a match becomes an array
 * field and turns on its animation flag. Groups with no match leave their fields and flags as they
 * were.
 */
using System.Collections.Generic;
using UnityEngine;

public partial class CYVEVIAControlesBus : MonoBehaviour {
    /// <summary>
    /// Fields for groups that match no part are never written here, so they keep their earlier or
    /// inspector values. The animation flags are only ever set to true, never reset to false, so a
    /// group enabled before this call stays enabled even if the new hierarchy has no such part.
    /// </summary>
    private void ConfiguraPecasComNomesNovos() {
        // GetComponentsInChildren includes the root itself and, with true, inactive parts too, so
        // lamps that start switched off also take the root's layer.
        foreach (Transform peca in meshRootPrasCamadas.GetComponentsInChildren<Transform>(true)) {
            peca.gameObject.layer = meshRootPrasCamadas.layer;
        }
        // Grouped parts go into local lists because the number of matches per key is known only
        // after the whole scan. The array fields are assigned once, after the loop, while
        // single-part fields and materials change during the loop itself.
        List<MeshRenderer> listaPPSD = new List<MeshRenderer>();
        List<MeshRenderer> listaPRPM = new List<MeshRenderer>();
        List<MeshRenderer> listaAWIP = new List<MeshRenderer>();
        List<MeshRenderer> listaAWBKOn = new List<MeshRenderer>();
        List<MeshRenderer> listaAWBKOff = new List<MeshRenderer>();
        List<MeshRenderer> listaAWFROn = new List<MeshRenderer>();
        List<MeshRenderer> listaAWFROff = new List<MeshRenderer>();
        List<MeshRenderer> listaAWDOn = new List<MeshRenderer>();
        List<MeshRenderer> listaAWDOff = new List<MeshRenderer>();
        List<MeshRenderer> listaAEM1On = new List<MeshRenderer>();
        List<MeshRenderer> listaAEM1Off = new List<MeshRenderer>();
        List<MeshRenderer> listaASUOn = new List<MeshRenderer>();
        List<MeshRenderer> listaASUOff = new List<MeshRenderer>();
        List<MeshRenderer> listaABLKOff = new List<MeshRenderer>();
        List<MeshRenderer> listaABLKOnR = new List<MeshRenderer>();
        List<MeshRenderer> listaABLKOnL = new List<MeshRenderer>();
        List<MeshRenderer> listaAKEYOff = new List<MeshRenderer>();
        List<MeshRenderer> listaAKEYOn1 = new List<MeshRenderer>();
        List<MeshRenderer> listaAKEYOn2 = new List<MeshRenderer>();
        List<MeshRenderer> listaAGB1 = new List<MeshRenderer>();
        List<MeshRenderer> listaAGB2 = new List<MeshRenderer>();
        List<MeshRenderer> listaAGB3 = new List<MeshRenderer>();
        List<MeshRenderer> listaAGB4 = new List<MeshRenderer>();
        List<MeshRenderer> listaAGB5 = new List<MeshRenderer>();
        List<MeshRenderer> listaAGB6 = new List<MeshRenderer>();
        List<MeshRenderer> listaAGBR = new List<MeshRenderer>();
        List<MeshRenderer> listaAGBN = new List<MeshRenderer>();
        // Unlike the other lists, this one keeps the Transform itself rather than a renderer, so
        // its entries come straight from the scan and are never null.
        List<Transform> listaATU1 = new List<Transform>();
        // ZTWN and ZTWC are collected separately and end up in two different arrays, with
        // different rules for the flag they set.
        List<MeshRenderer> listaZTWN = new List<MeshRenderer>();
        List<MeshRenderer> listaZTWC = new List<MeshRenderer>();
        // The scan starts at this component's transform, not at meshRootPrasCamadas, so parts
        // outside the layer root are still matched. Order is depth-first through the hierarchy,
        // and for every single-object field below the last match in that order wins. Inactive
        // parts, such as lamps that are off, are matched too.
        foreach (Transform filho in transform.GetComponentsInChildren<Transform>(true)) {
            // Each try covers one group of checks. GetComponent on a part without a MeshRenderer
            // returns null rather than throwing, so such a part still lands in the list as a null
            // entry. The empty catch matters only when something inside really throws. It then
            // skips the remaining checks of that group for this part and goes on with the next
            // group.
            try {
                if (filho.name.Contains("PPSDX")) {
                    listaPPSD.Add(filho.GetComponent<MeshRenderer>());
                }
            } catch {
            }
            try {
                if (filho.name.Contains("PRPMX")) {
                    listaPRPM.Add(filho.GetComponent<MeshRenderer>());
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AWIPX")) {
                    listaAWIP.Add(filho.GetComponent<MeshRenderer>());
                }
            } catch {
            }
            // The AWBK, AWFR, AWD, AEM1 and ASU groups create a collider with true for both their
            // ON and OFF parts, while the AKEY group and the single ON/OFF pairs further down pass
            // false. The OFF and ON tests are separate ifs, so a name containing both keys would
            // be added to both lists.
            try {
                if (filho.name.Contains("AWBKXOFF")) {
                    listaAWBKOff.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
                if (filho.name.Contains("AWBKXON")) {
                    listaAWBKOn.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AWFRXOFF")) {
                    listaAWFROff.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
                if (filho.name.Contains("AWFRXON")) {
                    listaAWFROn.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AWDXOFF")) {
                    listaAWDOff.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
                if (filho.name.Contains("AWDXON")) {
                    listaAWDOn.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
            } catch {
            }
            // Here ON is tested before OFF. The order changes nothing unless the first
            // CriaColliderNoBotao call throws, which would skip the second test for this part
            // only.
            try {
                if (filho.name.Contains("AEM1XON")) {
                    listaAEM1On.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
                if (filho.name.Contains("AEM1XOFF")) {
                    listaAEM1Off.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("ASUXON")) {
                    listaASUOn.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
                if (filho.name.Contains("ASUXOFF")) {
                    listaASUOff.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, true);
                }
            } catch {
            }
            // ABLK parts are only collected as renderers; unlike the neighbouring switch groups,
            // no CriaColliderNoBotao call is made for them. The R and L variants both contain
            // ABLKXON, but each test uses its full key, so they never fall into each other's list.
            try {
                if (filho.name.Contains("ABLKXOFF")) {
                    listaABLKOff.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("ABLKXONR")) {
                    listaABLKOnR.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("ABLKXONL")) {
                    listaABLKOnL.Add(filho.GetComponent<MeshRenderer>());
                }
            } catch {
            }
            // AKEY keeps three separate lists, OFF, ON1 and ON2, and every matching part gets a
            // collider with false. After the loop, this group is enabled by its OFF list rather
            // than by an ON list.
            try {
                if (filho.name.Contains("AKEYXOFF")) {
                    listaAKEYOff.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AKEYXON1")) {
                    listaAKEYOn1.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AKEYXON2")) {
                    listaAKEYOn2.Add(filho.GetComponent<MeshRenderer>());
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            // These keys carry no X marker, so any part whose name merely contains AGB1 through
            // AGB6, AGBR or AGBN is taken into that list. A name holding two of them, such as one
            // with both AGB1 and AGBN, would be added to both.
            try {
                if (filho.name.Contains("AGB1")) {
                    listaAGB1.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("AGB2")) {
                    listaAGB2.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("AGB3")) {
                    listaAGB3.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("AGB4")) {
                    listaAGB4.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("AGB5")) {
                    listaAGB5.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("AGB6")) {
                    listaAGB6.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("AGBR")) {
                    listaAGBR.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("AGBN")) {
                    listaAGBN.Add(filho.GetComponent<MeshRenderer>());
                }
            } catch {
            }
            // ZTWN and ZTWC are tested independently, so a part can enter both lists if its name
            // contains both keys.
            try {
                if (filho.name.Contains("ZTWN")) {
                    listaZTWN.Add(filho.GetComponent<MeshRenderer>());
                }
                if (filho.name.Contains("ZTWC")) {
                    listaZTWC.Add(filho.GetComponent<MeshRenderer>());
                }
            } catch {
            }
            // Only the Transform is stored, so no MeshRenderer is needed for ATU1 parts.
            try {
                if (filho.name.Contains("ATU1")) {
                    listaATU1.Add(filho);
                }
            } catch {
            }
            // MIR1 to MIR3 replace the part's material during the scan. Setting sharedMaterial
            // assigns the given material asset itself without making a per-renderer copy. A
            // matching part without a MeshRenderer makes the property access throw, and the catch
            // then just skips it.
            try {
                if (filho.name.Contains("MIR1")) {
                    filho.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoEsq;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("MIR2")) {
                    filho.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoDir;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("MIR3")) {
                    filho.GetComponent<MeshRenderer>().sharedMaterial = matEspelhoMeio;
                }
            } catch {
            }
            // ASTH fills two fields from the same part, so pecaVolante and transformVolante always
            // point at one object after a match.
            try {
                if (filho.name.Contains("ASTH")) {
                    pecaVolante = filho.gameObject;
                    transformVolante = filho;
                }
            } catch {
            }
            // Three-letter keys such as CLP, CBC or LEC are short plain substrings that match
            // anywhere in a name, including inside longer names of other parts. One part can
            // therefore set several of these fields at once.
            try {
                if (filho.name.Contains("CLP")) {
                    texPainelAceso = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CBC")) {
                    texPaiSetas = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CBR")) {
                    texPaiSetasD = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CBL")) {
                    texPaiSetasE = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CBA")) {
                    texPaiBateria = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CHK")) {
                    texPaiFreioMaoLuz = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CLB")) {
                    texPaiFarolBaixo = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CHB")) {
                    texPaiFarolAlto = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CSR")) {
                    texPaiParadaSolicitada = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("CBK")) {
                    texPaiFreio = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LEC")) {
                    texLanternasAcesas = filho.gameObject;
                }
            } catch {
            }
            // LIC, LEH, LEL and the other L keys below each fill one GameObject field, and the
            // same last-match rule applies to each of them.
            try {
                if (filho.name.Contains("LIC")) {
                    texObjetosAcesosBusaoLigado = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LEH")) {
                    texObjLuzFarolAlto = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LEL")) {
                    texObjLuzFarolBaixo = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LRB")) {
                    texObjSetasD = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LLB")) {
                    texObjSetasE = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LRE")) {
                    texObjSetasRe = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LBR")) {
                    texObjSetasFreio = filho.gameObject;
                }
            } catch {
            }
            // LB2 and LBR are different keys, so a part with LB2 in its name sets
            // texObjSetasFreio2 without touching texObjSetasFreio, unless its name also contains
            // LBR.
            try {
                if (filho.name.Contains("LB2")) {
                    texObjSetasFreio2 = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LI1")) {
                    texObjLuzInterna1 = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LI2")) {
                    texObjLuzInterna2 = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LI3")) {
                    texObjLuzInterna3 = filho.gameObject;
                }
            } catch {
            }
            try {
                if (filho.name.Contains("LSR")) {
                    texObjParadaSolicitada = filho.gameObject;
                }
            } catch {
            }
            // From here to the end, each ON/OFF pair stores a single renderer per state instead of
            // an array. A part without a MeshRenderer writes null into the field, overwriting any
            // earlier match, and a collider with false is still created for it.
            try {
                if (filho.name.Contains("AHBKXON")) {
                    freioAHBKOn = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AHBKXOFF")) {
                    freioAHBKOff = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            // AWB1 and AWBF1 are different substrings because of the F, so AWB1XON never matches
            // an AWBF1XON part, and the reverse holds too.
            try {
                if (filho.name.Contains("AWB1XON")) {
                    btLimpadorAWB1On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AWB1XOFF")) {
                    btLimpadorAWB1Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AWBF1XON")) {
                    btLimpadorAWBF1On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AWBF1XOFF")) {
                    btLimpadorAWBF1Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("ABL1XON")) {
                    btABL1On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("ABL1XOFF")) {
                    btABL1Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("ABL2XON")) {
                    btABL2On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("ABL2XOFF")) {
                    btABL2Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("ABL3XON")) {
                    btABL3On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("ABL3XOFF")) {
                    btABL3Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("ABLBXON")) {
                    btABLBOn = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("ABLBXOFF")) {
                    btABLBOff = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("ABHBXON")) {
                    btABHBOn = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("ABHBXOFF")) {
                    btABHBOff = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                // AR1 to AR4 and AL1 to AL4 follow the same ON/OFF pattern. Because matching is by
                // substring, each key also fires for any longer name that contains it, for example
                // AR1XON inside a name that merely ends with it.
                if (filho.name.Contains("AR1XON")) {
                    btPortaAR1On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AR1XOFF")) {
                    btPortaAR1Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AR2XON")) {
                    btPortaAR2On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AR2XOFF")) {
                    btPortaAR2Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AR3XON")) {
                    btPortaAR3On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AR3XOFF")) {
                    btPortaAR3Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AR4XON")) {
                    btPortaAR4On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AR4XOFF")) {
                    btPortaAR4Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AL1XON")) {
                    btPortaAL1On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AL1XOFF")) {
                    btPortaAL1Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AL2XON")) {
                    btPortaAL2On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AL2XOFF")) {
                    btPortaAL2Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AL3XON")) {
                    btPortaAL3On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AL3XOFF")) {
                    btPortaAL3Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
            try {
                if (filho.name.Contains("AL4XON")) {
                    btPortaAL4On = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
                if (filho.name.Contains("AL4XOFF")) {
                    btPortaAL4Off = filho.GetComponent<MeshRenderer>();
                    CriaColliderNoBotao(filho.gameObject, false);
                }
            } catch {
            }
        }
        // A group is switched on only when its driving list is non-empty. ToArray copies the list,
        // so each array holds this scan's result in hierarchy order, and null entries for parts
        // without a MeshRenderer are copied along.
        if (listaPPSD.Count > 0) {
            animarVelocidadeNovoPPSD = true;
            ponteirosVelocidadePPSD = listaPPSD.ToArray();
        }
        if (listaPRPM.Count > 0) {
            animarRPMNovoPPRPM = true;
            ponteirosRPMPPRPM = listaPRPM.ToArray();
        }
        // qtdeLimpadoresAnimados is the array length with nulls included. For example, three AWIPX
        // parts where one has no renderer still give a count of 3.
        if (listaAWIP.Count > 0) {
            animarLimpadoresNovoAWIP = true;
            limpadoresAWIP = listaAWIP.ToArray();
            qtdeLimpadoresAnimados = limpadoresAWIP.Length;
        }
        // Only ZTWN sets temVidrosChuva. ZTWC parts fill vidroChuvaLimpoZTWC on their own and set
        // no flag, so a model with ZTWC but no ZTWN parts fills that array while temVidrosChuva
        // keeps its earlier value.
        if (listaZTWN.Count > 0) {
            temVidrosChuva = true;
            vidroChuvaSmpMolhadaZTWN = listaZTWN.ToArray();
        }
        if (listaZTWC.Count > 0) {
            vidroChuvaLimpoZTWC = listaZTWC.ToArray();
        }
        // AWBK, AWFR, AWD, AEM1 and ASU are enabled by their ON list alone, and the OFF array is
        // copied even when it is empty. The ON and OFF arrays can therefore differ in length, and
        // their indices line up only if the model has matching parts in the same hierarchy order.
        // Example: two AWBKXON parts and one AWBKXOFF part give arrays of length 2 and 1.
        if (listaAWBKOn.Count > 0) {
            animarJanelasAWBK = true;
            janelasAWBKXON = listaAWBKOn.ToArray();
            janelasAWBKXOFF = listaAWBKOff.ToArray();
        }
        if (listaAWFROn.Count > 0) {
            animarJanelasAWFR = true;
            janelasAWFRXON = listaAWFROn.ToArray();
            janelasAWFRXOFF = listaAWFROff.ToArray();
        }
        if (listaAWDOn.Count > 0) {
            animarJanelasAWD = true;
            janelasAWDXON = listaAWDOn.ToArray();
            janelasAWDXOFF = listaAWDOff.ToArray();
        }
        if (listaAEM1On.Count > 0) {
            animarTampaoAEM1 = true;
            tampoesAEM1XON = listaAEM1On.ToArray();
            tampoesAEM1XOFF = listaAEM1Off.ToArray();
        }
        if (listaASUOn.Count > 0) {
            animarParasolASU = true;
            parasolASUXON = listaASUOn.ToArray();
            parasolASUXOFF = listaASUOff.ToArray();
        }
        // ABLK is enabled by its OFF list instead, and the R and L arrays are copied along
        // whatever their size, including zero.
        if (listaABLKOff.Count > 0) {
            animarChaveDeSetaABLK = true;
            chaveSetaABLKXOFF = listaABLKOff.ToArray();
            chaveSetaABLKXONR = listaABLKOnR.ToArray();
            chaveSetaABLKXONL = listaABLKOnL.ToArray();
        }
        // AKEY is also enabled by its OFF list. ON1 and ON2 may be empty arrays when the model has
        // only an OFF part.
        if (listaAKEYOff.Count > 0) {
            animarChaveIgnicaoAKEY = true;
            chaveAKEYOFF = listaAKEYOff.ToArray();
            chaveAKEYON1 = listaAKEYOn1.ToArray();
            chaveAKEYON2 = listaAKEYOn2.ToArray();
        }
        // Only AGB1 decides here. A model with AGBN and AGBR parts but no AGB1 part leaves
        // animarCambioManual and all eight cambio arrays untouched. When AGB1 matches, every other
        // position array is written, empty or not.
        if (listaAGB1.Count > 0) {
            animarCambioManual = true;
            cambioAGB1 = listaAGB1.ToArray();
            cambioAGB2 = listaAGB2.ToArray();
            cambioAGB3 = listaAGB3.ToArray();
            cambioAGB4 = listaAGB4.ToArray();
            cambioAGB5 = listaAGB5.ToArray();
            cambioAGB6 = listaAGB6.ToArray();
            cambioAGBR = listaAGBR.ToArray();
            cambioAGBN = listaAGBN.ToArray();
        }
        // catracaATU1 receives Transforms, not renderers, in hierarchy order.
        if (listaATU1.Count > 0) {
            animarCatracaATU1 = true;
            catracaATU1 = listaATU1.ToArray();
        }
    }
}
