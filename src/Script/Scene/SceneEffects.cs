/*
 * Runs a full-screen fade: while running, it draws the camera image through a material whose
 * _Color moves from black to white over runTime seconds, then stops drawing and fires a one-shot
 * callback. Init shows the screen fully black, SetStart starts the fade, and either SetEnd or the
 * end of the fade in Update turns it off. The material is built lazily from the BlackScene shader.
 */
using UnityEngine;

public class SceneEffects : MonoBehaviour
{
    public delegate void SceneEffectCallBack();
    [SerializeField]
    [Range(0.0f, 1.0f)]
    public float darkPercent;
    public Color color;
    public Shader shader = null;

    Material curMaterial;
    bool start;
    float time;
    /// <summary>
    /// Fade length in seconds. SetStart overwrites it, and Update divides the elapsed time by it.
    /// </summary>
    float runTime = 0.5f;
    bool render;

    public SceneEffectCallBack _CallBack = null;

    void Awake()
    {
    }

    public void Init()
    {
        render = true;
        enabled = true;
        color = Color.black;
        darkPercent = 1;
        material.SetColor("_Color", color);
    }

    public void SetStart(float time = 0.5f)
    {
        start = true;
        this.time = 0;
        runTime = time;
        material.SetColor("_Color", color);
    }

    public void SetEnd()
    {
        start = false;
        enabled = false;
        render = false;
        material.SetColor("_Color", Color.white);
    }

    /// <summary>
    /// Creates the material on first use, and loads the shader through ResourceManager only if none
    /// was assigned. OnDisable destroys the material, so Unity's overloaded null check makes this
    /// getter build a fresh one the next time it is read.
    /// </summary>
    public Material material
    {
        get
        {
            if (curMaterial == null)
            {
                if (shader == null)
                {
                    shader = FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadResources("BlackScene", FrameBase.LoadType.Type_Shader, TextData.Asset_Shader) as Shader;
                }
                curMaterial = new Material(shader);
            }
            return curMaterial;
        }
    }

    void Start()
    {
        if (!SystemInfo.supportsImageEffects)
        {
            enabled = false;
            return;
        }

        if (shader != null && !shader.isSupported)
            enabled = false;

        // The component always ends Start disabled; Init is what turns the effect on.
        enabled = false;
    }

    void OnDisable()
    {
        if (curMaterial)
        {
            DestroyImmediate(curMaterial);
        }
    }

    void Update()
    {
        if (start)
        {
            time += Time.deltaTime;
            // Mathf.Lerp clamps, so darkPercent falls from 1 to 0 and then stays at 0. With
            // runTime 0.5, after 0.25 s it is 0.5 and color is halfway between white and black.
            darkPercent = Mathf.Lerp(1, 0, time / runTime);
            color = Color.Lerp(Color.white, Color.black, darkPercent);
            if (time >= runTime)
            {
                start = false;
                enabled = false;
                render = false;
                if (_CallBack != null)
                {
                    _CallBack();
                    // Cleared after the call so the callback fires only once per fade.
                    _CallBack = null;
                }
            }
        }
    }

    void OnRenderImage(RenderTexture source, RenderTexture destination)
    {
        if (!render)
            return;

        if (shader != null)
        {
            material.SetColor("_Color", color);
            Graphics.Blit(source, destination, material);
        }
        else
        {
            Graphics.Blit(source, destination);
        }
    }
}
