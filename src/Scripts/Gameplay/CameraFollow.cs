/*
 * Keeps the scene camera above and behind one snake and raises it as the snake's radius grows.
 * Awake publishes the instance statically and picks a base height and a growth step for the room
 * type. SetSnakePos chooses the snake or clears it, and can snap the camera into place. LateUpdate
 * then eases the camera toward the head every frame until SetTowerPos or a cleared target stops
 * it.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour {
    public static CameraFollow _Instance;
    public SnakeBase target;
    protected SnakeData snakeData;
	public float smoothing = 5f;
	protected Vector3 mCameraOff = Vector3.zero;
	private Vector3 targetPos;
    private Transform _transform;
    /// <summary>
    /// Divisor that turns the camera height into the backward z offset: z offset = height / 2.7474.
    /// </summary>
    private float _tanValue = 2.7474f;
    private float _SnakeR;
    private Vector3 CamerForward;
    public float _startH = 360f;
    public float _speedH = 100f;
    private void Awake()
    {
        _Instance = this;
        _transform = transform;
        // Room types without a case keep the inspector values of _startH and _speedH.
        switch (FightSceneBase._FightType)
        {
            case Protocol.PsRoomType.FIGHT:
                _startH = FrameBase.Singleton<ClientConstant>.Instance.GetCameraH("5v5CameraInitH");
                _speedH = FrameBase.Singleton<ClientConstant>.Instance.GetCameraOffH("5v5CameraOffH");
                break;

            case Protocol.PsRoomType.MATCH:
                _startH = FrameBase.Singleton<ClientConstant>.Instance.GetCameraH("3v3CameraInitH");
                _speedH = FrameBase.Singleton<ClientConstant>.Instance.GetCameraOffH("3v3CameraOffH");
                break;
            case Protocol.PsRoomType.ITEM:
                _startH = FrameBase.Singleton<ClientConstant>.Instance.GetCameraH("itemCameraInitH");
                _speedH = FrameBase.Singleton<ClientConstant>.Instance.GetCameraOffH("itemCameraOffH");
                break;
            case Protocol.PsRoomType.PUBG:
                _startH = FrameBase.Singleton<ClientConstant>.Instance.GetCameraH("PubgCameraInitH");
                _speedH = FrameBase.Singleton<ClientConstant>.Instance.GetCameraOffH("PubgCameraOffH");
                break;
        }
        _SnakeR = GameConfig.SnakeInitR;
        mCameraOff.y = _startH;
        mCameraOff.z -= mCameraOff.y / _tanValue;
        CamerForward = _transform.forward;
    }

    public void SetTowerPos(Vector3 pos)
    {
        Vector3 v = _transform.position;
        v.x = pos.x;
        v.z = pos.z;
        _transform.position = v;
        target = null;
    }

	/// <summary>
	/// When 'to' is true the camera moves at once; otherwise only targetPos is set and LateUpdate
	/// eases toward it. A snake whose data is inactive is treated like null.
	/// </summary>
	public void SetSnakePos(SnakeBase sb,bool to = false){
        if(sb != null)
        {
            target = sb;
            snakeData = target.GetSnakeData();

            if (!snakeData.active)
            {
                target = null;
                snakeData = null;
                return;
            }

            // With _startH 360, _speedH 100, radius 4 and an initial radius of 3, the height is
            // 460 and the z offset is 460 / 2.7474 ≈ 167.4.
            float curH = _startH + (target.GetR() - _SnakeR) * _speedH;
            float curz = curH / _tanValue;

            targetPos = target.mPos + Vector3.up * curH;
            targetPos.z -= curz;
            if(to)
            { 
		        _transform.position = targetPos;
            }
        }
        else
        {
            target = null;
            snakeData = null;
        }
	}

	private void LateUpdate () 
    {
        if (target == null || snakeData == null)
        {
            return;
        }

        if (!snakeData.active)
        {
            return;
        }

        //相机高度随着r变化
        float curH = _startH + (target.GetR() - _SnakeR) * _speedH;
        float curz = curH / _tanValue;

        // This reads the head transform rather than mPos; LateUpdate runs after every Update, so
        // the head position is this frame's.
        targetPos = target.mHead._tran.position + Vector3.up * curH;
        targetPos.z -= curz;

        // An x outside 0 to 10000 clears the target, and following stays off until SetSnakePos is
        // called again.
        if (targetPos.x < 0 || targetPos.x > 10000)
        {
            SetSnakePos(null);
            return;
        }

		// Each frame covers a fraction of the remaining distance; smoothing 5 at 60 fps gives
		// about 8 percent.
		_transform.position = Vector3.Lerp(_transform.position, targetPos, smoothing * Time.deltaTime);
        target.UpdateNameUI();
	}

}
