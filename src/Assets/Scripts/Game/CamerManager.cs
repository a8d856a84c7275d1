/*
 * Holds the scene and UI cameras, plus a lazily created off-screen camera that renders a single
 * layer into textures. Assigning SceneCamera attaches CameraFollow and caches the camera's clip
 * planes, which IsPointInCamera then uses to test whether a world point is visible. Assigning
 * UICamera picks up its SceneEffects component once. CaptureScreen renders the layer once and
 * copies the pixels into a new Texture2D, while GetTexture points the camera at a loaded
 * RenderTexture that OpenmRenderTextureCamera can then render every frame.
 */
using System;
using UnityEngine;
using FrameBase;
/// <summary>
/// 镜头管理
/// </summary>

public class CamerManager : Singleton<CamerManager>
{
    /// <summary>
    /// 场景镜头
    /// </summary>
    private Camera mSceneCamera;
    /// <summary>
    /// UI镜头
    /// </summary>
    private Camera mUICamera;
    /// <summary>
    /// 渲染镜头
    /// </summary>
    private Camera mRenderTextureCamera;
    /// <summary>
    /// 截屏纹理
    /// </summary>
    private RenderTexture mCaptureTexture;
    /// <summary>
    /// 远平面
    /// </summary>
    private float mFarClipPlane;
    /// <summary>
    /// 近平面
    /// </summary>
    private float mNearClipPlane;

    /// <summary>
    /// 屏幕矩阵
    /// </summary>
    private Rect mRect = new Rect(0f, 0f, 1f, 1f);
    //视口阴影矩阵
    private ShadowMatrix mShadowMatrix;
    //场景特性
	private SceneEffects mSceneEffects;

	public CamerManager ()
	{

	}

    public SceneEffects SceneEffectManager
	{
		get{ return mSceneEffects; }
	}

	/// <summary>
	/// 镜头
	/// </summary>
	public Camera SceneCamera
	{
		get{return mSceneCamera;}
		// The clip planes are read once here, so later changes to them are not seen by
		// IsPointInCamera until a camera is assigned again.
		set
		{
			mSceneCamera = value;
			if (mSceneCamera != null) 
			{
				mSceneCamera.gameObject.AddComponent<CameraFollow>();
				mFarClipPlane = mSceneCamera.farClipPlane; //远平面
				mNearClipPlane = mSceneCamera.nearClipPlane; //近平面
			}
		}
	}

	public Camera UICamera
	{
		get{return mUICamera;}
		set
		{
			mUICamera = value;
			// SceneEffects is looked up only while none is cached, so a second UI camera keeps the
			// first camera's component.
			if (mSceneEffects == null) {
				mSceneEffects = mUICamera.gameObject.GetComponent<SceneEffects> ();
			}
		}
	}
    /// <summary>
    /// 获取世界坐标 是否在镜头内
    /// </summary>
    /// <param name="wordPos"></param>
    /// <returns></returns>
    public bool IsPointInCamera(Vector3 wordPos)
    {
        if (mSceneCamera == null)
        {
            return false;
        }
        bool p1 = false;    //平面矩阵矩阵上
        // x and y land in 0..1 inside the view, and z is the distance in world units in front of
        // the camera. Example: with near 0.3 and far 1000, (0.5, 0.5, 10) passes both tests, while
        // a point behind the camera has a negative z and fails. Rect.Contains checks only x and y,
        // including 0 and excluding 1.
        Vector3 v = mSceneCamera.WorldToViewportPoint(wordPos);
        p1 = mRect.Contains(v);
        bool p2 = false;
        if (v.z >= mNearClipPlane && v.z <= mFarClipPlane)
        {
            p2 = true;
        }
        bool ret = p1 && p2;
        return ret;
    }
    /// <summary>
    /// 获取世界坐标 是否在镜头内
    /// </summary>
    /// <param name="wordPos"></param>
    /// <returns></returns>
    public bool IsPointInCamera(Vector2 wordPos)
    {
        if (mSceneCamera == null)
        {
            return false;
        }
        bool p1 = false;    //平面矩阵矩阵上
        // The 2D point is read as ground coordinates: its x and y become world x and z, and world
        // y keeps the value from CommonUtil.V3One.
        Vector3 pos = CommonUtil.V3One;
        pos.x = wordPos.x;
        pos.z = wordPos.y;
        Vector3 v = mSceneCamera.WorldToViewportPoint(pos);
        p1 = mRect.Contains(v);
        bool p2 = false;
        if (v.z >= mNearClipPlane && v.z <= mFarClipPlane)
        {
            p2 = true;
        }
        bool ret = p1 && p2;
        return ret;
    }

