/*
 * Turns a list of 2D snake node positions into a flat Unity mesh in the x/z plane, reusing
 * fixed-size vertex, UV and triangle buffers from one frame to the next. Build is the entry point.
 * When the node count or radius R changed since its last call, it runs a full build that writes
 * vertices, UVs and triangles: BuildAll3 for the head/body/tail strip layout, BuildOneToOne for
 * one quad per node. Otherwise it runs the matching vertices-only build, which keeps the previous
 * UVs and triangles. Both layouts offset each node sideways along the perpendicular of its
 * heading, and while mSpeedUp is set they also fill a second UV channel. The other methods drive
 * the renderer's material: textures, render queue, shader keywords and float properties.
 */
using System.Collections.Generic;
using UnityEngine;
using Protocol;

/// <summary>
/// Holds one snake's mesh and material state, bound at construction to the MeshFilter and
/// MeshRenderer on the snake's GameObject.
/// </summary>
public class NewSnakeMesh
{
    /// <summary>
    /// These buffers are shared by every build and handed whole to the Mesh each time, so entries
    /// past the last written index keep values from earlier builds. Only the triangles decide what
    /// is drawn. _vertices, _uvs and _uv2 share one index: two entries per node cross-section in
    /// the strip layout, four per node in the one-to-one layout.
    /// </summary>
    public Vector2[] _uvs = new Vector2[2000];
    private Vector2[] _uv2 = new Vector2[2000];
    public Vector3[] _vertices = new Vector3[2000];
    /// <summary>
    /// Six indices per quad, that is, two triangles. Full builds write the live quads and then zero
    /// the slots left over from a previous larger quad count, turning them into degenerate
    /// triangles on vertex 0.
    /// </summary>
    public int[] _triangles = new int[2000 * 6];
    /// <summary>
    /// The scratch values below are overwritten for each node and carry nothing useful between
    /// calls.
    /// </summary>
    private Vector3 point = Vector3.zero;

    /// <summary>
    /// Heading of the current node, normalized in place and then turned into the sideways offset.
    /// </summary>
    private float dirx, diry;
    private SnakeBase snake;
    private ActorAsset _ActorAsset;
    public MeshFilter _meshFilter;
    public Mesh _mesh;
    public MeshRenderer _meshRenderer;
    private string mShaderBaseName;
    private Texture _NormalTex;
    private Texture _SpeedTex;
    private Vector2 posInfo = CommonUtil.V2Zero;

    private Vector2 posInfo2 = CommonUtil.V2Zero;
    private Vector3 srcPos = CommonUtil.V3Zero;
    private Vector3 newDir = CommonUtil.V3Zero;
    /// <summary>
    /// Step of the second UV channel per node index. The constructor sets it without radius
    /// scaling; each strip build recomputes it with the scale R / GameConfig.SnakeInitR.
    /// </summary>
    public float uv2;
    private int nodeCount;
    /// <summary>
    /// Next free slot in the vertex and UV buffers during a build; after a build it equals the
    /// number of vertices written.
    /// </summary>
    private int posIndex;

    /// <summary>
    /// Requires a MeshFilter and a MeshRenderer with a material that has _MainTex. For the
    /// one-to-one layout it also fills the UV table that BuildOneToOne reads.
    /// </summary>
    public NewSnakeMesh(SnakeBase snake, bool comebyShop = false)
    {
        this.snake = snake;
        this._ActorAsset = snake.GetSnakeData().actorAsset;

        this._meshFilter = snake.gameObject.GetComponent<MeshFilter>();
        this._meshRenderer = snake.gameObject.GetComponent<MeshRenderer>();


        // The texture found in _MainTex here is kept as the normal skin that SetSkin(false)
        // restores.
        this._NormalTex = _meshRenderer.sharedMaterial.GetTexture("_MainTex");
        this._mesh = new Mesh();

        // Unscaled step; for example, head 4, mid 20 and tail 3 give 1 / 26 ≈ 0.0385.
        uv2 = 1.0f / (_ActorAsset.SnakeBodyHeadCount + _ActorAsset.SnakeBodyMidCount + _ActorAsset.SnakeBodyTailCount - 1);

        UVRect[] uvrect = _ActorAsset.SnakeUVRects;
        // A higher Unity render queue draws later, so the own snake (3003) draws over other snakes
        // (3001), and monsters (3005) draw over both. Reading _meshRenderer.material gives this
        // renderer its own material copy, after which sharedMaterial also returns that copy.
        if (snake.IsSelf)
        {
            SetRenderQueue(3003);
        }
        else if (snake.GetElementType() == PsElementType.MONSTER)
        {
            SetRenderQueue(3005);
        }
        else
        {
            SetRenderQueue(3001);
        }

        var sceneType = FightSceneBase._SceneType;
        if (sceneType == PsRoomType.FIGHT || sceneType == PsRoomType.MATCH)
        {
            // The local snake from SceneSnakeManager is dereferenced here, so it must already
            // exist when a non-self snake is built in a FIGHT or MATCH room.
            if (!(snake.IsSelf) && snake.GetSnakeData().camp != FrameBase.Singleton<SceneSnakeManager>.Instance.GetSelfSnakeBase().GetSnakeData().camp)
            {
                _meshRenderer.material.SetTexture("_EffectTail", FrameBase.ResourceManager.Instance.LoadResources("Red", FrameBase.LoadType.Type_SnakeOtherTex, TextData.Asset_Png) as Texture2D);
            }
        }
        if (_ActorAsset.SnakeBuildType == DrawType.One)
        {
            InitOneToOneUv();
        }

        // Loaded once, by SnakeID plus a fixed suffix; SetSkin(true) switches _MainTex to it.
        if (_ActorAsset.SpeedChangeSkin)
        {
            _SpeedTex = FrameBase.ResourceManager.Instance.LoadResources(_ActorAsset.SnakeID + "_Speed_Tex", FrameBase.LoadType.Type_SnakeSpeedSkin, TextData.Asset_Png) as Texture2D;
        }
        // OnDie, OnReLive and ClearMesh toggle this same keyword, or _FIGHT, under the same
        // condition.
        if (_ActorAsset.HaveSkinEffect && _ActorAsset.BodyTwinkleType == TwinkleType.Speed)
        {
            _meshRenderer.material.EnableKeyword("_SPEED");
        }
    }

