/*
 * Static helpers that read and write user-tier flags in PlayerPrefs, check the selected bus id,
 * and load scenes. Each tier is one or two integer keys, and a key counts only when it equals 1.
 * The save methods write a permanent key for Play Store purchases and a temporary key otherwise.
 * Tiers feed TipoUsuario and podeUsarOnibusBloqueados.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ProtonConstantes : MonoBehaviour
{

    public static string KEY_USUARIO_TRIAL_NOADS = "yoYa58e9sa74";

    public static string KEY_TRIAL_ALLOWED_VERSION = "19824";

    /// <summary>
    /// Each later check overwrites ret, so the highest tier found wins: complete 2, early access 1,
    /// no ads 0, none -1. With both the no-ads and complete keys set, the result is 2.
    /// </summary>
    public static int TipoUsuario()
    {
        int ret = -1;

        if (usuarioSemAds())
        {
            ret = 0;
        }
        if (usuarioEarlyAccessAndroid())
        {
            ret = 1;
        }
        if (usuarioCompleto())
        {
            ret = 2;
        }
        return ret;
    }


    public static string KEY_USUARIO_OP1_NOADS = "Usuario";
    public static string KEY_USUARIO_OP2_EAA = "UsuarioE";
    public static string KEY_USUARIO_TEMP_EAA = "Device09";
    public static string KEY_USUARIO_OP3_EAFULL = "Usuario2";
    public static string KEY_USUARIO_TEMP_EAFULL = "Device01";
    /// <summary>
    /// Reads only the trial key, which TipoUsuario does not consult.
    /// </summary>
    public static bool usuarioTrialNoAds()
    {
        return (PlayerPrefs.GetInt(KEY_USUARIO_TRIAL_NOADS, 0) == 1);
    }

    public static bool usuarioSemAds()
    {
        return (PlayerPrefs.GetInt(KEY_USUARIO_OP1_NOADS, 0) == 1);
    }
    /// <summary>
    /// Either the permanent or the temporary key grants the tier.
    /// </summary>
    public static bool usuarioEarlyAccessAndroid()
    {
        return (PlayerPrefs.GetInt(KEY_USUARIO_OP2_EAA, 0) == 1) ||
            (PlayerPrefs.GetInt(KEY_USUARIO_TEMP_EAA, 0) == 1);
    }
    public static bool usuarioCompleto()
    {
        return (PlayerPrefs.GetInt(KEY_USUARIO_OP3_EAFULL, 0) == 1) ||
            (PlayerPrefs.GetInt(KEY_USUARIO_TEMP_EAFULL, 0) == 1);
    }

    /// <summary>
    /// Writes nothing when ehPlayStore is false, unlike the other two save methods.
    /// </summary>
    public static void SalvaUsuarioSemAds(bool ehPlayStore)
    {
        if (ehPlayStore)
        {
            PlayerPrefs.SetInt(KEY_USUARIO_OP1_NOADS, 1);
        }
    }
    public static void SalvaUsuarioEarlyAccessAndroid(bool ehPlayStore)
    {
        if (ehPlayStore)
        {
            PlayerPrefs.SetInt(KEY_USUARIO_OP2_EAA, 1);
        }
        else
        {
            PlayerPrefs.SetInt(KEY_USUARIO_TEMP_EAA, 1);
        }
    }
    public static void SalvaUsuarioCompleto(bool ehPlayStore)
    {
        if (ehPlayStore)
        {
            PlayerPrefs.SetInt(KEY_USUARIO_OP3_EAFULL, 1);
        }
        else
        {
            PlayerPrefs.SetInt(KEY_USUARIO_TEMP_EAFULL, 1);
        }
    }
    public static void SalvaTrialSemAds()
    {
    }

    /// <summary>
    /// Compares the "bus" preference with four ids. An unset key matches none of them, so the
    /// result is false.
    /// </summary>
    public static bool ehOnibusDeAcessoAntecipado()
    {
        string bussele = PlayerPrefs.GetString("bus");
        bool ret = bussele.Equals("t14") || bussele.Equals("vip4") ||
            bussele.Equals("senmidi") || bussele.Equals("tgv");
        return ret;
    }


    /// <summary>
    /// The no-ads tier alone does not unlock these buses; only early access or complete does.
    /// </summary>
    public static bool podeUsarOnibusBloqueados()
    {

        bool ret = false;
        ret = usuarioEarlyAccessAndroid()
            || usuarioCompleto();

        return ret;
    }




    public static void clicouBotaoColaborar()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene("cenaCompras");
    }

    /// <summary>
    /// Loads the map named in "mapa", default "MOBILE1_cidade", through DPLoadScreen with the
    /// "LoadScreen" scene.
    /// </summary>
    public static void CarregaMapaCerto()
    {

        DPLoadScreen.Instance.LoadLevel(PlayerPrefs.GetString("mapa", "MOBILE1_cidade"), false, "LoadScreen");
    }

    /// <summary>
    /// Alias with the same effect as CarregaMapaCerto.
    /// </summary>
    public static void carregaMapaAgora()
    {
        CarregaMapaCerto();
    }
}