    /// <summary>
    /// 屏幕截图的功能
    /// </summary>
    public Texture2D CaptureScreen(int layer, string renderPath, int fieldView, Vector3 cameraPos,Vector3 cameraRotate,CameraClearFlags flags= CameraClearFlags.SolidColor, int colorAlpha = 1)
    {
        if (mRenderTextureCamera == null)
        {
            GameObject obj = new GameObject("_RenderCamera");
            mRenderTextureCamera = obj.AddComponent<Camera>();
        }
        // Kept inactive so it renders only through the explicit Render call below.
        mRenderTextureCamera.gameObject.SetActive(false);
        mRenderTextureCamera.transform.localPosition = cameraPos;
        mRenderTextureCamera.transform.localEulerAngles = cameraRotate;
        // Example: layer 8 gives mask 256, so only objects on layer 8 are drawn.
        mRenderTextureCamera.cullingMask = 1 << layer; //只渲染此层
        mRenderTextureCamera.clearFlags = flags;
        mRenderTextureCamera.orthographic = false;
        mRenderTextureCamera.fieldOfView = fieldView;
        if (flags == CameraClearFlags.SolidColor)
        {
            // colorAlpha 0 gives transparent black; any other value keeps the current background
            // color with that alpha, where 1 is opaque.
            if (colorAlpha == 0)
            {
                Color c = Color.black;
                c.a = colorAlpha;
                mRenderTextureCamera.backgroundColor = c;
            }
            else
            {
                Color c = mRenderTextureCamera.backgroundColor;
                c.a = colorAlpha;
                mRenderTextureCamera.backgroundColor = c;
            }
            
        }
        
        Texture2D t2D = null;
        //截屏尺寸大小
        Rect captureCaptureRect = new Rect(0, 0, Screen.width, Screen.height);
        RenderTexture rt = new RenderTexture((int)captureCaptureRect.width, (int)captureCaptureRect.height, 0);
        mRenderTextureCamera.targetTexture = rt;
        //渲染相机
        mRenderTextureCamera.Render();
        //激活RenderTexture为当前的RenderTexture
        RenderTexture.active = rt;
        if (t2D == null)
        {
            t2D = new Texture2D((int)captureCaptureRect.width, (int)captureCaptureRect.height, TextureFormat.ARGB32, false);
        }
        // ReadPixels copies from RenderTexture.active, so the target is activated before this call
        // and reset to null afterwards; Apply uploads the pixels.
        t2D.ReadPixels(captureCaptureRect, 0, 0);
        t2D.Apply();
        RenderTexture.active = null;
        // Only the newest capture target is kept; the previous one is released and destroyed here.
        if (mCaptureTexture != null)
        {
            mCaptureTexture.Release();
            UnityEngine.Object.Destroy(mCaptureTexture);
        }
        mCaptureTexture = rt;
        return t2D;
    }

    //打开次摄影机UI
    public void OpenmRenderTextureCamera()
    {
        // Requires the camera that CaptureScreen or GetTexture creates; once active, it renders
        // every frame into its targetTexture.
        mRenderTextureCamera.gameObject.SetActive(true);
    }
    public RenderTexture GetTexture(int layer, string renderPath, int fieldView, Vector3 cameraPos, Vector3 cameraRotate, CameraClearFlags flags = CameraClearFlags.SolidColor, int colorAlpha = 1)
    {
        if (mRenderTextureCamera == null)
        {
            GameObject obj = new GameObject("_RenderCamera");
            mRenderTextureCamera = obj.AddComponent<Camera>();
        }
        mRenderTextureCamera.transform.localPosition = cameraPos;
        mRenderTextureCamera.transform.localEulerAngles = cameraRotate;
        mRenderTextureCamera.cullingMask = 1 << layer; //只渲染此层
        mRenderTextureCamera.clearFlags = flags;
        mRenderTextureCamera.orthographic = false;
        mRenderTextureCamera.fieldOfView = fieldView;
        // The camera is left active and renders into the RenderTexture asset loaded from
        // renderPath, which is also returned.
        mRenderTextureCamera.targetTexture = SingletonExtendMono<ResourceManager>.Instance.LoadRes<UnityEngine.RenderTexture>(renderPath);
       
        if (flags == CameraClearFlags.SolidColor)
        {
            if (colorAlpha == 0)
            {
                Color c = Color.black;
                c.a = colorAlpha;
                mRenderTextureCamera.backgroundColor = c;
            }
            else
            {
                Color c = mRenderTextureCamera.backgroundColor;
                c.a = colorAlpha;
                mRenderTextureCamera.backgroundColor = c;
            }

        }
        return mRenderTextureCamera.targetTexture;
    }
}