    /// <summary>
    /// Divides the dirx and diry fields by the length of (x, y). Every caller passes those fields
    /// themselves, so the heading is normalized in place; for example, (3, 4) becomes (0.6, 0.8).
    /// </summary>
    void Normalize(float x, float y)
    {
        float temp = Mathf.Sqrt(x * x + y * y);
        dirx /= temp;
        diry /= temp;
    }

    public ActorAsset GetActorAsset()
    {
        return _ActorAsset;
    }

    /// <summary>
    /// Midpoint of the first vertex pair. In the strip layout this is the first node; in the
    /// one-to-one layout it is the centre of the head quad's front edge, half a body length ahead
    /// of the first node.
    /// </summary>
    public Vector3 HeadPos()
    {
        return (_vertices[0] + _vertices[1]) / 2;
    }

    /// <summary>
    /// Midpoint of vertices 0 and 3, which are opposite corners of the first quad. In the
    /// one-to-one layout this is exactly the first node; in the strip layout it lies halfway
    /// between the first two nodes when their headings match.
    /// </summary>
    public Vector3 HeadMidPos()
    {
        return (_vertices[0] + _vertices[3]) / 2;
    }


    public Texture GetSnakeTex()
    {
        return _meshRenderer.sharedMaterial.GetTexture("_MainTex");
    }

    public void SetSnakeDieTex(Texture tex)
    {
        _meshRenderer.sharedMaterial.SetTexture("_MainTex", tex);
    }

    /// <summary>
    /// _SpeedTex is loaded only when SpeedChangeSkin was set at construction.
    /// </summary>
    public void SetSkin(bool speed)
    {
        if (speed)
            _meshRenderer.sharedMaterial.SetTexture("_MainTex", _SpeedTex);
        else
            _meshRenderer.sharedMaterial.SetTexture("_MainTex", _NormalTex);
    }

    public void UpdateDie(float light)
    {
        if (_meshRenderer.material != null)
        {
            _meshRenderer.material.SetFloat("_Light", light);
        }
    }

