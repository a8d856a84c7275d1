/*
 * Loads every configured build prefab asynchronously and, as each load returns, instantiates it
 * under mRoot with its stored rotation, scale and world position.
 */
using FrameBase;
using UnityEngine;

[System.Serializable]
public class SceneBuild
{
    public SceneBuildType mType;

    public Vector3 mPos;

    public Vector3 mLocalEulerAngles;

    public Vector3 mScale;

    public string mName;
}

public class SceneInitManager : MonoBehaviour
{
    public SceneBuild[] mSceneBuild;

    public Transform mRoot;

    public void InitBuild()
    {
        for (int i = 0, max = mSceneBuild.Length; i < max; i++)
        {
            SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAsync(mSceneBuild[i].mName,
                LoadType.Type_Build, LoadOver, TextData.Asset_Prefab, i);
        }
    }

    private void LoadOver(Object obj, params object[] data)
    {
        var go = Instantiate(obj) as GameObject;
        // The array index passed as the load argument in InitBuild maps each result back to its
        // entry, so the order in which loads finish does not matter.
        var index = (int) data[0];
        var build = mSceneBuild[index];
        Transform objTran = go.transform;
        objTran.parent = mRoot;
        objTran.localEulerAngles = build.mLocalEulerAngles;
        objTran.localScale = build.mScale;
        objTran.position = build.mPos;
    }
}
