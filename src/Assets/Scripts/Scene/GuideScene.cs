/*
 * Runs the tutorial fight scene. OnEnterScene clears the UI, loads fight assets, shows the name
 * panel, joystick and guide fight UI, and loads a collision map chosen by the current guide type.
 * When the guide UI has loaded, LoadOverMain starts the static map load. Its callback,
 * MapGridLoadOver, spawns the player snake and an AI snake (and, for MatchGuide, a crystal and a
 * tower), then calls GuideProxy.NextStep. After that the guide flow calls public methods here to
 * move the camera, draw the guide line, steer the AI, fire pooled bullets and apply damage. Most
 * of these methods dereference mSelf or mSnakeAI, so they work only once the snakes exist.
 */
using FrameBase;
using Protocol;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GuideScene : BaseScene
{
    /// <summary>
    /// Assigned in OnEnterScene and set back to null in OnExitScene, so it is null whenever this
    /// scene is not active.
    /// </summary>
    public static GuideScene Instance;
    /// <summary>
    /// Prefix for the player snake: CreateSelfSnake loads "&lt;mSelfAssert&gt;_Snake" and uses the
    /// same value as the SnakeData id. mUIAssert plays the same role for the AI snake in
    /// TimeLimitGuide.
    /// </summary>
    private string mSelfAssert = "101014";
    private string mUIAssert = "101001";

    /// <summary>
    /// Set in LoadJoyStick and handed to the player snake in CreateSelfSnake; the view stays closed
    /// until ShowJoystal opens it.
    /// </summary>
    private JoyStickContol mJoyStickContol;
    private JoyStickView mJoystickView;

    private CameraMove mCamerMove;

    private GuideFightMainProxy mGuideFightMainProxy;
    /// <summary>
    /// Filled by SetPath from GetComponentsInChildren&lt;Transform&gt;, which also returns the
    /// "Path" object itself at index 0, so the real path points start at index 1.
    /// </summary>
    private Transform[] mAIPaths;
    /// <summary>
    /// Final path index for a multi-hop move started by ChangeAIDir(int); the private ChangeAIDir
    /// stops chaining once the AI reaches it.
    /// </summary>
    private int mTargetPathIndex = -1;
    private int mPathIndex;
    private GuideLine mGuideLine;

    public SnakeGuide mSelf;
    public SnakeGuideAI mSnakeAI;
    /// <summary>
    /// Bullets are split by owner into an active list and a pool. The Send methods take the pool
    /// head, or instantiate a new bullet when the pool is empty; PutBullet moves a bullet from
    /// active back to the pool.
    /// </summary>
    private List<BulletGuide> mBulletList = new List<BulletGuide>();

    private List<BulletGuide> mBulletPool = new List<BulletGuide>();

    private List<BulletGuide> mBulletSelfList = new List<BulletGuide>();
    private List<BulletGuide> mBulletSelfPool = new List<BulletGuide>();

    /// <summary>
    /// LoadCrystal fills this map under fixed keys, "4" for the crystal and "2" for the tower, and
    /// UpdateAttribute reads it by those keys. Dictionary.Add throws on a key that is already
    /// present.
    /// </summary>
    public Dictionary<string, SelfObject> mAllObject= new Dictionary<string, SelfObject>();

    /// <summary>
    /// The "SnakeAI" scene object that parents the second map's food. It is deactivated when found,
    /// so every food object placed under it stays hidden.
    /// </summary>
    public GameObject mAIDieFood;
    private List<Food> mFoodList = new List<Food>();

    private FightSceneInitManager _SceneManager;
    /// <summary>
    /// Order matters here: Instance is set before any callback can use it, and the scene camera is
    /// assigned before CameraMove is added to it further down. LoadOverMain, the callback for the
    /// guide fight UI, continues the setup chain.
    /// </summary>
    public override void OnEnterScene(object info)
    {
        UIManager.Instance.ClearAll(true);
        CamerManager.Instance.SceneEffectManager.Init();
        ResourceManager.Instance.LoadFightSceneAssetBundle();
        Instance = this;
        SceneName = "GuideScene";

        CamerManager.Instance.SceneCamera = GameObject.FindGameObjectWithTag("SceneCamera").GetComponent<Camera>();

        // The guide line is created inactive; SetGuideLine shows it and HidenGuideLine hides it
        // again.
        GameObject line = ResourceManager.Instance.LoadResourcesAndInstantiate("GuideLine", LoadType.Type_Build, TextData.Asset_Prefab);
        mGuideLine = line.AddComponent<GuideLine>();
        line.SetActive(false);
        ///FightScene
        UIManager.Instance.ShowUI<NamePanelProxy>(UI_SkinID.UI_NewNamePanel, UIAnchorType.BottomLeft, false, false, null);
        UIManager.Instance.ShowUI<JoyStickProxy>(UI_SkinID.UI_JoyStick, UIAnchorType.BottomLeft, false, false, new UIManager.UILoadOverDelegate(LoadJoyStick));
        UIManager.Instance.ShowUI<GuideFightMainProxy>(UI_SkinID.UI_GuideFight, UIAnchorType.Center, false, true, new UIManager.UILoadOverDelegate(LoadOverMain));

        ///CreateMap
        _SceneManager = GameObject.FindObjectOfType<FightSceneInitManager>();
        SceneFoodManager.Instance.InitGrid(_SceneManager.mAssetData._Grid);

        mCamerMove = CamerManager.Instance.SceneCamera.gameObject.AddComponent<CameraMove>();


        // TimeLimitGuide loads the tools collider map and never sets up an AI path. Every other
        // guide type loads the match collider map and reads the path points. If a TextAsset is
        // missing, the collision data is left uninitialised.
        if (GuideProxy.Instance.GetCurGuideType() == GuideType.TimeLimitGuide)
        {
            TextAsset textMap = ResourceManager.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.GuideToolsMapCollider], LoadType.Type_Datas, TextData.Asset_Txt
            ) as TextAsset;

            if (textMap != null)
            {
                BattleCollisionManager.Instance.InitData(textMap.ToString());
            }
        }
        else
        {
            TextAsset textMap = ResourceManager.Instance.LoadResources(JsonDataDefine.JsonDataPath[JsonData_Type.GuideMatchMapCollider], LoadType.Type_Datas, TextData.Asset_Txt
            ) as TextAsset;

            if (textMap != null)
            {
                BattleCollisionManager.Instance.InitData(textMap.ToString());
            }
            SetPath();
        }

    }

    private void MapLoadOver(int index)
    {
    }

    /// <summary>
    /// Clears the drawn line first, then deactivates its GameObject.
    /// </summary>
    public void HidenGuideLine()
    {
        mGuideLine.Clear();
        if (mGuideLine.gameObject != null)
        {
            mGuideLine.gameObject.SetActive(false);
        }

    }

    /// <summary>
    /// Draws the line from the player snake to a world point; the parameterless overload targets
    /// the AI snake, which therefore must already have loaded.
    /// </summary>
    public void SetGuideLine(Vector3 pos)
    {
        mGuideLine.gameObject.SetActive(true);
        mGuideLine.SetSnake(mSelf, pos);
    }

    public void SetGuideLine()
    {
        mGuideLine.gameObject.SetActive(true);
        mGuideLine.SetSnake(mSelf, mSnakeAI);
    }

    /// <summary>
    /// Does nothing when no "Path" object exists, leaving mAIPaths null; ChangeAIDir(int) calls
    /// this again lazily.
    /// </summary>
    private void SetPath()
    {
        GameObject scenePath = GameObject.Find("Path");
        if (scenePath != null)
        {
            mAIPaths = scenePath.transform.GetComponentsInChildren<Transform>();
            mPathIndex = 1;
        }
    }

    public void ShowJoystal()
    {
        mJoystickView.Open();
    }

    /// <summary>
    /// Reuses a JoyStickContol already on the ball or adds one, initialises it with the view and
    /// switches it to guide mode, then closes the view so the joystick stays hidden until
    /// ShowJoystal.
    /// </summary>
    private void LoadJoyStick(UIInfo info)
    {
        JoyStickView joyView = info.m_ViewBaseProxy.mView as JoyStickView;
        mJoyStickContol = joyView._ball.GetComponent<JoyStickContol>();
        if (mJoyStickContol == null)
        {
            mJoyStickContol = joyView._ball.AddComponent<JoyStickContol>();
        }
        mJoyStickContol.OnInitContoll(joyView);
        mJoyStickContol.SetGuide();

        joyView.Close();

        mJoystickView = joyView;
    }


    /// <summary>
    /// Keeps the camera's current height and moves it to (x, z) over time. ToNext runs when the
    /// move ends and advances the guide. The camera also stops following the snake. For example,
    /// SetCamerMove(10, 20, 1.5f) with the camera at y = 30 targets (10, 30, 20).
    /// </summary>
    public void SetCamerMove(float x, float z, float time)
    {
        Vector3 pos = CommonUtil.V3Zero;
        pos.x = x;
        pos.z = z;

        pos.y = mCamerMove.transform.position.y;
        mCamerMove.SetMove(pos, time, ToNext);
        CameraFollow._Instance.SetSnakePos(null, false);
    }

    private void ToNext()
    {
        GuideProxy.Instance.NextStep();
    }

    /// <summary>
    /// The lists are only emptied here; the bullet GameObjects are not destroyed. The audio
    /// listener moves from the player snake back to the UI root, which needs mSelf to exist. The UI
    /// is cleared with true only when the next scene is "TimeLimitScene".
    /// </summary>
    public override void OnExitScene()
    {
        mBulletList.Clear();

        mBulletPool.Clear();

        mBulletSelfList.Clear();

        mBulletSelfPool.Clear();

        mAllObject.Clear();
        AudioManager.Instance.PlayStopAudio(AudioType.BlackAudio);
        SceneEffectManager.Instance.Clear();
        mSelf.GetComponentInChildren<AudioListener>().enabled = false;
        UIManager.Instance.GetUIRoot().gameObject.GetComponent<AudioListener>().enabled = true;
        SceneData.Instance.Clear();
        HpHudManager.Instance.Clear();
        Instance = null;
        if (GameSceneManager.Instance.getNextSceneName().Equals("TimeLimitScene"))
        {
            UIManager.Instance.ClearAll(true);
        }
        else
        {
            UIManager.Instance.ClearAll(false);
        }
        base.OnExitScene();
    }

    /// <summary>
    /// Chained hop, installed as mSnakeAI.mEvent by ChangeAIDir(int). Each call moves the AI one
    /// path point forward and removes itself on the hop that reaches mTargetPathIndex. Example: AI
    /// at 2, request 5. The first step goes to 3; then calls here go to 4 and then to 5, and the
    /// call that reaches 5 clears mEvent.
    /// </summary>
    private void ChangeAIDir()
    {
        mSnakeAI.mPathIndex++;

        if (mSnakeAI.mPathIndex == mTargetPathIndex)
        {
            mSnakeAI.mEvent = null;
        }

        mSnakeAI.ChangeDir(mAIPaths[mSnakeAI.mPathIndex].transform.position);
    }

    /// <summary>
    /// When the AI's mPathIndex is -1, it jumps straight to the requested point. The next point in
    /// sequence is steered to directly. Any other index becomes mTargetPathIndex: the AI steps one
    /// point forward and the private ChangeAIDir continues the chain.
    /// </summary>
    public void ChangeAIDir(int index)
    {
        if (mAIPaths == null)
        {
            SetPath();
        }
        if (mSnakeAI.mPathIndex != -1)
        {
            if (mSnakeAI.mPathIndex + 1 == index)
            {
                mSnakeAI.ChangeDir(mAIPaths[index].transform.position);
                mSnakeAI.mPathIndex = index;
            }
            else
            {
                mTargetPathIndex = index;
                mSnakeAI.mPathIndex++;
                mSnakeAI.ChangeDir(mAIPaths[mSnakeAI.mPathIndex].transform.position);
                mSnakeAI.mEvent = ChangeAIDir;
            }
        }
        else
        {
            mSnakeAI.mPathIndex = index;
            mSnakeAI.ChangeDir(mAIPaths[index].transform.position);
        }
    }

    /// <summary>
    /// Silently ignored while the chosen snake does not exist yet; this matters for the AI, which
    /// loads asynchronously.
    /// </summary>
    public void SetSnakeState(bool self, SnakeState state)
    {
        if (self)
        {
            if (mSelf == null)
            {
                return;
            }
            mSelf.SetSnakeState(state);
        }
        else
        {
            if (mSnakeAI == null)
            {
                return;
            }
            mSnakeAI.SetSnakeState(state);
        }
    }

    /// <summary>
    /// This method and the two below act on mSelf directly, so they need the player snake to have
    /// been created.
    /// </summary>
    public void SetSpeed(bool isspeed)
    {
        mSelf.isSpeedUp = isspeed;
    }

    public void SetSnakeWuDi(float time)
    {
        mSelf.SetWuDi(time);
    }

    public void ChangeSelfSnakeMove()
    {
        mSelf.SetSnakeState(SnakeState.Move);
    }
    public GuideFightMainProxy GetGuideFightMainProxy()
    {
        return mGuideFightMainProxy;
    }
    /// <summary>
    /// Coroutine form of CreateFood: it yields one frame after each object, spreading the
    /// instantiation over many frames. Map 0 entries become Food under "Food", each initialised
    /// with the player snake and tracked in mFoodList. Map 1 entries are placed under the hidden
    /// "SnakeAI" object without a Food component.
    /// </summary>
    IEnumerator LoadFood()
    {
        Transform rootFood = GameObject.Find("Food").transform;
        List<NewSceneBuild> nbs = _SceneManager.mAssetData._Map[0]._sceneBuilds;
        int len = nbs.Count;
        NewSceneBuild nb = null;
        Transform ctf = null;
        GameObject ob;
        for (int i = 0; i < len; ++i)
        {
            nb = nbs[i];
            ob = ResourceManager.Instance.LoadResourcesAndInstantiate(nb._prefabName, LoadType.Type_Food, TextData.Asset_Prefab);
            ctf = ob.transform;
            ctf.parent = rootFood;
            ctf.localEulerAngles = nb._rotate;
            ctf.localScale = nb._scale;
            ctf.position = nb._pos;
            Food food = ob.AddComponent<Food>();
            food.Init(mSelf);
            mFoodList.Add(food);
            yield return null;
        }

        //=========================创建AI食物==========================
        nbs = _SceneManager.mAssetData._Map[1]._sceneBuilds;
        len = nbs.Count;
        mAIDieFood = GameObject.Find("SnakeAI");
        mAIDieFood.gameObject.SetActive(false);
        rootFood = mAIDieFood.transform;

        for (int i = 0; i < len; ++i)
        {
            nb = nbs[i];
            ob = ResourceManager.Instance.LoadResourcesAndInstantiate(nb._prefabName, LoadType.Type_Food, TextData.Asset_Prefab);
            ctf = ob.transform;
            ctf.parent = rootFood;
            ctf.localEulerAngles = nb._rotate;
            ctf.localScale = nb._scale;
            ctf.position = nb._pos;
            yield return null;
        }
    }
    /// <summary>
    /// Reacts only to index -1. TimeLimitGuide places the player at (123, 94) facing (1, 0), plus
    /// an AI with a full body line, then starts LoadFood on GameManager. MatchGuide first creates
    /// the crystal and tower, then places the player at (207, 200) facing the diagonal (0.707,
    /// 0.707) and an AI at (206, 271). The HUD root is set before either snake is created.
    /// </summary>
    private void MapGridLoadOver(int index)
    {
        if (index == -1)
        {
            HpHudManager.Instance.SetRoot(mGuideFightMainProxy.GetHudPanel().transform);
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.TimeLimitGuide)
            {
                CreateSelfSnake(123, 94, 1.0f, 0);
                CreateAISnake(700, 94, mUIAssert, string.Empty, true);
                UIManager.Instance.ClearLaterUI();
                GuideProxy.Instance.NextStep();

                GameManager.Instance.StartCoroutine(LoadFood());
            }
            else if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {

                CreateBuild();
                CreateSelfSnake(207, 200, 0.707f, 0.707f);
                CreateAISnake(206, 271, "121019", "122006", false);
                UIManager.Instance.ClearLaterUI();

                GuideProxy.Instance.NextStep();
            }

            AudioManager.Instance.PlayAudio(AudioType.BlackAudio, "BlackMusic");

            CamerManager.Instance.SceneEffectManager.SetStart(0.5f);

            // Adds BackstageLoading only if none exists, so re-entering the scene does not stack
            // copies.
            if (BackstageLoading.Instance == null)
            {
                GameManager.Instance.gameObject.AddComponent<BackstageLoading>();
            }
        }
    }

    // UILoad

    protected void LoadOverMain(UIInfo info)
    {
        mGuideFightMainProxy = info.m_ViewBaseProxy as GuideFightMainProxy;

        _SceneManager.LoadStaticMap(new BattleGridLoadOver(MapGridLoadOver));
    }

    /// <summary>
    /// hp is subtracted from the current value: the tower's HP, or the crystal's HP or shield
    /// depending on type. Example: crystal HP 100, hp 30 gives 70. With hp 120 the result is -20,
    /// so it is clamped to 0 and the guide advances. Any other id leaves updateHp at 0, which also
    /// advances the guide. The final lookup throws KeyNotFoundException if the id has no entry.
    /// </summary>
    public void UpdateAttribute(string id, int hp, PsAttributeType type)
    {
        PsAttributeInfo attr = new PsAttributeInfo();
        attr.type = type;
        int updateHp = 0;
        if (id.Equals("2"))
        {
            Tower to = mAllObject[id].mObj as Tower;
            updateHp = to.GetHp() - hp;
        }
        if (id.Equals("4"))
        {
            Crystal cr = mAllObject[id].mObj as Crystal;
            if (type == PsAttributeType.ATTR_HP)
            {
                updateHp = cr.GetHp() - hp;
            }
            if (type == PsAttributeType.ATTR_SHIELD)
            {
                updateHp = cr.GetSheild() - hp;
            }
        }

        if (updateHp <= 0)
        {
            updateHp = 0;
            GuideProxy.Instance.NextStep();
        }

        attr.value = updateHp;
        mAllObject[id].mObj.UpdateAttribute(attr);
    }
    /// <summary>
    /// Async load callback for both buildings; args[0] is the MapTower and args[1] is the boxed int
    /// type. The i-th build entry's lightmap data goes onto the i-th child's MeshRenderer, so child
    /// order must match _sceneBuilds. Type 1 registers a red Crystal under "4"; anything else
    /// registers a red Tower under "2".
    /// </summary>
    private void LoadCrystal(GameObject obj, params object[] args)
    {
        MapTower mt = args[0] as MapTower;
        List<NewSceneBuild> nbs = mt._sceneBuilds; int len = nbs.Count; NewSceneBuild b;
        for (int i = 0; i < len; ++i)
        {
            b = nbs[i];
            MeshRenderer mr = obj.transform.GetChild(i).gameObject.GetComponent<MeshRenderer>();
            mr.lightmapIndex = b._lightmapIndex;
            mr.lightmapScaleOffset = b._lightmapScaleOffset;
        }
        obj.transform.localEulerAngles = mt._rotate;
        obj.transform.localScale = mt._scale;
        obj.transform.position = mt._pos;
        int type = (int)args[1];
        if (type == 1)
        {
            SelfObject self = new SelfObject();
            self.mObj = new Crystal(obj, PsCampType.CAMP_RED, 100f, 100f, 45f, 1000f);
            mAllObject.Add("4", self);
        }
        else
        {
            SelfObject self = new SelfObject();
            self.mObj = new Tower(obj, PsCampType.CAMP_RED, 100f, 100f);
            mAllObject.Add("2", self);
        }
    }

    /// <summary>
    /// Both loads finish later and share the LoadCrystal callback, told apart by the trailing 1 or
    /// 2. The mAllObject entries therefore appear asynchronously, after this method returns.
    /// </summary>
    public void CreateBuild()
    {
        LoadingManger mLoadingManger = LoadingManger.Instance;
        mLoadingManger.Init();
        MapTower mt = mLoadingManger.GetCrystalData(PsCampType.CAMP_RED);
        ResourceManager.Instance.NewLoadResourcesAndInstanceAsync(mt._prefabName, LoadType.Type_Build, LoadCrystal, TextData.Asset_Prefab, mt, 1);
        mt = mLoadingManger.GetTowerData(PsCampType.CAMP_RED, -1);
        ResourceManager.Instance.NewLoadResourcesAndInstanceAsync(mt._prefabName, LoadType.Type_Build, LoadCrystal, TextData.Asset_Prefab, mt, 2);

        _SceneManager.StartLoadMap();
    }

    public void PutBullet(BulletGuide obj, bool isSelf)
    {
        if (isSelf)
        {
            mBulletSelfPool.Add(obj);
            mBulletSelfList.Remove(obj);
        }
        else
        {
            mBulletPool.Add(obj);
            mBulletList.Remove(obj);
        }
    }

    /// <summary>
    /// Reuses the pool head when available, moving it to the active list, and otherwise
    /// instantiates a new bullet. Either way it fires from the AI snake's position and current
    /// direction. A rigidbody is added to new bullets only for MatchGuide.
    /// </summary>
    public void SendAIBullet()
    {
        // find bullet
        if (mBulletPool.Count > 0)
        {
            BulletGuide bullet = mBulletPool[0];
            bullet.mSelfBullet = false;

            bullet.Init(mSnakeAI.mPos.x, mSnakeAI.mPos.z, mSnakeAI.mCurDirX, mSnakeAI.mCurDirY);

            mBulletPool.RemoveAt(0);
            mBulletList.Add(bullet);
        }
        else
        {
            GameObject _objBullet = ResourceManager.Instance.LoadResourcesAndInstantiate("10010", LoadType.Type_Bullet, TextData.Asset_Prefab);

            BulletGuide bullet = _objBullet.AddComponent<BulletGuide>();

            _objBullet.name = "Bullet";
            bullet.mSelfBullet = false;
            bullet.Init(mSnakeAI.mPos.x, mSnakeAI.mPos.z, mSnakeAI.mCurDirX, mSnakeAI.mCurDirY);
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {
                bullet.AddRigidbody();
            }
            mBulletList.Add(bullet);
        }
    }

    /// <summary>
    /// Same flow as SendAIBullet, using the player snake, the player pools and the player bullet
    /// prefab.
    /// </summary>
    public void SendBullet()
    {
        // find bullet
        if (mBulletSelfPool.Count > 0)
        {
            BulletGuide bullet = mBulletSelfPool[0];
            bullet.mSelfBullet = true;

            bullet.Init(mSelf.mPos.x, mSelf.mPos.z, mSelf.mCurDirX, mSelf.mCurDirY);

            mBulletSelfPool.RemoveAt(0);
            mBulletSelfList.Add(bullet);
        }
        else
        {
            GameObject _objBullet = ResourceManager.Instance.LoadResourcesAndInstantiate("10008", LoadType.Type_Bullet, TextData.Asset_Prefab);

            BulletGuide bullet = _objBullet.AddComponent<BulletGuide>();

            _objBullet.name = "Bullet";
            bullet.mSelfBullet = true;
            bullet.Init(mSelf.mPos.x, mSelf.mPos.z, mSelf.mCurDirX, mSelf.mCurDirY);
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {
                bullet.AddRigidbody();
            }
            mBulletSelfList.Add(bullet);
        }
    }

    /// <summary>
    /// Pre-fills each pool with three inactive bullets, adding rigidbodies under the same
    /// MatchGuide rule as the Send methods.
    /// </summary>
    private void CreateBullet()
    {
        for (int i = 0; i < 3; ++i)
        {
            GameObject _objBullet = ResourceManager.Instance.LoadResourcesAndInstantiate("10008", LoadType.Type_Bullet, TextData.Asset_Prefab);
            _objBullet.name = "Bullet";
            BulletGuide bullet = _objBullet.AddComponent<BulletGuide>();
            bullet.gameObject.SetActive(false);
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {
                bullet.AddRigidbody();
            }
            mBulletSelfPool.Add(bullet);
        }

        for (int i = 0; i < 3; ++i)
        {
            GameObject _objBullet = ResourceManager.Instance.LoadResourcesAndInstantiate("10010", LoadType.Type_Bullet, TextData.Asset_Prefab);
            _objBullet.name = "Bullet";
            BulletGuide bullet = _objBullet.AddComponent<BulletGuide>();
            bullet.gameObject.SetActive(false);
            if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
            {
                bullet.AddRigidbody();
            }
            mBulletPool.Add(bullet);
        }
    }

    /// <summary>
    /// args arrive in the order CreateAISnake passes them: x, y, part id, full-body flag, snake id.
    /// With the flag set, the AI faces (-1, 0), and body nodes are laid out 1 unit apart, trailing
    /// to the left of the head. From (700, 94) that gives (700, 94), (699, 94) and so on for
    /// clientNum nodes, followed by BuildInit and placing the collider at the first node.
    /// </summary>
    private void SnakeLoadOver(GameObject obj, params object[] args)
    {
        var go = obj;
        mSnakeAI = go.AddComponent<SnakeGuideAI>();

        mSnakeAI.SetSnakeState(SnakeState.Idle);

        SnakeData _snakedata = new SnakeData(args[4].ToString(), 3f, 50, true);

        mSnakeAI.SetSnakeData(_snakedata);

        Vector2 pos = new Vector2((float)args[0], (float)args[1]);
        Vector2 v = Vector2.zero;
        bool a = (bool)args[3];
        if (a)
        {
            mSnakeAI.InitPosAndDir(pos.x, pos.y, -1, 0);
            List<Vector2> ss = new List<Vector2>();
            float d = 1f;
            for (int i = 0; i < _snakedata.clientNum; ++i)
            {
                v = pos + (i * Vector2.left) * d;
                _snakedata.nodeList.Add(v);
                _snakedata.updatePos2(v.x, v.y);
            }
            mSnakeAI.BuildInit(_snakedata.nodeList2, 3f);

            mSnakeAI.SetColliderPos(_snakedata.nodeList2[0]);

            _snakedata.name = TextData.Guide_AIName;
        }
        else
        {
            // Without a prebuilt body, the AI only gets a position and a fixed unit-length
            // direction.
            mSnakeAI.InitPosAndDir(pos.x, pos.y, 0.2588188f, -0.9659259f);
            _snakedata.name = TextData.Guide_AIName2;
        }
        if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
        {
            _snakedata.camp = PsCampType.CAMP_BLUE;
        }

        string dressid = DressDataManager.Instance.GetSpeedEffect("201002", 1);

        mSnakeAI.SetPart(args[2].ToString(), string.Empty, string.Empty);

        mSnakeAI.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(mSnakeAI, false, true));
    }

    /// <summary>
    /// x and y are boxed as float, so the (float) unbox casts in SnakeLoadOver succeed; boxing
    /// another numeric type would make them throw InvalidCastException.
    /// </summary>
    private void CreateAISnake(float x, float y, string snakeID, string swing, bool allSnake = true)
    {
        ResourceManager.Instance.NewLoadResourcesAndInstanceAsync(snakeID + "_Snake", LoadType.Type_SnakeSkin, SnakeLoadOver, TextData.Asset_Prefab,
            x, y, swing, allSnake, snakeID);
    }

    /// <summary>
    /// Created synchronously, unlike the AI. The prefab is lifted to height 0.3 before the snake
    /// component is added, and the SnakeData takes the logged-in role's id and name. The joystick
    /// passed in is whatever LoadJoyStick has set by this point.
    /// </summary>
    private void CreateSelfSnake(float x, float y, float dirx, float diry)
    {

        GameObject go = ResourceManager.Instance.LoadResourcesAndInstantiate(mSelfAssert + "_Snake", LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
        Vector3 accep = go.transform.position;
        accep.y = 0.3f;
        go.transform.position = accep;
        mSelf = go.AddComponent<SnakeGuide>();
        mSelf.SetSnakeState(SnakeState.Idle);


        SnakeData _snakedata = new SnakeData(mSelfAssert, 3, 50, true);
        _snakedata.playerId = PlayerInfoManager.Instance.RoleId;
        _snakedata.name = PlayerInfoManager.Instance.Name;

        mSelf.SetSnakeData(_snakedata);

        Vector2 pos = new Vector2(x, y);
        Vector2 v = Vector2.zero;

        mSelf.InitPosAndDir(pos.x, pos.y, dirx, diry);
        if (GuideProxy.Instance.GetCurGuideType() == GuideType.MatchGuide)
        {
            _snakedata.camp = PsCampType.CAMP_BLUE;
        }

        mSelf.SetJoyStick(mJoyStickContol);

        // UI
        mSelf.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(mSelf, false, false));
        mSelf.UpdateCamera();
        mSelf.SetPart(string.Empty, string.Empty, string.Empty);
    }

    /// <summary>
    /// Synchronous form of LoadFood: the same placement for both maps, all within a single frame.
    /// </summary>
    private void CreateFood()
    {
        Transform rootFood = GameObject.Find("Food").transform;
        List<NewSceneBuild> nbs = _SceneManager.mAssetData._Map[0]._sceneBuilds;
        int len = nbs.Count;
        NewSceneBuild nb = null;
        Transform ctf = null;
        GameObject ob;
        for (int i = 0; i < len; ++i)
        {
            nb = nbs[i];
            ob = ResourceManager.Instance.LoadResourcesAndInstantiate(nb._prefabName, LoadType.Type_Food, TextData.Asset_Prefab);
            ctf = ob.transform;
            ctf.parent = rootFood;
            ctf.localEulerAngles = nb._rotate;
            ctf.localScale = nb._scale;
            ctf.position = nb._pos;

            Food food = ob.AddComponent<Food>();
            food.Init(mSelf);
            mFoodList.Add(food);
        }

        //=========================创建AI食物==========================
        nbs = _SceneManager.mAssetData._Map[1]._sceneBuilds;
        len = nbs.Count;
        mAIDieFood = GameObject.Find("SnakeAI");
        mAIDieFood.gameObject.SetActive(false);
        rootFood = mAIDieFood.transform;

        for (int i = 0; i < len; ++i)
        {
            nb = nbs[i];
            ob = ResourceManager.Instance.LoadResourcesAndInstantiate(nb._prefabName, LoadType.Type_Food, TextData.Asset_Prefab);
            ctf = ob.transform;
            ctf.parent = rootFood;
            ctf.localEulerAngles = nb._rotate;
            ctf.localScale = nb._scale;
            ctf.position = nb._pos;
        }
    }
}
