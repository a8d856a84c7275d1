/*
 * Keeps the client-side copies of map food and pickup items. Food is placed in a square grid of
 * 192-unit cells (mFoodList, sized by InitGrid), while pickup items are keyed by element id in
 * mFoodMap. Server messages reach the private handlers through event listeners that
 * InitEventListener adds and Clear removes. Eaten or dropped objects go onto mMoveList and
 * animated ones onto mRotateList, and the UpdateMove coroutine ticks both lists every frame until
 * Clear stops it. CheckEatFood is called per snake; it removes food within eating range and, for
 * the local snake, refreshes which nearby cells keep animating.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using System.Collections.Generic;

public class SceneFoodManager : FrameBase.Singleton<SceneFoodManager>, ISceneManger
{
    /// <summary>
    /// Pickup items by element id. CreateTools fills it, DestoryTools empties it, and
    /// UpdateToolsState reads it.
    /// </summary>
    private System.Collections.Generic.Dictionary<string, FrameBase.SceneFood> mFoodMap;
	/// <summary>
	/// Element ids that were eaten before they were created. When such an id arrives, CreateTools
	/// skips it and removes it from this list.
	/// </summary>
	private List<string> mDestoryList;
    private Transform mRoot;
	private string mDiePoolID = null;
    private MapResourceDataManager mMapResourceDataManager;
	private string mFoodPoolID = TextData.FoodPoolID;

    /// <summary>
    /// One list per grid cell, at index (int)(x/192) + (int)(z/192) * mGrid. It stays null until
    /// InitGrid runs, so no food can be created or eaten before that call.
    /// </summary>
    private List<FrameBase.SceneFood>[] mFoodList = null;
	private int mGrid;

    private bool mUpdateFood;

    private bool mFirstCreateFoods = true;
    private bool mFirstCreateTools = true;

    /// <summary>
    /// The cell the local snake was last in; CheckFoodUpdate does nothing while this is unchanged.
    /// Because it starts at 0, a first call with cell 0 is skipped.
    /// </summary>
    private int mLastIndex = 0;
	/// <summary>
	/// Scratch arrays reused on every call: four cells are checked for eating and nine for
	/// animation.
	/// </summary>
	private int[] mCheckEatArr = new int[4];
    private int[] mCheckRotateArr = new int[9];
    /// <summary>
    /// Items flying to a target. UpdateMove drops each one once its mMoveEnd is set.
    /// </summary>
    public System.Collections.Generic.List<FrameBase.SceneFood> mMoveList = new System.Collections.Generic.List<FrameBase.SceneFood>();
    private List<FrameBase.SceneFood> mRotateList = new List<FrameBase.SceneFood>();

    public SceneFoodManager()
	{
		mFoodMap = new System.Collections.Generic.Dictionary<string, FrameBase.SceneFood>();
		mDestoryList = new List<string>();
		mMapResourceDataManager = FrameBase.Singleton<MapResourceDataManager>.Instance;
	}

    public void SetRoot(Transform root)
	{ 
		mRoot = root;
    }

    /// <summary>
    /// Runs on GameManager as a coroutine, making one pass per frame until Clear sets mUpdateFood
    /// to false. Finished items are removed in place, so i and num step back; otherwise the element
    /// that slides into slot i would be skipped.
    /// </summary>
    private IEnumerator UpdateMove()
    {
        while (mUpdateFood)
        {
            int num = mMoveList.Count;
            for (int i = 0; i < num; i++)
            {
                mMoveList[i].Update();
                if (mMoveList[i].mMoveEnd)
                {
                    mMoveList.RemoveAt(i);
                    i--;
                    num--;
                }
            }
            num = mRotateList.Count;
            for (int i = 0; i < num; i++)
            {
                mRotateList[i].Update();
                // An item is kept only while it is still rotating or still scaling.
                if (!mRotateList[i].mIsRotate && !mRotateList[i].mToScale)
                {
                    mRotateList.RemoveAt(i);
                    i--;
                    num--;
                }
            }
            yield return null;
        }
    }

	/// <summary>
	/// Allocates grid*grid empty cell lists; for example, grid 10 gives cells 0 to 99. Any food
	/// already placed in cells is discarded.
	/// </summary>
	public void InitGrid(int grid)
	{
		mGrid = grid;
		int length = grid*grid;
		mFoodList = new List<FrameBase.SceneFood>[length];
		for (int i = 0; i < length; i++) 
		{
			mFoodList[i] = new List<FrameBase.SceneFood>();
		}
	}

	/// <summary>
	/// Also resets the first-creation flags, so the next food and tool batches trigger preloading
	/// again. Each call starts another UpdateMove coroutine.
	/// </summary>
	public void InitEventListener()
	{
		FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_CreateFood, CreateFoods);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_CreateTools, CreateTools);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_DestoryTools, DestoryTools);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_GetTools, GetTools);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener(GameEventDefine.Action_DropTools, MapDrop);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.AddEventListener (GameEventDefine.Action_UpdateToolsState, UpdateToolsState);
        mFirstCreateFoods = true;
        mFirstCreateTools = true;
        mUpdateFood = true;
        mDiePoolID = FrameBase.Singleton<FrameBase.PlayerInfoManager>.Instance.DieFoodID;
        FrameBase.SingletonExtendMono<FrameBase.GameManager>.Instance.StartCoroutine(UpdateMove());
    }

	/// <summary>
	/// Removes the listeners and forgets all tracked items without returning them to the pool.
	/// Setting mUpdateFood to false lets UpdateMove exit on its next pass.
	/// </summary>
	public void Clear()
	{
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_CreateFood, CreateFoods);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_DestoryTools, DestoryTools);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_CreateTools, CreateTools);
		FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener (GameEventDefine.Action_GetTools, GetTools);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_DropTools, MapDrop);
        FrameBase.Singleton<FrameBase.EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_UpdateToolsState, UpdateToolsState);
		mFoodMap.Clear ();
		mDestoryList.Clear ();
        mFirstCreateFoods = false;
        mFirstCreateTools = false;
        mUpdateFood = false;
        mRotateList.Clear();
        mMoveList.Clear();
	}

	/// <summary>
	/// Handles a gun pickup. If the message carries a dropped gun, that item is popped from the
	/// pool, placed at the picking snake and sent flying to the drop position. In both cases the
	/// snake's gun is set afterwards.
	/// </summary>
	private void GetTools(object obj)
	{
		Protocol.GcGunGet tm = obj as Protocol.GcGunGet;

        if (tm.dropGun != null)
        {
            FrameBase.SceneFood Item = FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.Pop(tm.dropGun.metaId, true);
            if (Item.mTran.parent == null)
            {
                Item.mTran.parent = mRoot;
            }
            // Server 2D coordinates map to world x and z; y is left as CommonUtil.V3Zero gives it.
            Vector3 temp = CommonUtil.V3Zero;

            temp.x = tm.dropGun.element.x;
            temp.z = tm.dropGun.element.y;

            Item.mTran.gameObject.layer = 15;
            Item.mTran.position = FrameBase.Singleton<SceneSnakeManager>.Instance.GetSnakePos(tm.elementId);

            // Pooled items keep their size, so the map resource lookup runs only for an item whose
            // size is still 0.
            if (Item.mSize == 0)
                Item.mSize = mMapResourceDataManager.GetScaleById(tm.dropGun.metaId);
            Item.mMetaID = tm.dropGun.metaId;
            float tempSize = FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.mJsonMapResource.GetScaleById(Item.mMetaID);
            Item.Init(temp, FrameBase.ItemMoveType.MoveToPostion, tempSize, 0.2f);
            mMoveList.Add(Item);

            FrameBase.Singleton<SceneSnakeManager>.Instance.SetSnakeGun(tm.gunMetaId, tm.elementId);
        }
        else
        {
            FrameBase.Singleton<SceneSnakeManager>.Instance.SetSnakeGun(tm.gunMetaId, tm.elementId);
        }
	}

    /// <summary>
    /// Spawns every item of each drop at the drop's source point and queues it to move to its own
    /// element position.
    /// </summary>
    private void MapDrop(object obj)
    {
        Protocol.GcMapDrop tm = obj as Protocol.GcMapDrop;
        List<Protocol.PsMapDrop> dropList = tm.psMapDrop;
        int dropCount = dropList.Count;
        Protocol.PsMapDrop drop = null;
        for (int i = 0; i < dropCount; i++)
        {
            drop = dropList[i];
            List<Protocol.PsMapItem> itemList = drop.items;
            int itemCount = itemList.Count;
            Vector3 source = CommonUtil.V3Zero;
            Vector3 target = CommonUtil.V3Zero;
            source.x = drop.sourceX;
            source.z = drop.sourceY;

            FrameBase.SceneFood Item = null;
            Protocol.PsMapItem item = null;

            for (int j = 0; j < itemCount; j++)
            {
                item = itemList[j];
                Item = FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.Pop(item.metaId, true);
                if (Item.mTran.parent == null)
                {
                    Item.mTran.parent = mRoot;
                }
                target.x = item.element.x;
                target.z = item.element.y;

                Item.mTran.gameObject.layer = 15;
                Item.mTran.position = source;
                if (Item.mSize == 0)
                    Item.mSize = mMapResourceDataManager.GetScaleById(item.metaId);
                Item.mMetaID = item.metaId;
                float tempSize = FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.mJsonMapResource.GetScaleById(Item.mMetaID);
                Item.Init(target, FrameBase.ItemMoveType.MoveToPostion, tempSize, 0.2f);
                mMoveList.Add(Item);
            }
        }
    }

	/// <summary>
	/// Processes eat results for snakes, robots and untyped elements; all other element types are
	/// ignored. Each eaten id found in mFoodMap is removed from the map and either flown to the
	/// eater or returned straight to the pool. An id not yet in the map goes to mDestoryList, so
	/// the matching later CreateTools entry is dropped.
	/// </summary>
	private void DestoryTools(object obj)
	{
		Protocol.GcMapEatResource tm = obj as Protocol.GcMapEatResource;
		List<Protocol.PsMapEatResource> eatList = tm.psMapEatResource;
		int num = eatList.Count;
		Protocol.PsMapEatResource eat = null;
		for (int i = 0; i < num; i++) 
		{
			eat = eatList [i];
            if (eat.elementType == Protocol.PsElementType.NULL || eat.elementType == Protocol.PsElementType.SNAKE || eat.elementType == Protocol.PsElementType.ROBOT)
            {
                SnakeBase snake = FrameBase.Singleton<SceneSnakeManager>.Instance.GetSnakeBase(eat.elementId);
                List<string> items = eat.itemIds;
			    int itemNum = items.Count;
			
			    string itemID = null;
			    // With no known eater there is nothing to fly to, so the items go straight back to
			    // the pool.
			    if (snake == null) 
			    {
				    itemNum = items.Count;
				    for (int j = 0; j < itemNum; j++) 
				    {
					    itemID = items [j];
					    if (mFoodMap.ContainsKey (itemID)) 
					    {
                            FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.Put(mFoodMap[itemID]);
						    mFoodMap.Remove (itemID);
					    } 
					    else 
					    {
						    mDestoryList.Add (itemID);
					    }
				    }
			    }
			    else 
			    {
                    // The flight animation is played only when the eater is on screen; off-screen
                    // pickups skip it.
                    if (FrameBase.Singleton<CamerManager>.Instance.IsPointInCamera(snake.mPos))
                    {
                        for (int j = 0; j < itemNum; j++)
                        {
                            itemID = items[j];
                            if (mFoodMap.ContainsKey(itemID))
                            {
                                mFoodMap[itemID].Init(snake, false);
                                mMoveList.Add(mFoodMap[itemID]);
                                mFoodMap.Remove(itemID);
                            }
                            else
                            {
                                mDestoryList.Add(itemID);
                            }
                        }
                    }
                    else
                    {
                        for (int j = 0; j < itemNum; j++)
                        {
                            itemID = items[j];
                            if (mFoodMap.ContainsKey(itemID))
                            {
                                FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.Put(mFoodMap[itemID]);
                                mFoodMap.Remove(itemID);
                            }
                            else
                            {
                                mDestoryList.Add(itemID);
                            }
                        }
                    }

                    // The sound plays once per eat entry of the local snake, even when none of its
                    // ids were found.
                    if (snake.IsSelf)
                    {
                        FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.ToolsAudio, "EatTools");
                    }
			    }
			}
		}
	}

    /// <summary>
    /// Rebuilds mRotateList from the 3x3 block of cells around index, keeping only items that are
    /// still rotating or scaling. Items outside that block are no longer ticked by UpdateMove. With
    /// mGrid 10 and index 55 it scans cells 44-46, 54-56 and 64-66; indexes outside
    /// 0..mGrid*mGrid-1 are skipped.
    /// </summary>
    public void CheckFoodUpdate(Vector3 SnakePos, int index)
    {
        if (mLastIndex == index)
        {
            return;
        }
        mLastIndex = index;

        mRotateList.Clear();
        mCheckRotateArr[0] = index;
        mCheckRotateArr[1] = index + 1;
        mCheckRotateArr[2] = index - 1;
        mCheckRotateArr[3] = index + mGrid;
        mCheckRotateArr[4] = index - mGrid;
        mCheckRotateArr[5] = index + mGrid + 1;
        mCheckRotateArr[6] = index - mGrid + 1;
        mCheckRotateArr[7] = index + mGrid - 1;
        mCheckRotateArr[8] = index - mGrid - 1;
        for (int i = 0; i < 9; i++)
        {
            if (mCheckRotateArr[i] >= 0 && mCheckRotateArr[i] < mGrid * mGrid)
            {
                List<FrameBase.SceneFood> foods = mFoodList[mCheckRotateArr[i]];
                int num = foods.Count;
                Vector3 tempPos = CommonUtil.V3Zero;
                FrameBase.SceneFood tempItem = null;
                for (int j = 0; j < num; j++)
                {
                    tempItem = foods[j];
                    tempPos = tempItem.mTran.position;
                    if (tempItem.mIsRotate || tempItem.mToScale)
                    {
                        mRotateList.Add(tempItem);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks the snake's own cell plus the three neighbours on the side of the cell centre the
    /// snake is on. A range of at most 96 units (half a cell) around the snake cannot reach any
    /// other cell. A negative index returns at once.
    /// </summary>
    public void CheckEatFood(SnakeBase sb)
    {
        Vector3 temppos = sb.mPos;
        int index = (int)(temppos.x / 192f) + (int)(temppos.z / 192f) * mGrid;
        if (index < 0)
            return;

        mCheckEatArr[0] = index;
        // Example with mGrid 10 and the snake at x 500, z 300: index = 2 + 1*10 = 12 and the
        // centre is (480, 288). Both coordinates are past the centre, so cells 12, 13, 22 and 23
        // are checked.
        int centerX = (index % mGrid) * 192 + 96;
        int centerZ = (index / mGrid) * 192 + 96;
        if (temppos.x >= centerX)
        {
            mCheckEatArr[1] = index + 1;
            if (temppos.z > centerZ)
            {
                mCheckEatArr[2] = index + mGrid;
                mCheckEatArr[3] = index + mGrid + 1;
            }
            else
            {
                mCheckEatArr[2] = index - mGrid;
                mCheckEatArr[3] = index - mGrid + 1;
            }
        }
        else
        {
            mCheckEatArr[1] = index - 1;
            if (temppos.z > centerZ)
            {
                mCheckEatArr[2] = index + mGrid;
                mCheckEatArr[3] = index + mGrid - 1;
            }
            else
            {
                mCheckEatArr[2] = index - mGrid;
                mCheckEatArr[3] = index - mGrid - 1;
            }
        }
        for (int i = 0; i < 4; i++)
        {
            index = mCheckEatArr[i];
            if (index >= 0 && index < mGrid * mGrid)
            {
                List<FrameBase.SceneFood> foods = mFoodList[index];
                int num = foods.Count;
                Vector3 tempPos = CommonUtil.V3Zero;
                FrameBase.SceneFood tempItem = null;
                for (int j = 0; j < num; j++)
                {
                    tempItem = foods[j];
                    tempPos = tempItem.mTran.position;
                    // A cheap per-axis test rejects most items before the exact distance check.
                    if (Mathf.Abs(temppos.x - tempPos.x) <= sb.mEatRange && Mathf.Abs(temppos.y - tempPos.y) <= sb.mEatRange)
                    {
                        if (Vector3.Distance(temppos, tempPos) <= sb.mEatRange)
                        {
                            // If the snake's data has updateMesh set, the food gets the flying
                            // animation; otherwise it goes back to the pool at once.
                            if (sb.GetSnakeData().updateMesh)
                            {
                                tempItem.Init(sb, false);
                                mMoveList.Add(tempItem);
                            }
                            else
                            {
                                tempItem.PutPool();
                            }
                            // The item is removed from the list being iterated, so j and num step
                            // back.
                            foods.RemoveAt(j);
                            j--;
                            num--;
                            if (sb.IsSelf)
                            {
                                FrameBase.Singleton<AudioManager>.Instance.PlayAudio(AudioType.FoodAudio, "EatFood");
                            }
                        }
                    }
                }
            }

        }

        // Only the local snake drives the refresh of animated cells, using its own cell.
        if (sb.IsSelf)
        {
            CheckFoodUpdate(temppos, mCheckEatArr[0]);
        }
    }

    /// <summary>
    /// Places a batch of map food into grid cells. Three kinds are told apart: items whose subtype
    /// is 103, popped by meta id; positive-radius food from the die pool, scaled by radius; and
    /// ordinary food from the food pool, sized by meta id. The last two kinds then get their scale
    /// and an optional rotation depending on whether the spot is on camera.
    /// </summary>
    private void CreateFoods(object obj)
	{
        List<Protocol.PsMapFood> tm = obj as List<Protocol.PsMapFood>;
        FrameBase.SceneFood Item = null;
        int num = tm.Count;
        Protocol.PsMapFood food = null;
        Transform trans = null;
        Vector3 tempPos = CommonUtil.V3Zero;
        Vector3 target = CommonUtil.V3Zero;
        for (int i = 0; i < num; i++)
        {
            food = tm[i];
            if (mMapResourceDataManager.GetSubType(food.metaId) == 103f)
            {
                Item = FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.Pop(food.metaId, true);
                Item.mSize = mMapResourceDataManager.GetScaleById(food.metaId);
                tempPos.x = food.x;
                tempPos.z = food.y;
                tempPos.y = 0.5f;
                Item.mTran.position = tempPos;
                Item.SetToScale(Item.mSize);
                // Example: food at (400, 250) with mGrid 10 lands in cell 2 + 1*10 = 12.
                int index = (int)(food.x / 192f) + (int)(food.y / 192f) * mGrid;
                mFoodList[index].Add(Item);
                mRotateList.Add(Item);
            }
            else
            {
                if (food.radius > 0)
                {
                    // Size grows as radius times FoodScaleConstant but is capped at FoodScaleMax.
                    float scale = food.radius * GameConfig.FoodScaleConstant;
                    Item = FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.Pop(mDiePoolID, true);
                    tempPos.x = food.x;
                    tempPos.z = food.y;
                    tempPos.y = 0.5f;
                    trans = Item.mTran;
                    if (trans.parent == null)
                    {
                        trans.parent = mRoot;
                    }
                    if (scale > GameConfig.FoodScaleMax)
                    {
                        scale = GameConfig.FoodScaleMax;
                    }
                    Item.mSize = scale;
                    Item.SetToScale(Item.mSize);
                    Item.mTran.position = tempPos;
                    if (Item.mSize > 2.2f && i % 4 == 0)
                    {
                        if (i % 2 == 0)
                            Item.SetRotate(1, tempPos);
                        else
                            Item.SetRotate(-1, tempPos);
                    }
                    int index = (int)(food.x / 192f) + (int)(food.y / 192f) * mGrid;
                    mFoodList[index].Add(Item);
                    mRotateList.Add(Item);
                }
                else
                {
                    Item = FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.Pop(mFoodPoolID, true);
                    trans = Item.mTran;
                    // An unparented item is a fresh instance, so it is parented and sized here; a
                    // reused item keeps its earlier size.
                    if (trans.parent == null)
                    {
                        float tempSize = mMapResourceDataManager.GetScaleById(food.metaId);
                        trans.parent = mRoot;
                        trans.localScale = tempSize * CommonUtil.V3One;
                        Item.mSize = tempSize;
                    }
                    int index = (int)(food.x / 192f) + (int)(food.y / 192f) * mGrid;
                    // An index past the last cell is logged, and the item is left out of every
                    // cell, so CheckEatFood never finds it.
                    if (index >= mGrid*mGrid)
                    {
                        Debug.LogError(index);
                    }
                    else
                    {
                        mFoodList[index].Add(Item);
                    }
                }
                tempPos.x = food.x;
                tempPos.z = food.y;
                tempPos.y = 0.5f;
                // On screen, SetToScale applies the size, and items above 1.5 rotate in a
                // direction that alternates with their batch position. Off screen, the scale is
                // set directly, and only items above 2.2 rotate.
                if (FrameBase.Singleton<CamerManager>.Instance.IsPointInCamera(tempPos))
                {
                    if (Item.mSize == 0)
                    {
                        Item.mSize = mMapResourceDataManager.GetScaleById(food.metaId);
                    }
                    Item.SetToScale(Item.mSize);
                    if (Item.mSize > 1.5f)
                    {
                        if (i % 2 == 0)
                            Item.SetRotate(1, tempPos);
                        else
                            Item.SetRotate(-1, tempPos);
                    }
                    // Radius food was already added to mRotateList in its branch above.
                    if (food.radius <= 0)
                    {
                        mRotateList.Add(Item);
                    }
                }
                else
                {
                    if (Item.mSize == 0)
                    {
                        Item.mSize = mMapResourceDataManager.GetScaleById(food.metaId);
                    }
                    trans.localScale = Item.mSize * CommonUtil.V3One;
                    if (food.radius > 0)
                    {
                        if (Item.mSize > 2.2f && i % 4 == 0)
                        {
                            if (i % 2 == 0)
                                Item.SetRotate(1, tempPos);
                            else
                                Item.SetRotate(-1, tempPos);
                        }
                    }
                    else
                    {
                        if (Item.mSize > 2.2f)
                        {
                            if (i % 2 == 0)
                                Item.SetRotate(1, tempPos);
                            else
                                Item.SetRotate(-1, tempPos);
                        }
                    }
                }
                Item.mTran.position = tempPos;
            }
        }
        // Runs only for the first batch after InitEventListener and asks for more food and
        // drop-food objects to be preloaded.
        if (mFirstCreateFoods)
        {
            FrameBase.Singleton<ScenePreLoadingManager>.Instance.PreLoadMoreSceneObjectByType(FrameBase.SceneObjectType.SceneFood);
            FrameBase.Singleton<ScenePreLoadingManager>.Instance.PreLoadMoreSceneObjectByType(FrameBase.SceneObjectType.DropFood);
            mFirstCreateFoods = false;
        }
	}

	/// <summary>
	/// Creates pickup items keyed by element id. An id already eaten (listed in mDestoryList) is
	/// removed from that list and skipped. An id already in the map is ignored, so a repeated
	/// message creates no duplicates.
	/// </summary>
	private void CreateTools(object obj)
	{
		List<Protocol.PsMapItem> tm = obj as List<Protocol.PsMapItem>;
		int num = tm.Count;
		Protocol.PsMapItem tool = null;
		Transform trans = null;
		Vector3 tempPos = CommonUtil.V3Zero;

		string tempItemID = null;
		for (int i = 0; i < num; i++) 
		{
			tool = tm [i];
			tempItemID = tool.element.elementId;
			if (mDestoryList.Contains (tempItemID)) 
			{
				mDestoryList.Remove (tempItemID);
				continue;
			}
			if (mFoodMap.ContainsKey (tool.element.elementId))
			{
				continue;
			}
            FrameBase.SceneFood Item = FrameBase.SingletonExtendMono<FrameBase.PoolManager>.Instance.Pop(tool.metaId, true);
			trans = Item.mTran;
			tempPos.x = tool.element.x;
			tempPos.z = tool.element.y;
			tempPos.y = 0f;
            trans.position = tempPos;
			Item.mTran.gameObject.layer = 15;
			if (trans.parent == null)
			{
				trans.parent = mRoot;
				// For a fresh instance, the size comes from the meta id. tempPos is reused as the
				// uniform scale vector, which is safe because the position was already applied.
				Item.mSize = tempPos.x = tempPos.y = tempPos.z = mMapResourceDataManager.GetScaleById(tool.metaId);
				trans.localScale = tempPos;
			}
			else 
			{
				if (FrameBase.Singleton<CamerManager>.Instance.IsPointInCamera(tempPos))
				{
                    if (Item.mSize == 0)
                    {
                        Item.mSize = mMapResourceDataManager.GetScaleById(tool.metaId);
                    }
                    // On screen, DOTween grows the item to its size over one second; off screen,
                    // the item is set to its size at once.
                    trans.DOScale(Item.mSize, 1);
					
				}
				else 
				{
                    tempPos.x = tempPos.y = tempPos.z = Item.mSize;
					trans.localScale = tempPos;
				}
            }
            Item.mElementID = tool.element.elementId;
            mFoodMap.Add(tool.element.elementId, Item);
        }

        // Preloads more drop items only for the first tool batch after InitEventListener.
        if (mFirstCreateTools)
        {
            FrameBase.Singleton<ScenePreLoadingManager>.Instance.PreLoadMoreSceneObjectByType(FrameBase.SceneObjectType.DropItem);
            mFirstCreateTools = false;
        }
	}

    /// <summary>
    /// Applies freeze state changes to a known item; ids not in mFoodMap are ignored. Removals are
    /// handled before additions, so a message that both removes and adds freeze leaves the item
    /// frozen with a new effect.
    /// </summary>
    private void UpdateToolsState(object obj)
    {
        Protocol.GcMapElementStateUpdate tm = obj as Protocol.GcMapElementStateUpdate;
        if(mFoodMap.ContainsKey(tm.elementId))
        {
            List<Protocol.PsStateType> states = tm.removes;
            Protocol.PsStateType type = Protocol.PsStateType.STATE_OFFLINE;
            FrameBase.SceneFood item = mFoodMap[tm.elementId];
            for (int i = 0; i < states.Count; i++)
            {
                type = tm.removes[i];
				if (type == Protocol.PsStateType.STATE_ITEM_FREEZE)
				{
                    item.mFreezing = false;
                    item.mShowFreezing = false;
                    if (item.mEffect != null)
                    {
                        FrameBase.Singleton<SceneEffectManager>.Instance.Put(item.mEffect);
                    }
                    item.mEffect = null;
				}
			}

            states = tm.adds;
            for (int i = 0; i < states.Count; i++)
            {
                type = tm.adds[i];
				if (type == Protocol.PsStateType.STATE_ITEM_FREEZE)
                {
                    item.mFreezing = true;
                    item.mEffect = FrameBase.Singleton<SceneEffectManager>.Instance.Pop("12015", false);
                    item.mShowFreezing = true;
                    if (item.mEffect == null)
                    {
                        // When no pooled effect is free, it is loaded asynchronously, and LoadOver
                        // receives the item and the effect name.
                        FrameBase.SingletonExtendMono<FrameBase.ResourceManager>.Instance.LoadEffect("12015" ,FrameBase.LoadType.Type_FightEffect, LoadOver, TextData.Asset_Prefab, new object[] { item, "12015" });
                    }
                    else
                    {
                        item.mEffect.transform.position = item.mTran.position;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Finishes an async freeze-effect load. If the freeze was lifted while loading (mShowFreezing
    /// is false), the new effect goes straight back to the pool. Otherwise it is attached at the
    /// item's position and played.
    /// </summary>
    private void LoadOver(GameObject obj, object[] args)
    {
        EffectControl ctr = obj.AddComponent<EffectControl>();
        FrameBase.SceneFood item = args[0] as FrameBase.SceneFood;
        if (!item.mShowFreezing)
        {
            FrameBase.Singleton<SceneEffectManager>.Instance.Put(ctr);
        }
        else 
        {
            item.mEffect = ctr;
            item.mEffect.Name = args[1] as string;
            item.mEffect.transform.position = item.mTran.transform.position;
            item.mEffect.OnPlay(null);
        }
    }
}