    # region Build
    /// <summary>
    /// Vertices-only counterpart of BuildAll3, which Build calls when the node count and R match
    /// the previous call. It walks the same head, body and tail sections with the same counts and
    /// seam rewinds, but writes only positions (and uv2 while speeding up). It keeps _uvs and
    /// _triangles from the last full build, which line up only because that build used the same
    /// count and R.
    /// </summary>
    public void BuildVertices2(List<Vector2> nodeList, float R)
    {
        nodeCount = nodeList.Count;
        float x, y;
        Vector2 UV1 = CommonUtil.V2Zero;
        Vector2 UV2 = CommonUtil.V2Up;
        posIndex = 0;
        int vids = 0;
        int i = 0;
        int max = 0;
        float uvX = 1.0f;
        bool start = false;
        // Half-width of the strip: each node's two vertices sit Snake_R to either side of it.
        float Snake_R = 1.852f * R;
        // Same per-node step as BuildAll3, with every section count scaled by R / SnakeInitR; for
        // example, counts 4, 20 and 3 at double radius give 1 / 53.
        uv2 = 1.0f / (_ActorAsset.SnakeBodyHeadCount * (R / GameConfig.SnakeInitR) + _ActorAsset.SnakeBodyMidCount * (R / GameConfig.SnakeInitR) + _ActorAsset.SnakeBodyTailCount * (R / GameConfig.SnakeInitR) - 1); ;
        float uvStep;
        if (_ActorAsset.SnakeBodyHeadCount > 0)
        {
            start = true;
            // Head pairs are the scaled head count plus one; for example, head count 4 at R = 1.5
            // * SnakeInitR gives (int)6 + 1 = 7.
            max = (int)(_ActorAsset.SnakeBodyHeadCount * (R / GameConfig.SnakeInitR)) + 1;
            for (i = 0; i < max; ++i)
            {
                // The heading here needs nodeList[vids + 1], so the head stops before the last
                // node.
                if (vids + 1 >= nodeCount)
                {
                    vids++;
                    break;
                }
                posInfo = nodeList[vids];
                srcPos.x = posInfo.x;
                srcPos.z = posInfo.y;
                posInfo2 = nodeList[vids + 1];
                // This node minus the next points toward index 0, the head end. (-diry, dirx)
                // below is that heading turned 90 degrees.
                dirx = posInfo.x - posInfo2.x;
                diry = posInfo.y - posInfo2.y;
                Normalize(dirx, diry);
                x = -diry * Snake_R;
                y = dirx * Snake_R;

                #region EvenPart 头部

                // The even slot gets node + offset and the odd slot node - offset, with 2D y going
                // to world z. For example, node (5, 2) heading (1, 0) with R = 1 gives z 3.852 and
                // z 0.148 at x 5.
                srcPos.x = srcPos.x + x;
                srcPos.z = srcPos.z + y;
                _vertices[posIndex] = srcPos;
                srcPos.x = srcPos.x - x * 2;
                srcPos.z = srcPos.z - y * 2;
                _vertices[posIndex + 1] = srcPos;
                //UV

                if (mSpeedUp)
                {
                    // uv2 x grows with the node index along the whole snake; for example, node 13
                    // at step 1/26 gives 0.5. Both vertices of the pair share that x.
                    UV1.x = uvStep = vids * uv2;
                    UV2.x = uvStep;
                    _uv2[posIndex + 0] = UV1;
                    _uv2[posIndex + 1] = UV2;
                }

                #endregion
                vids++;
                posIndex += 2;
            }
        }
        //身体部分
        max = nodeCount - (int)(_ActorAsset.SnakeBodyHeadCount * (R / GameConfig.SnakeInitR)) - ((int)(_ActorAsset.SnakeBodyTailCount * (R / GameConfig.SnakeInitR)) + 1);

        // The body count is the nodes left after the scaled head count and the scaled tail count
        // plus one. For example, 30 nodes with head 4 and tail 3 at scale 1 give 30 - 4 - 4 = 22.
        // Zero or less skips the body.
        if (max > 0)
        {
            // Steps back to the last head node so the body's first pair repeats its position,
            // letting the head and body pairs at the seam carry different UVs.
            if (vids < nodeCount && start == true)
            {
                vids--;
            }
            start = true;
            for (i = 0; i < max; ++i)
            {
                if (vids + 1 >= nodeCount)
                {
                    break;
                }
                posInfo = nodeList[vids];
                srcPos.x = posInfo.x;
                srcPos.z = posInfo.y;
                // Node 0 has no neighbour toward the head, so its heading comes from the snake's
                // current direction.
                if (vids == 0)
                {
                    dirx = snake.mCurDirX;
                    diry = snake.mCurDirY;
                }
                else
                {
                    posInfo2 = nodeList[vids + 1];
                    dirx = posInfo.x - posInfo2.x;
                    diry = posInfo.y - posInfo2.y;
                }
                Normalize(dirx, diry);
                x = -diry * Snake_R;
                y = dirx * Snake_R;
                newDir.x = x;
                newDir.z = y;
                newDir.y = 0;

                //EvenPart 身体

                srcPos.x = srcPos.x + x;
                srcPos.z = srcPos.z + y;
                _vertices[posIndex] = srcPos;
                srcPos.x = srcPos.x - x * 2;
                srcPos.z = srcPos.z - y * 2;
                _vertices[posIndex + 1] = srcPos;
                if (mSpeedUp)
                {
                    UV1.x = uvStep = vids * uv2;
                    UV2.x = uvStep;
                    _uv2[posIndex + 0] = UV1;
                    _uv2[posIndex + 1] = UV2;
                }

                vids++;
                //展开中段性能消耗较大，只有在渲染后部第一次出现找到最后一个
                if (uvX == _uvs[posIndex + 1].x)
                {
                    // Because no UVs are rewritten, the extra pairs a full build inserted are
                    // found again from _uvs. When this pair's odd vertex has u equal to uvX (1.0),
                    // the next pair copies these positions, and i and max both grow, so the loop
                    // still covers the same number of nodes.
                    posIndex += 2;
                    _vertices[posIndex] = _vertices[posIndex - 2];
                    _vertices[posIndex + 1] = _vertices[posIndex - 1];
                    i++; max++;
                    if (mSpeedUp)
                    {
                        _uv2[posIndex + 0] = UV1;
                        _uv2[posIndex + 1] = UV2;
                    }
                }
                posIndex += 2;
            }
        }
        //后部
        if (_ActorAsset.SnakeBodyTailCount > 0)
        {
            // Tail pairs are the scaled tail count plus one, after the same rewind onto the last
            // body node.
            max = (int)(_ActorAsset.SnakeBodyTailCount * (R / GameConfig.SnakeInitR)) + 1;
            if (vids < nodeCount)
            {
                vids--;
            }
            for (i = 0; i < max; ++i)
            {
                if (vids >= nodeCount)
                {
                    break;
                }
                posInfo = nodeList[vids];
                srcPos.x = posInfo.x;
                srcPos.z = posInfo.y;
                if (vids == 0)
                {
                    dirx = snake.mCurDirX;
                    diry = snake.mCurDirY;
                }
                else
                {
                    // Previous node minus this one, which again points toward the head.
                    posInfo2 = nodeList[vids - 1];
                    dirx = posInfo2.x - posInfo.x;
                    diry = posInfo2.y - posInfo.y;
                }
                Normalize(dirx, diry);
                x = -diry * Snake_R;
                y = dirx * Snake_R;
                newDir.x = x;
                newDir.z = y;
                newDir.y = 0;

                #region EvenPart 尾部

                srcPos.x = srcPos.x + x;
                srcPos.z = srcPos.z + y;
                _vertices[posIndex] = srcPos;
                srcPos.x = srcPos.x - x * 2;
                srcPos.z = srcPos.z - y * 2;
                _vertices[posIndex + 1] = srcPos;
                if (mSpeedUp)
                {
                    UV1.x = uvStep = vids * uv2;
                    UV2.x = uvStep;
                    _uv2[posIndex + 0] = UV1;
                    _uv2[posIndex + 1] = UV2;
                }

                #endregion;
                vids++;
                posIndex += 2;
            }
        }
        // MarkDynamic hints that the mesh is rewritten often. Clear drops the old index data, so
        // the new vertex array is not checked against stale indices. The whole buffers are
        // uploaded, stale entries included.
        _mesh.MarkDynamic();
        _mesh.Clear();
        _mesh.vertices = _vertices;
        _mesh.uv = _uvs;
        // While mSpeedUp is off, the cleared mesh has no second UV channel.
        if (mSpeedUp)
        {
            _mesh.uv2 = _uv2;
        }
        _mesh.SetTriangles(_triangles, 0);
        _meshFilter.mesh = _mesh;
    }

