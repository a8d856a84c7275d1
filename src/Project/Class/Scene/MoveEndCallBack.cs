using UnityEngine;

namespace FrameBase
{
    // Called when a moving SceneFood (a thrown landmine) reaches its place.
    public delegate void MoveEndCallBack(Vector3 pos);
}
