/*
 * On Awake, builds a projected-shadow setup under this object. A child orthographic camera renders
 * into a square render texture whose size follows the shadow quality setting. A child Projector
 * with the same clip planes casts that texture through a material built from the "ShadowProjector"
 * shader. OnDestroy detaches the texture from the camera, then destroys the texture and the
 * material created here.
 */
using UnityEngine;
using FrameBase;

public class ShadowMatrix : MonoBehaviour
{
    public Camera       mShadowCamer;
    public Projector    mProjector;
    public Matrix4x4    mMatrix4x4;
    private RenderTexture mShadowTexture;
    private Material     mShadowMaterial;
     
    // ReSharper disable once UnusedMember.Local
    private void Awake()
    {
        var ShadowCamera = new GameObject("RenderCamera");
        ShadowCamera.transform.parent = transform;
        ShadowCamera.transform.localPosition = CommonUtil.V3Zero;
        ShadowCamera.transform.localScale = CommonUtil.V3One;
        ShadowCamera.transform.localEulerAngles = CommonUtil.V3Zero + new Vector3(-0.1f, 0, 0);
        mShadowCamer = ShadowCamera.AddComponent<Camera>();
        mShadowCamer.clearFlags = CameraClearFlags.SolidColor;
        mShadowCamer.backgroundColor = CommonUtil.ShadowBackColor;
        // Only layer 10 is rendered into the shadow texture.
        mShadowCamer.cullingMask = (1 << 10);
        mShadowCamer.orthographic = true;
        mShadowCamer.orthographicSize = 150;
        mShadowCamer.nearClipPlane = 20;
        mShadowCamer.farClipPlane = 700;
        
        
        var size = 0;
        // Lower, Mid and High give 512, 1024 and 2048 pixels per side.
        switch (GameConfig.shadowQuality)
        {
            case GameConfig.ShadowQuality.Lower: size = 512; 
                break;
            case GameConfig.ShadowQuality.Mid: size = 1024;
                break;
            case GameConfig.ShadowQuality.High: size = 2048;
                break;
        }
        // ARGB4444 uses 2 bytes per pixel and no depth buffer, so the 1024 setting takes 1024 ×
        // 1024 × 2 bytes = 2 MiB.
        var ShadowTexture = new RenderTexture(size, size, 0, RenderTextureFormat.ARGB4444);
        ShadowTexture.name = "shadowTexture";
        ShadowTexture.isPowerOfTwo = true;
        ShadowTexture.hideFlags = HideFlags.DontSave;
        ShadowTexture.wrapMode = TextureWrapMode.Clamp;
        ShadowTexture.filterMode = FilterMode.Bilinear;
        mShadowCamer.targetTexture = ShadowTexture;
        mShadowTexture = ShadowTexture;

        //基于此摄影机的投影机。 
        var projectorGo = new GameObject("Projector");
        projectorGo.transform.parent = transform;
        projectorGo.transform.localPosition = CommonUtil.V3Zero;
        projectorGo.transform.localScale = CommonUtil.V3One;
        projectorGo.transform.localEulerAngles = CommonUtil.V3Zero;
        mProjector = projectorGo.AddComponent<Projector>();
        // The projector copies the camera's clip planes, and its orthographic size is 2.8 larger
        // than the camera's.
        mProjector.nearClipPlane = mShadowCamer.nearClipPlane;
        mProjector.farClipPlane = mShadowCamer.farClipPlane;
        mProjector.fieldOfView = mShadowCamer.orthographicSize;
        mProjector.orthographic = true;
        mProjector.orthographicSize = mShadowCamer.orthographicSize + 2.8f;
        // ignoreLayers is every bit except 16, so the shadow is projected only onto layer 16.
        mProjector.ignoreLayers = ~(1 << 16);

        var sha = SingletonExtendMono<ResourceManager>.Instance.LoadResources("ShadowProjector", LoadType.Type_Shader, TextData.Asset_Shader) as Shader;
        var mat = new Material(sha);
        // The property names "_ShadowTex" and "_shadowfactor" must match the ones in the loaded
        // shader.
        mat.SetTexture("_ShadowTex", ShadowTexture);
        mat.SetFloat("_shadowfactor", 0.68f);
        mProjector.material = mat;
        mShadowMaterial = mat;
    }

    // ReSharper disable once UnusedMember.Local
    private void OnDestroy()
    {
        // The texture is removed from the camera before it is destroyed.
        if (mShadowCamer != null) mShadowCamer.targetTexture = null;
        if (mShadowTexture != null) Destroy(mShadowTexture);
        if (mShadowMaterial != null) Destroy(mShadowMaterial);
    }
}