    /// <summary>
    /// Inputs of the previous Build call; -1 forces the first call onto a full build.
    /// </summary>
    int lastStep = -1;
    int mLastNodeCount = -1;
    float mLastR = -1f;
    /// <summary>
    /// Full strip build. The node list is split into head, body and tail, each mapped to one rect
    /// of SnakeUVRects (indices 0, 1 and 2) and drawn as vertex pairs on either side of each node.
    /// Section seams repeat a node, and the body tiles its rect, inserting an extra pair wherever a
    /// tile ends. Triangles then join consecutive pairs.
    /// </summary>
    public void BuildAll3(List<Vector2> nodeList, float R)
    {
        nodeCount = nodeList.Count;
        // With fewer than three nodes the mesh is left as it was.
        if (nodeCount < 3)
        {
            return;
        }
        float x = 0, y = 0;
        UVRect[] uvrect = _ActorAsset.SnakeUVRects;
        Vector2 UV1 = CommonUtil.V2Zero;
        Vector2 UV2 = CommonUtil.V2Up;
        Vector2 vUV1 = CommonUtil.V2Zero;
        Vector2 vUV2 = CommonUtil.V2Zero;
        posIndex = 0;
        int i = 0;
        int vids = 0;
        float posX = 0;
        bool start = false;
        float xpos, vMin, vMax, uvx;
        float step = _ActorAsset.SnakeUVPre;
        var Snake_R = 1.852f * R;
        uv2 = 1.0f / (_ActorAsset.SnakeBodyHeadCount * (R / GameConfig.SnakeInitR) + _ActorAsset.SnakeBodyMidCount * (R / GameConfig.SnakeInitR) + _ActorAsset.SnakeBodyTailCount * (R / GameConfig.SnakeInitR) - 1);
        // head
        if (_ActorAsset.SnakeBodyHeadCount > 0)
        {
            start = true;
            i = (int)(_ActorAsset.SnakeBodyHeadCount * (R / GameConfig.SnakeInitR)) + 1;
            // Head u runs from the rect's x to x + 0.5 in equal steps; for example, 7 pairs step
            // by 0.5 / 6 ≈ 0.083.
            step = 0.5f / (i - 1);
            xpos = uvrect[0].x;
            vMin = uvrect[0].x + uvrect[0].width;
            vMax = uvrect[0].y;
            // The even (+offset) vertex takes v = rect.y and the odd one v = rect.y + height, so
            // the strip's width spans the rect's height. vMin holds the rect's right edge.
            vUV2.y = vMax;
            vUV1.y = uvrect[0].y + uvrect[0].height;
            for (int index = 0; index < i; ++index)
            {
                // If the list runs out inside the head, vids ends past the end, so the body and
                // tail loops break at once.
                if (vids >= nodeCount)
                {
                    vids++;
                    break;
                }
                posInfo = nodeList[vids];
                srcPos.x = posInfo.x;
                srcPos.z = posInfo.y;
                // Node 0 uses the snake's current direction; every other node uses the vector from
                // itself back to the previous node.
                if (vids == 0)
                {
                    dirx = snake.mCurDirX;
                    diry = snake.mCurDirY;
                }
                else
                {
                    posInfo2 = nodeList[vids - 1];
                    dirx = posInfo2.x - posInfo.x;
                    diry = posInfo2.y - posInfo.y;
                }
                Normalize(dirx, diry);
                x = -diry * Snake_R;
                y = dirx * Snake_R;
                newDir.x = x;
                newDir.z = y;
                newDir.y = 0.0f;
                srcPos.x += x;
                srcPos.z += y;
                _vertices[posIndex] = srcPos;
                srcPos.x -= x * 2;
                srcPos.z -= y * 2;
                _vertices[posIndex + 1] = srcPos;
                vUV1.x = posX = xpos + index * step;
                vUV2.x = posX;
                _uvs[posIndex] = vUV2;
                _uvs[posIndex + 1] = vUV1;
                if (mSpeedUp)
                {
                    UV1.x = uvx = vids * uv2;
                    UV2.x = uvx;
                    _uv2[posIndex + 0] = UV1;
                    _uv2[posIndex + 1] = UV2;
                }

                vids++;
                posIndex += 2;
            }
        }
        //身体部分
        i = nodeCount - (int)(_ActorAsset.SnakeBodyHeadCount * R / GameConfig.SnakeInitR) - (int)(_ActorAsset.SnakeBodyTailCount * R / GameConfig.SnakeInitR + 1);
        // i is the number of body nodes, using the same formula as BuildVertices2. c2 is the
        // number of pairs one tile of the body rect spans; for example, mid count 20 at scale 1
        // gives c2 = 21 and a step of 0.5 / 20 = 0.025.
        int c2 = (int)(_ActorAsset.SnakeBodyMidCount * R / GameConfig.SnakeInitR) + 1;
        if (i > 0)
        {
            if (vids < nodeCount && start == true)
            {
                vids--;
            }
            start = true;
            step = 0.5f / (c2 - 1);
            xpos = uvrect[1].x;
            vMin = uvrect[1].x + uvrect[1].width;
            vMax = uvrect[1].y;
            vUV2.y = vMax;
            vUV1.y = uvrect[1].y + uvrect[1].height;
            for (int index = 0; index < i; ++index)
            {
                if (vids >= nodeCount)
                {
                    break;
                }
                posInfo = nodeList[vids];
                srcPos.x = posInfo.x;
                srcPos.z = posInfo.y;
                if (vids == 0)
                {
                    dirx = snake.mCurDirX;
                    diry = snake.mCurDirY;
                }
                else
                {
                    posInfo2 = nodeList[vids - 1];
                    dirx = posInfo2.x - posInfo.x;
                    diry = posInfo2.y - posInfo.y;
                }
                Normalize(dirx, diry);
                x = -diry * Snake_R;
                y = dirx * Snake_R;
                newDir.x = x;
                newDir.z = y;
                newDir.y = 0;
                srcPos.x += x;
                srcPos.z += y;
                _vertices[posIndex] = srcPos;
                srcPos.x -= x * 2;
                srcPos.z -= y * 2;
                _vertices[posIndex + 1] = srcPos;
                // index % c2 walks 0 to c2 - 1, so u repeats from the rect's x to x + 0.5.
                vUV1.x = posX = xpos + index % c2 * step;
                vUV2.x = vUV1.x = posX;
                posX = posX;
                _uvs[posIndex] = vUV2;
                _uvs[posIndex + 1] = vUV1;
                if (mSpeedUp)
                {
                    UV1.x = uvx = vids * uv2;
                    UV2.x = uvx;
                    _uv2[posIndex + 0] = UV1;
                    _uv2[posIndex + 1] = UV2;
                }

                vids++;
                //展开中段性能消耗较大，只有在身体部分有重复部分时展开
                if (posX == vMin && (index + 1) < i)
                {
                    // When u lands exactly on the rect's right edge and more body nodes follow, an
                    // extra pair is inserted at the same positions with u reset to the rect's x.
                    // The next quad then starts a fresh tile instead of stretching back across the
                    // rect. Trace with c2 = 3, step 0.25, x 0 and width 0.5: index 2 gives u 0.5
                    // and triggers the copy; index and i both grow, and the next index, 4, gives u
                    // = (4 % 3) * 0.25 = 0.25.
                    posIndex += 2;
                    _vertices[posIndex] = _vertices[posIndex - 2];
                    _vertices[posIndex + 1] = _vertices[posIndex - 1];
                    vUV1.x = posX = xpos;
                    vUV2.x = posX;
                    posX = posX;
                    _uvs[posIndex] = vUV2;
                    _uvs[posIndex + 1] = vUV1;
                    index++;
                    i++;

                    if (mSpeedUp)
                    {
                        _uv2[posIndex + 0] = UV1;
                        _uv2[posIndex + 1] = UV2;
                    }
                }
                posIndex += 2;
            }
        }
        // tail
        if (_ActorAsset.SnakeBodyTailCount > 0)
        {
            i = (int)(_ActorAsset.SnakeBodyTailCount * R / GameConfig.SnakeInitR) + 1;
            // Tail u spans x to x + 1.0; for example, 4 pairs step by 1/3.
            step = 1.0f / (i - 1);
            if (vids < nodeCount)
            {
                vids--;
            }
            // Grows the buffers when the tail's pairs plus four more slots would pass the end of
            // _vertices.
            if (((i * 2) + posIndex + 4) > _vertices.Length)
            {
                expendPathSize();
            }
            xpos = uvrect[2].x;
            vMin = uvrect[2].x + uvrect[2].width;
            vMax = uvrect[2].y;
            vUV2.y = vMax;
            vUV1.y = uvrect[2].y + uvrect[2].height;
            for (int index = 0; index < i; ++index)
            {
                if (vids >= nodeCount)
                {
                    break;
                }
                posInfo = nodeList[vids];
                srcPos.x = posInfo.x;
                srcPos.z = posInfo.y;
                if (vids == 0)
                {
                    dirx = snake.mCurDirX;
                    diry = snake.mCurDirY;
                }
                else
                {
                    posInfo2 = nodeList[vids - 1];
                    dirx = posInfo2.x - posInfo.x;
                    diry = posInfo2.y - posInfo.y;
                }
                Normalize(dirx, diry);
                x = -diry * Snake_R;
                y = dirx * Snake_R;
                newDir.x = x;
                newDir.z = y;
                newDir.y = 0;
                srcPos.x += x;
                srcPos.z += y;
                _vertices[posIndex] = srcPos;
                srcPos.x -= x * 2;
                srcPos.z -= y * 2;
                _vertices[posIndex + 1] = srcPos;
                vUV1.x = posX = xpos + index * step;
                vUV2.x = posX;
                _uvs[posIndex] = vUV2;
                _uvs[posIndex + 1] = vUV1;
                if (mSpeedUp)
                {
                    UV1.x = uvx = vids * uv2;
                    UV2.x = uvx;
                    _uv2[posIndex + 0] = UV1;
                    _uv2[posIndex + 1] = UV2;
                }

                vids++;
                posIndex += 2;
            }
        }
        //设置triangel 长度
        int v1 = 0;
        int v2 = 0;
        int v3 = 0;
        int v4 = 0;
        int backindex = 0;
        int realIndex = 0;
        // posIndex / 2 pairs give posIndex / 2 - 1 quads. max is one less, because quad 0 at the
        // head is written after the loop; for example, posIndex 10 (5 pairs) gives max = 3.
        int max = (posIndex - 2) / 2 - 1;
        for (int index = 0; index < max; index++)
        {
            // v1 reaches 2 before its first use, so the loop covers the quads starting at vertices
            // 2, 4, ..., 2 * max, each joining one pair to the next.
            v1 += 2;
            v2 = v1 + 1;
            v3 = v1 + 2;
            v4 = v1 + 3;
            // Quads are stored in reverse. With max = 3, the quads at vertices 2, 4 and 6 land in
            // slots 2, 1 and 0, and the head quad in slot 3, so the head end comes last in index
            // order.
            backindex = max - 1 - index;
            realIndex = backindex * 6;
            _triangles[realIndex] = v1;
            _triangles[realIndex + 1] = v2;
            _triangles[realIndex + 2] = v3;
            _triangles[realIndex + 3] = v3;
            _triangles[realIndex + 4] = v2;
            _triangles[realIndex + 5] = v4;
        }
        realIndex = max * 6;
        _triangles[realIndex] = 0;
        _triangles[realIndex + 1] = 1;
        _triangles[realIndex + 2] = 2;
        _triangles[realIndex + 3] = 2;
        _triangles[realIndex + 4] = 1;
        _triangles[realIndex + 5] = 3;
        // mLastNum is the quad count of the previous full build and is shared with BuildOneToOne.
        // If that count was larger, its leftover slots are zeroed into degenerate triangles.
        if (mLastNum != max + 1)
        {
            for (int index = max + 1; index < mLastNum; ++index)
            {
                realIndex = index * 6;
                _triangles[realIndex] = 0;
                _triangles[realIndex + 1] = 0;
                _triangles[realIndex + 2] = 0;
                _triangles[realIndex + 3] = 0;
                _triangles[realIndex + 4] = 0;
                _triangles[realIndex + 5] = 0;
            }
            mLastNum = max + 1;
        }
        _mesh.MarkDynamic();
        _mesh.Clear();
        _mesh.vertices = _vertices;
        _mesh.uv = _uvs;
        if (mSpeedUp)
        {
            _mesh.uv2 = _uv2;
        }
        _mesh.SetTriangles(_triangles, 0);
        _meshFilter.mesh = _mesh;
    }

