/*
 * Exposes the LOVE stat as funValue and raises FunChanged after each write. It also keeps a fill
 * image in step by listening to that stat's event from Start until OnDestroy. StartGame loads a
 * scene by name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class FunBehaviour : MonoBehaviour {

    public FunTimer funTimer;

    public const string funValueKey = "FUN_VALUE_";

    static public float funValue {
        get { return AxolotlStats.GetStat(eAxolotlStat.LOVE); }
        set {

            AxolotlStats.SetStat(eAxolotlStat.LOVE, value);
            if (FunChanged != null) {
                FunChanged(funValue);
            }
        }
    }

    public void StartGame(string sceneName) {

        SceneManager.LoadScene(sceneName);

    }

    public Image fillImage;
    public delegate void FunDelegate(float value);
    public static FunDelegate FunChanged;
    // Use this for initialization

    void Start () {
        AxolotlStats.StatEvents[(int)eAxolotlStat.LOVE] += DrawFill;
        DrawFill(funValue);

    }

    void OnDestroy () {
        AxolotlStats.StatEvents[(int)eAxolotlStat.LOVE] -= DrawFill;

    }

    /// <summary>
    /// InverseLerp maps 0–100 onto 0–1 with clamping, so 40 gives 0.4 and 130 gives 1.
    /// </summary>
    void DrawFill (float value) {
        if (fillImage != null) {
            fillImage.fillAmount = Mathf.InverseLerp(0, 100, value);
        }
    }

}