    //SNake Mesh[X, Y]  X 代表 uv，Y代表 点的位置
    public void Build(List<Vector2> nodeList, float R)
    {
        int nodeCount = nodeList.Count;
        // A new node count or radius changes how many pairs exist and which UVs and triangles they
        // need, so only then is the full build run.
        if (mLastNodeCount != nodeCount || mLastR != R)
        {
            if (_ActorAsset.SnakeBuildType == DrawType.One)
            {
                BuildOneToOne(nodeList, R);
            }
            else
            {
                BuildAll3(nodeList, R);
            }
        }
        else
        {
            if (_ActorAsset.SnakeBuildType == DrawType.One)
            {
                BuildOneToOneVertices(nodeList, R);
            }
            else
            {
                BuildVertices2(nodeList, R);
            }

        }
        // Recorded even when BuildAll3 returned early for fewer than three nodes, so a later call
        // with that same count takes the vertices-only path.
        mLastR = R;
        mLastNodeCount = nodeCount;
    }
    /// <summary>
    /// //编辑器专用
    /// </summary>
    /// <param name="nodeList"></param>
    /// <param name="R"></param>
    public void BuildEditor(List<Vector2> nodeList, float R)
    {
        // Records the count but not R, so the next Build runs a full build whenever R differs from
        // the last Build's R. In the one-to-one layout the UV table is rebuilt first from the
        // current SnakeUVRects.
        mLastNodeCount = nodeList.Count;
        if (_ActorAsset.SnakeBuildType == DrawType.One)
        {
            InitOneToOneUv();
            BuildOneToOne(nodeList, R);
        }
        else
        {
            BuildAll3(nodeList, R);
        }
    }

    /// <summary>
    /// Turns off the skin's speed or fight keyword and turns on _DIE; OnReLive and ClearMesh
    /// reverse this under the same condition.
    /// </summary>
    public void OnDie()
    {
        if (_ActorAsset.HaveSkinEffect && _ActorAsset.BodyTwinkleType == TwinkleType.Speed)
        {
            _meshRenderer.material.DisableKeyword("_SPEED");
        }
        else
        {
            _meshRenderer.material.DisableKeyword("_FIGHT");
        }
        _meshRenderer.material.EnableKeyword("_DIE");
    }
    public void OnReLive()
    {
        if (_ActorAsset.HaveSkinEffect && _ActorAsset.BodyTwinkleType == TwinkleType.Speed)
        {
            _meshRenderer.material.EnableKeyword("_SPEED");
        }
        else
        {
            _meshRenderer.material.EnableKeyword("_FIGHT");
        }
        _meshRenderer.material.DisableKeyword("_DIE");
        UpdateAlpha(1f);
    }

    /// <summary>
    /// Empties only the Mesh. The buffers, the last count and R are kept, so a following Build with
    /// the same count and R refreshes vertices against the _uvs and _triangles still held in the
    /// buffers.
    /// </summary>
    public void ClearMesh()
    {
        if (_ActorAsset.HaveSkinEffect && _ActorAsset.BodyTwinkleType == TwinkleType.Speed)
        {
            _meshRenderer.material.EnableKeyword("_SPEED");
        }
        else
        {
            _meshRenderer.material.EnableKeyword("_FIGHT");
        }
        _meshRenderer.material.DisableKeyword("_DIE");
        _mesh.MarkDynamic();
        _mesh.Clear();
        _mesh.RecalculateBounds();
        _meshFilter.mesh = _mesh;
    }

    public void SetMainColor(Color color)
    {
        if (_meshRenderer.material != null)
        {
            _meshRenderer.material.SetColor("_MainColor", color);
        }
    }

    /// <summary>
    /// Gates the _uv2 writes that the strip builds and BuildOneToOne make. Strip builds also upload
    /// uv2 only while this is true, whereas one-to-one builds always upload _uv2.
    /// </summary>
    public bool mSpeedUp;

    public void UpdateSpeedUp(bool speedUp)
    {
        if (_meshRenderer.material != null)
        {
            _meshRenderer.material.SetFloat("_SpeedFlag", speedUp ? 1 : 0);
        }

        mSpeedUp = speedUp;
    }

    public void UpdateAlpha(float alpha)
    {
        if (_meshRenderer.material != null)
        {
            _meshRenderer.material.SetFloat("_Alpha", alpha);
        }
    }
    public void SetRenderQueue(int queue)
    {
        if (_meshRenderer.material != null)
        {
            _meshRenderer.material.renderQueue = queue;
        }
    }
    /// <summary>
    /// One four-entry UV array per rect: front-plus, front-minus, back-plus and back-minus,
    /// matching BuildOneToOne's vertex order. u runs from the rect's x at the front to x + width at
    /// the back, and v spans the width.
    /// </summary>
    private List<Vector2[]> mOneToOneUv;
    /// <summary>
    /// Must run before BuildOneToOne. Clearing and refilling the list keeps each entry's index
    /// equal to its rect's index.
    /// </summary>
    public void InitOneToOneUv()
    {
        if (mOneToOneUv == null)
        {
            mOneToOneUv = new List<Vector2[]>();
        }
        else
        {
            mOneToOneUv.Clear();
        }
        UVRect[] uvrect = _ActorAsset.SnakeUVRects;
        int uvRectCount = uvrect.Length;

        float xpos = 0.0f;
        float vMin = 0.0f;
        float vMax = 0.0f;
        float uvy = 0.0f;
        for (int i = 0; i < uvRectCount; ++i)
        {
            xpos = uvrect[i].x;
            vMin = uvrect[i].x + uvrect[i].width;
            vMax = uvrect[i].y;
            uvy = uvrect[i].y + uvrect[i].height;
            Vector2[] uvTempArray = new Vector2[4];
            uvTempArray[0].x = xpos;
            uvTempArray[0].y = vMax;
            uvTempArray[1].x = xpos;
            uvTempArray[1].y = uvy;
            uvTempArray[2].x = vMin;
            uvTempArray[2].y = vMax;
            uvTempArray[3].x = vMin;
            uvTempArray[3].y = uvy;
            mOneToOneUv.Add(uvTempArray);
        }
    }

    int mLastNum;
    /// <summary>
    /// Full one-to-one build. Each node gets its own quad of four vertices, one body length along
    /// its heading and 2 * Snake_R wide, textured with a whole rect from the UV table.
    /// InitOneToOneUv must have run, and HandTwoPart reads table entry 3.
    /// </summary>
    public void BuildOneToOne(List<Vector2> nodeList, float R)
    {
        nodeCount = nodeList.Count;
        // For example, SnakeBodyLength 2 at R = SnakeInitR gives halfLength 1.
        float length = _ActorAsset.SnakeBodyLength * R / GameConfig.SnakeInitR;
        float halfLength = length / 2;
        posIndex = 0;
        // uv2 step per node; for example, SnakeRepeatCount 5 gives 0.25.
        float v1 = 1.0f / (_ActorAsset.SnakeRepeatCount - 1);
        // Four vertices per node; the buffers grow until they fit.
        while (nodeCount * 4 > _vertices.Length)
        {
            expendPathSize();
        }
        Vector2[] uvs = null;
        int resetIndex = 0;
        float Snake_R = 1.852f * R;
        Vector3 centerVector = Vector3.zero;
        for (int i = 0; i < nodeCount; ++i)
        {
            posInfo = nodeList[i];
            srcPos.x = posInfo.x;
            srcPos.z = posInfo.y;
            if (i == 0)
            {
                dirx = snake.mCurDirX;
                diry = snake.mCurDirY;
            }
            else
            {
                posInfo2 = nodeList[i - 1];
                dirx = posInfo2.x - posInfo.x;
                diry = posInfo2.y - posInfo.y;
            }
            Normalize(dirx, diry);
            newDir.x = -diry * Snake_R;
            newDir.z = dirx * Snake_R;
            newDir.y = 0;
            // The front edge centre lies halfLength ahead of the node along the heading, and the
            // back edge halfLength behind. For example, node (0, 0), heading (0, 1), R = 1 and
            // halfLength 1 give x -1.852 and 1.852 at z 1 (slots 0 and 1) and at z -1 (slots 2 and
            // 3).
            centerVector.x = srcPos.x + halfLength * dirx;
            centerVector.z = srcPos.z + halfLength * diry;

            point.x = centerVector.x + newDir.x;
            point.y = 0;
            point.z = centerVector.z + newDir.z;
            _vertices[posIndex] = point;

            point.x = centerVector.x - newDir.x;
            point.y = 0;
            point.z = centerVector.z - newDir.z;
            _vertices[posIndex + 1] = point;

            centerVector.x = srcPos.x - halfLength * dirx;
            centerVector.z = srcPos.z - halfLength * diry;

            point.x = centerVector.x + newDir.x;
            point.y = 0;
            point.z = centerVector.z + newDir.z;
            _vertices[posIndex + 2] = point;

            point.x = centerVector.x - newDir.x;
            point.y = 0;
            point.z = centerVector.z - newDir.z;
            _vertices[posIndex + 3] = point;
            //UV
            if (i == 0)
            {
                // All-zero UVs make the first node's quad sample one texel.
                _uvs[posIndex] = _uvs[posIndex + 1] = _uvs[posIndex + 2] = _uvs[posIndex + 3] = CommonUtil.V2Zero;
                if (mSpeedUp)
                {
                    _uv2[posIndex + 0] = _uv2[posIndex + 1] = _uv2[posIndex + 2] = _uv2[posIndex + 3] = CommonUtil.V2Zero;
                }
            }
            else if (i == 1 && _ActorAsset.HandTwoPart)
            {
                // With HandTwoPart, the second node's quad is stretched by another halfLength at
                // each end, doubling its length, and uses rect 3. resetIndex does not advance, so
                // the later nodes still start from rect 0.
                centerVector = _vertices[posIndex];
                centerVector.x += halfLength * dirx;
                centerVector.z += halfLength * diry;
                _vertices[posIndex] = centerVector;
                centerVector = _vertices[posIndex + 1];
                centerVector.x += halfLength * dirx;
                centerVector.z += halfLength * diry;
                _vertices[posIndex + 1] = centerVector;
                centerVector = _vertices[posIndex + 2];
                centerVector.x -= halfLength * dirx;
                centerVector.z -= halfLength * diry;
                _vertices[posIndex + 2] = centerVector;
                centerVector = _vertices[posIndex + 3];
                centerVector.x -= halfLength * dirx;
                centerVector.z -= halfLength * diry;
                _vertices[posIndex + 3] = centerVector;
                uvs = mOneToOneUv[3];
                _uvs[posIndex] = uvs[0];
                _uvs[posIndex + 1] = uvs[1];
                _uvs[posIndex + 2] = uvs[2];
                _uvs[posIndex + 3] = uvs[3];
                if (mSpeedUp)
                {
                    _uv2[posIndex + 0].y = 0;
                    _uv2[posIndex + 1].y = 1;
                    _uv2[posIndex + 1].x = _uv2[posIndex + 0].x = i * v1;
                    _uv2[posIndex + 2].y = 0;
                    _uv2[posIndex + 3].y = 1;
                    _uv2[posIndex + 3].x = _uv2[posIndex + 2].x = (i + 1) * v1;
                }
            }
            else
            {

                // resetIndex counts only the nodes in this branch, cycling through the first
                // SnakeRepeatCount rects; with 3, the sequence is 0, 1, 2, 0, 1, 2.
                uvs = mOneToOneUv[resetIndex % _ActorAsset.SnakeRepeatCount];
                _uvs[posIndex] = uvs[0];
                _uvs[posIndex + 1] = uvs[1];
                _uvs[posIndex + 2] = uvs[2];
                _uvs[posIndex + 3] = uvs[3];
                if (mSpeedUp)
                {
                    // For example, v1 0.25 at node 2 gives x 0.5 at the front edge and 0.75 at the
                    // back, with y 0 on the plus side and 1 on the minus side.
                    _uv2[posIndex + 0].y = 0;
                    _uv2[posIndex + 1].y = 1;
                    _uv2[posIndex + 1].x = _uv2[posIndex + 0].x = i * v1;
                    _uv2[posIndex + 2].y = 0;
                    _uv2[posIndex + 3].y = 1;
                    _uv2[posIndex + 3].x = _uv2[posIndex + 2].x = (i + 1) * v1;
                }
                resetIndex++;
            }
            posIndex += 4;
        }
        //设置triangel 长度
        int v11 = 0;
        int v2 = 0;
        int v3 = 0;
        int v4 = 0;
        int backindex = 0;
        int realIndex = 0;
        // One quad per node at vertices 4 * index to 4 * index + 3, stored in reverse; with 3
        // nodes, node 2 goes to slot 0 and node 0 to slot 2.
        int max = nodeCount;
        for (int index = 0; index < max; index++)
        {
            v11 = index * 4;
            v2 = v11 + 1;
            v3 = v11 + 2;
            v4 = v11 + 3;
            backindex = max - 1 - index;
            realIndex = backindex * 6;
            _triangles[realIndex] = v11;
            _triangles[realIndex + 1] = v2;
            _triangles[realIndex + 2] = v3;
            _triangles[realIndex + 3] = v3;
            _triangles[realIndex + 4] = v2;
            _triangles[realIndex + 5] = v4;
        }
        // Zeroes the slots left by an earlier build with more quads; mLastNum is shared with
        // BuildAll3.
        if (mLastNum != max)
        {
            for (int i = max; i < mLastNum; ++i)
            {
                realIndex = i * 6;
                _triangles[realIndex] = 0;
                _triangles[realIndex + 1] = 0;
                _triangles[realIndex + 2] = 0;
                _triangles[realIndex + 3] = 0;
                _triangles[realIndex + 4] = 0;
                _triangles[realIndex + 5] = 0;
            }
            mLastNum = max;
        }
        // Here uv2 is uploaded whether or not mSpeedUp is set.
        _mesh.MarkDynamic();
        _mesh.Clear();
        _mesh.vertices = _vertices;
        _mesh.uv = _uvs;
        _mesh.uv2 = _uv2;
        _mesh.triangles = _triangles;
        _meshFilter.mesh = _mesh;
    }
    /// <summary>
    /// Vertices-only one-to-one build, used while the count and R are unchanged. Its geometry
    /// matches BuildOneToOne, and it leaves _uvs and _triangles as that build set them.
    /// </summary>
    public void BuildOneToOneVertices(List<Vector2> nodeList, float R)
    {
        nodeCount = nodeList.Count;
        float length = _ActorAsset.SnakeBodyLength * R / GameConfig.SnakeInitR;
        float halfLength = length / 2;
        posIndex = 0;
        float v1 = 1.0f / (_ActorAsset.SnakeRepeatCount - 1);
        while (nodeCount * 4 > _vertices.Length)
        {
            expendPathSize();
        }
        float Snake_R = 1.852f * R;
        Vector3 centerVector = Vector3.zero;
        for (int i = 0; i < nodeCount; ++i)
        {
            posInfo = nodeList[i];
            srcPos.x = posInfo.x;
            srcPos.z = posInfo.y;
            if (i == 0)
            {
                dirx = snake.mCurDirX;
                diry = snake.mCurDirY;
            }
            else
            {
                posInfo2 = nodeList[i - 1];
                dirx = posInfo2.x - posInfo.x;
                diry = posInfo2.y - posInfo.y;
            }

            Normalize(dirx, diry);
            newDir.x = -diry * Snake_R;
            newDir.z = dirx * Snake_R;
            newDir.y = 0;
            centerVector.x = srcPos.x + halfLength * dirx;
            centerVector.z = srcPos.z + halfLength * diry;

            point.x = centerVector.x + newDir.x;
            point.y = 0;
            point.z = centerVector.z + newDir.z;
            _vertices[posIndex] = point;
            point.x = centerVector.x - newDir.x;
            point.y = 0;
            point.z = centerVector.z - newDir.z;
            _vertices[posIndex + 1] = point;

            centerVector.x = srcPos.x - halfLength * dirx;
            centerVector.z = srcPos.z - halfLength * diry;

            point.x = centerVector.x + newDir.x;
            point.y = 0;
            point.z = centerVector.z + newDir.z;
            _vertices[posIndex + 2] = point;
            point.x = centerVector.x - newDir.x;
            point.y = 0;
            point.z = centerVector.z - newDir.z;
            _vertices[posIndex + 3] = point;
            // No _uvs writes here; the first node's uv2 is zeroed only while speeding up.
            if (i == 0)
            {
                if (mSpeedUp)
                {
                    _uv2[posIndex + 0] = _uv2[posIndex + 1] = _uv2[posIndex + 2] = _uv2[posIndex + 3] = CommonUtil.V2Zero;
                }
            }
            else if (i == 1 && _ActorAsset.HandTwoPart)
            {
                // Same HandTwoPart stretch as BuildOneToOne; its uv2 here is written whether or
                // not mSpeedUp is set.
                centerVector = _vertices[posIndex];
                centerVector.x += halfLength * dirx;
                centerVector.z += halfLength * diry;
                _vertices[posIndex] = centerVector;
                centerVector = _vertices[posIndex + 1];
                centerVector.x += halfLength * dirx;
                centerVector.z += halfLength * diry;
                _vertices[posIndex + 1] = centerVector;
                centerVector = _vertices[posIndex + 2];
                centerVector.x -= halfLength * dirx;
                centerVector.z -= halfLength * diry;
                _vertices[posIndex + 2] = centerVector;
                centerVector = _vertices[posIndex + 3];
                centerVector.x -= halfLength * dirx;
                centerVector.z -= halfLength * diry;
                _vertices[posIndex + 3] = centerVector;
                _uv2[posIndex + 0].y = 0;
                _uv2[posIndex + 1].y = 1;
                _uv2[posIndex + 1].x = _uv2[posIndex + 0].x = i * v1;
                _uv2[posIndex + 2].y = 0;
                _uv2[posIndex + 3].y = 1;
                _uv2[posIndex + 3].x = _uv2[posIndex + 2].x = (i + 1) * v1;
            }
            else
            {
                if (mSpeedUp)
                {
                    _uv2[posIndex + 0].y = 0;
                    _uv2[posIndex + 1].y = 1;
                    _uv2[posIndex + 1].x = _uv2[posIndex + 0].x = i * v1;
                    _uv2[posIndex + 2].y = 0;
                    _uv2[posIndex + 3].y = 1;
                    _uv2[posIndex + 3].x = _uv2[posIndex + 2].x = (i + 1) * v1;
                }
            }
            posIndex += 4;
        }

        _mesh.MarkDynamic();
        _mesh.Clear();
        _mesh.vertices = _vertices;
        _mesh.uv = _uvs;
        _mesh.uv2 = _uv2;
        _mesh.triangles = _triangles;
        _meshFilter.mesh = _mesh;
    }

    /// <summary>
    /// Grows all four shared buffers through CommonUtil.SetCapacity with argument 2. Callers invoke
    /// it when the next writes may pass the end of _vertices.
    /// </summary>
    public void expendPathSize()
    {
        CommonUtil.SetCapacity(ref _vertices, 2);
        CommonUtil.SetCapacity(ref _uv2, 2);
        CommonUtil.SetCapacity(ref _uvs, 2);
        CommonUtil.SetCapacity(ref _triangles, 2);
    }
}
#endregion
