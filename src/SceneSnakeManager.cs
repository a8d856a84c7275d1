/*
 * Keeps every snake in the scene by element id and drives them from game events. This includes the
 * local player's snake, other players' snakes and monsters. InitEventListener subscribes handlers
 * that create snakes and that apply server moves, growth, speed, buffs, attributes, deaths and
 * revivals to them. A snake is created either synchronously or through an asynchronous prefab load
 * that finishes in SnakeLoadCallBack. Updates for an id that is not in the map yet are parked in
 * the mLoading dictionaries and replayed when that snake is created. The synchronous creators skip
 * other players' snakes until the self snake exists, and FIGHT and MATCH rooms pick each prefab by
 * comparing against the self snake's camp.
 */
using FrameBase;
using Protocol;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneSnakeManager : Singleton<SceneSnakeManager>, ISceneManger
{
	/// <summary>
	/// Live snakes by element id. Every Add here is paired with an Add to mSnakeBaseID and every
	/// Remove with a Remove there, so the two collections stay in step.
	/// </summary>
	public Dictionary<string, SnakeBase> mSnakeBaseMap;

	/// <summary>
	/// Element ids in insertion order. The loops walk this list and index mSnakeBaseMap with each
	/// entry, so it must never hold an id that has no map entry.
	/// </summary>
	private List<string> mSnakeBaseID;

	/// <summary>
	/// Cached local-player snake. It is set directly by CreateSnakes or lazily by GetSelfSnakeData
	/// and GetSelfSnakeBase, and only Clear resets it to null.
	/// </summary>
	private SnakeSelf mSnakeSelf;

	private Transform mRoot;

	/// <summary>
	/// Last monster hidden by DestoryMonster, kept so CreateMonsters can reuse its GameObject
	/// instead of instantiating a new one; CreateMonsters sets it back to null after reuse.
	/// </summary>
	private SnakeMonster mMonster;

	/// <summary>
	/// Counts monster deaths handled in SnakeDie. Clear reports it as an analytics event but does
	/// not reset it, so the count carries over from one scene to the next.
	/// </summary>
	private int mMonstorDieCount;

	/// <summary>
	/// When true, snakes created afterwards start in Move rather than Idle; SetNewSnakeStateToMove
	/// sets it and Clear resets it.
	/// </summary>
	private bool mNewSnakeToMove;

	/// <summary>
	/// Last comma-joined id list built by GetTeamPlayerElementID.
	/// </summary>
	private string mTeamIDs;

	private MiniMapProxy mMiniMapProxy;

	private RadarProxy mRadarProxy;

	private CamerManager _CameraManager;

	/// <summary>
	/// Kills made by the local player in this scene, pushed to the HUD and to listeners on each
	/// kill.
	/// </summary>
	private int mSelfKillCount;

	/// <summary>
	/// Snake that last killed the local player, or null when the attacker was not registered. The
	/// camera follows it while self is dead, and its killer icon is cleared when it dies.
	/// </summary>
	private SnakeBase mKillSelfSnake;

	/// <summary>
	/// Buff changes for ids not created yet, kept in arrival order per id and replayed by the
	/// create methods before the entry is removed.
	/// </summary>
	private Dictionary<string, List<GcBuffChange>> mLoadingBuff = new Dictionary<string, List<GcBuffChange>>();

	/// <summary>
	/// Attribute updates for non-monster ids not created yet, appended per id; monster updates for
	/// unknown ids are dropped instead of queued.
	/// </summary>
	private Dictionary<string, List<PsAttributeInfo>> mLoadingAttribute = new Dictionary<string, List<PsAttributeInfo>>();

	/// <summary>
	/// Death details for the local player, filled in SnakeDie and sent with the transmit-dead
	/// events in SelfDie.
	/// </summary>
	private DieInfo info;

	/// <summary>
	/// Pending life state for ids not created yet: false means a death arrived first, true means a
	/// revival followed that death. SnakeLoadCallBack kills a newly loaded snake whose entry is
	/// false, and every creator forces speed-up off when any entry exists for the id.
	/// </summary>
	private Dictionary<string, bool> mLoadingSnakeState = new Dictionary<string, bool>();

	/// <summary>
	/// Latest move per uncreated id. Each new move overwrites the previous one, and
	/// SnakeLoadCallBack uses it as the start position in place of the role's first path point.
	/// </summary>
	public Dictionary<string, PsElementMove> mLoadingSnakeMove = new Dictionary<string, PsElementMove>();

	/// <summary>
	/// Latest growth per uncreated id; only SnakeLoadCallBack reads and removes it.
	/// </summary>
	private Dictionary<string, PsMapElementGrowth> mLoadingSnakeGrowth = new Dictionary<string, PsMapElementGrowth>();

	/// <summary>
	/// Latest speed-up flag per uncreated id, consumed and removed by each creator.
	/// </summary>
	private Dictionary<string, bool> mLoadingSnakeSpeedState = new Dictionary<string, bool>();

	/// <summary>
	/// One WaitForSeconds instance is shared by every WatingTime run rather than allocated per
	/// load.
	/// </summary>
	private WaitForSeconds waitTime = new WaitForSeconds(0.05f);

	public SceneSnakeManager()
	{
		mSnakeBaseMap = new Dictionary<string, SnakeBase>();
		mSnakeBaseID = new List<string>();
	}

	public string GetTeamPlayerElementID()
	{
		// Joins the playerId of every registered snake whose camp matches the self snake's camp,
		// self included. For example, ids "p1" and "p2" in that camp build "p1,p2,", and the
		// Substring drops the final comma to give "p1,p2". Returns null while no self snake is
		// found.
		SnakeData selfSnakeData = GetSelfSnakeData();
		if (selfSnakeData == null)
		{
			return null;
		}
		// selfSnakeData is reused as the loop variable below; the camp is captured first so the
		// comparison stays against self.
		PsCampType camp = selfSnakeData.camp;
		int count = mSnakeBaseID.Count;
		string text = string.Empty;
		for (int i = 0; i < count; i++)
		{
			selfSnakeData = mSnakeBaseMap[mSnakeBaseID[i]].GetSnakeData();
			if (selfSnakeData.camp == camp)
			{
				text = text + selfSnakeData.playerId + ",";
			}
		}
		mTeamIDs = text.Substring(0, text.Length - 1);
		return mTeamIDs;
	}

	public void SetNewSnakeStateToMove()
	{
		mNewSnakeToMove = true;
	}

	public void SetRoot(Transform root)
	{
		mRoot = root;
	}

	public Transform GetRoot()
	{
		return mRoot;
	}

	/// <summary>
	/// Comparison for List.Sort that orders by hp from highest to lowest: hp values 5, 9 and 7 sort
	/// to 9, 7, 5. Equal hp returns 0, and List.Sort is not stable, so tied snakes keep no
	/// guaranteed order.
	/// </summary>
	public int Compare(SnakeBase a, SnakeBase b)
	{
		int hp = a.GetHp();
		int hp2 = b.GetHp();
		if (hp > hp2)
		{
			return -1;
		}
		if (hp < hp2)
		{
			return 1;
		}
		return 0;
	}

	/// <summary>
	/// Returns null for an unknown id instead of throwing.
	/// </summary>
	public SnakeBase GetSnakeBase(string elementID)
	{
		if (mSnakeBaseMap.ContainsKey(elementID))
		{
			return mSnakeBaseMap[elementID];
		}
		return null;
	}

	/// <summary>
	/// Refills the caller's list with the snakes to rank, then sorts it by hp, highest first. FIGHT
	/// rooms leave out snakes whose camp value is 0 and monster-camp snakes. ITEM rooms take every
	/// snake. Any other room type leaves the list empty.
	/// </summary>
	public void GetSnakeRankeByLength(ref List<SnakeBase> arr, PsRoomType roomType)
	{
		arr.Clear();
		int count = mSnakeBaseID.Count;
		SnakeBase snakeBase = null;
		PsCampType psCampType = PsCampType.CAMP_TYPE_UNKNOW;
		if (roomType == PsRoomType.FIGHT)
		{
			for (int i = 0; i < count; i++)
			{
				snakeBase = mSnakeBaseMap[mSnakeBaseID[i]];
				psCampType = snakeBase.GetSnakeData().camp;
				if (psCampType == 0 || psCampType == PsCampType.CAMP_MONSTER)
				{
					continue;
				}
				arr.Add(snakeBase);
			}
		}
		else if (roomType == PsRoomType.ITEM)
		{
			for (int j = 0; j < count; j++)
			{
				snakeBase = mSnakeBaseMap[mSnakeBaseID[j]];
				psCampType = snakeBase.GetSnakeData().camp;
				arr.Add(snakeBase);
			}
		}
		arr.Sort(Compare);
	}

	public void InitMapProxy(MiniMapProxy proxy)
	{
		mMiniMapProxy = proxy;
	}

	public void InitRadarProxy(RadarProxy proxy)
	{
		mRadarProxy = proxy;
	}

	/// <summary>
	/// Subscribes each handler to its event; Clear removes the subscriptions, so the two calls
	/// bracket a scene. The camera manager is cached at the same time.
	/// </summary>
	public void InitEventListener()
	{
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_StartMove, SnakeStateToMove);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CreateSnake3, CreateSnake2);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CreateSnake2, CreatePlayerSnakes);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CreateSnake, CreateSnakes);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_CreateSnakeMonster, CreateMonsters);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeSpeed, SnakeSpeed);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeDie, SnakeDie);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeGrowth, SnakeGrowth);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeMove, SnakeMove);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeRelive, SnakeRelive);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeElementAttribute, SnakeElementAttribute);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeBullet, SnakeBullet);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_GunTimeOut, ClearSnakeGun);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeBuff, SnakeBuff);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_SnakeToIdle, SnakeStateToIdle);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_DestoryMonster, DestoryMonster);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_FixedPlayPos, FixedSnakePos);
		Singleton<EventManager>.Instance.AddEventListener(GameEventDefine.Action_DestoryPlayer, DestorySnake);
		_CameraManager = Singleton<CamerManager>.Instance;
	}

	/// <summary>
	/// Unsubscribes the handlers and empties the snake map, the id list and every pending
	/// dictionary. It also resets the self, proxy, kill and team caches. It does not deactivate the
	/// snake GameObjects, and it leaves mMonster and mMonstorDieCount as they are.
	/// </summary>
	public void Clear()
	{
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CreateSnake3, CreateSnake2);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_DestoryMonster, DestoryMonster);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CreateSnake2, CreatePlayerSnakes);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CreateSnake, CreateSnakes);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CreateSnakeMonster, CreatePlayerSnakes);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeSpeed, SnakeSpeed);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeDie, SnakeDie);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeGrowth, SnakeGrowth);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeMove, SnakeMove);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeRelive, SnakeRelive);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeElementAttribute, SnakeElementAttribute);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeBullet, SnakeBullet);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_StartMove, SnakeStateToMove);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_GunTimeOut, ClearSnakeGun);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeBuff, SnakeBuff);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_SnakeToIdle, SnakeStateToIdle);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_FixedPlayPos, FixedSnakePos);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_DestoryPlayer, DestorySnake);
		Singleton<EventManager>.Instance.RemoveEventListener(GameEventDefine.Action_CreateSnakeMonster, CreateMonsters);
		mSnakeBaseMap.Clear();
		mSnakeBaseID.Clear();
		mLoadingSnakeState.Clear();
		mLoadingSnakeGrowth.Clear();
		mLoadingSnakeMove.Clear();
		mLoadingSnakeSpeedState.Clear();
		mLoadingBuff.Clear();
		mLoadingAttribute.Clear();
		mMiniMapProxy = null;
		mSnakeSelf = null;
		mRadarProxy = null;
		mSelfKillCount = 0;
		mNewSnakeToMove = false;
		mTeamIDs = null;
		mKillSelfSnake = null;
		// The shared CommonUtil dictionary is cleared before use so only the monster death count
		// is sent with this analytics event.
		CommonUtil.TalkingDataPointData.Clear();
		CommonUtil.TalkingDataPointData.Add("die", mMonstorDieCount);
		TalkingDataGA.OnEvent("MonstorDieCount", CommonUtil.TalkingDataPointData);
	}

	/// <summary>
	/// Applies a server position snapshot. The self snake receives points, while ids and paths are
	/// parallel lists in which ids[i] pairs with paths[i], and ids not in the map are skipped.
	/// Afterwards it replies with an empty CgServerMove message, passing false in ITEM rooms and
	/// true otherwise.
	/// </summary>
	private void FixedSnakePos(object obj)
	{
		GcServerMove gcServerMove = obj as GcServerMove;
		GetSelfSnakeBase().FixedPostion(gcServerMove.points);
		List<string> ids = gcServerMove.ids;
		List<PsSnakePath> paths = gcServerMove.paths;
		int count = ids.Count;
		string empty = string.Empty;
		for (int i = 0; i < count; i++)
		{
			empty = ids[i];
			if (mSnakeBaseMap.ContainsKey(empty))
			{
				mSnakeBaseMap[empty].FixedSnakePlayer(paths[i]);
			}
		}
		if (FightSceneBase._FightType == PsRoomType.ITEM)
		{
			Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgServerMove>(1229, false);
		}
		else
		{
			Singleton<NetMessageSendManager>.Instance.SendNullMessage<CgServerMove>(1229, true);
		}
	}

	/// <summary>
	/// Hides each listed monster by moving it to CommonUtil.V3Out and deactivating it, then removes
	/// it from both collections. The death sound plays once per call, even for an empty list or
	/// unknown ids.
	/// </summary>
	private void DestoryMonster(object obj)
	{
		List<string> list = obj as List<string>;
		int count = list.Count;
		Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "MonsterDie");
		for (int i = 0; i < count; i++)
		{
			if (mSnakeBaseMap.ContainsKey(list[i]))
			{
				// Each hit overwrites mMonster, so after a batch of two destroyed monsters only
				// the second is kept for reuse by CreateMonsters.
				mMonster = (mSnakeBaseMap[list[i]] as SnakeMonster);
				mMonster.transform.position = CommonUtil.V3Out;
				mMonster.gameObject.SetActive(false);
				mSnakeBaseMap.Remove(list[i]);
				mSnakeBaseID.Remove(list[i]);
			}
		}
	}

	/// <summary>
	/// Hides and unregisters any listed snake the same way, but keeps nothing for reuse; the
	/// GameObject stays in the scene inactive, and ids absent from the map are ignored.
	/// </summary>
	private void DestorySnake(object obj)
	{
		List<string> list = obj as List<string>;
		int count = list.Count;
		for (int i = 0; i < count; i++)
		{
			if (mSnakeBaseMap.ContainsKey(list[i]))
			{
				SnakeBase snakeBase = mSnakeBaseMap[list[i]];
				snakeBase.transform.position = CommonUtil.V3Out;
				snakeBase.gameObject.SetActive(false);
				mSnakeBaseMap.Remove(list[i]);
				mSnakeBaseID.Remove(list[i]);
			}
		}
	}

	/// <summary>
	/// Switches every registered snake to Move; snakes created later follow mNewSnakeToMove
	/// instead.
	/// </summary>
	private void SnakeStateToMove(object obj)
	{
		int count = mSnakeBaseID.Count;
		for (int i = 0; i < count; i++)
		{
			mSnakeBaseMap[mSnakeBaseID[i]].SetState(SnakeState.Move);
		}
	}

	/// <summary>
	/// Switches every snake to Idle. Once the fight is over, each active snake also gets
	/// FightOverSetShowSnake, on both the component and its SnakeData.
	/// </summary>
	private void SnakeStateToIdle(object obj)
	{
		int count = mSnakeBaseID.Count;
		bool fightOver = Singleton<SceneData>.Instance.GetFightOver();
		SnakeBase snakeBase = null;
		for (int i = 0; i < count; i++)
		{
			snakeBase = mSnakeBaseMap[mSnakeBaseID[i]];
			snakeBase.SetState(SnakeState.Idle);
			if (fightOver && snakeBase.GetActive())
			{
				snakeBase.FightOverSetShowSnake();
				mSnakeBaseMap[mSnakeBaseID[i]].GetSnakeData().FightOverSetShowSnake();
			}
		}
	}

	/// <summary>
	/// Removes the gun from the snake named in the timeout; an unknown id is ignored.
	/// </summary>
	private void ClearSnakeGun(object obj)
	{
		GcGunTimeout gcGunTimeout = obj as GcGunTimeout;
		if (mSnakeBaseMap.ContainsKey(gcGunTimeout.elementId))
		{
			mSnakeBaseMap[gcGunTimeout.elementId].SetGun(null);
		}
	}

	/// <summary>
	/// Gives the snake with elementID the gun mateID; an unknown id is ignored.
	/// </summary>
	public void SetSnakeGun(string mateID, string elementID)
	{
		if (mSnakeBaseMap.ContainsKey(elementID))
		{
			mSnakeBaseMap[elementID].SetGun(mateID);
		}
	}

	/// <summary>
	/// Indexes the map directly, so unlike GetSnakeBase an unknown id throws KeyNotFoundException.
	/// </summary>
	public Vector3 GetSnakePos(string elementID)
	{
		return mSnakeBaseMap[elementID].mPos;
	}

	/// <summary>
	/// On first use, finds the local snake by the PlayerInfoManager RoleId and caches it, returning
	/// null while no snake with that id is registered. The cache is not dropped when DestorySnake
	/// removes the snake; only Clear resets it.
	/// </summary>
	public SnakeData GetSelfSnakeData()
	{
		if (mSnakeSelf == null)
		{
			if (mSnakeBaseMap.ContainsKey(Singleton<PlayerInfoManager>.Instance.RoleId))
			{
				mSnakeSelf = (mSnakeBaseMap[Singleton<PlayerInfoManager>.Instance.RoleId] as SnakeSelf);
			}
			else
			{
				return null;
			}
		}
		return mSnakeSelf.GetSnakeData();
	}

	/// <summary>
	/// Same lazy lookup as GetSelfSnakeData, but it returns the SnakeSelf component itself, which
	/// is null until the local snake is registered.
	/// </summary>
	public SnakeSelf GetSelfSnakeBase()
	{
		if (mSnakeSelf == null)
		{
			if (mSnakeBaseMap.Count > 0 && mSnakeBaseMap.ContainsKey(Singleton<PlayerInfoManager>.Instance.RoleId))
			{
				mSnakeSelf = (mSnakeBaseMap[Singleton<PlayerInfoManager>.Instance.RoleId] as SnakeSelf);
			}
			else
			{
				mSnakeSelf = null;
			}
		}
		return mSnakeSelf;
	}

	/// <summary>
	/// Updates the bullet count on the snake keyed by GameConfig.roleId, then dispatches the count
	/// to listeners whether or not that snake exists.
	/// </summary>
	private void SnakeBullet(object obj)
	{
		GcMapBulletUpdate gcMapBulletUpdate = obj as GcMapBulletUpdate;
		if (mSnakeBaseMap.ContainsKey(GameConfig.roleId))
		{
			mSnakeBaseMap[GameConfig.roleId].SetBulletCount(gcMapBulletUpdate.bulletCount);
		}
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeBulletCount, gcMapBulletUpdate.bulletCount);
	}

	/// <summary>
	/// Buffs for the local id are also forwarded to listeners through Action_ChangeBuff. A buff for
	/// a live snake is applied at once. Otherwise it is appended to the id's pending list, which is
	/// created on the first buff, so the create methods replay the buffs in arrival order.
	/// </summary>
	private void SnakeBuff(object obj)
	{
		GcBuffChange gcBuffChange = obj as GcBuffChange;
		if (gcBuffChange.elementId == Singleton<PlayerInfoManager>.Instance.RoleId)
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ChangeBuff, obj);
		}
		if (mSnakeBaseMap.ContainsKey(gcBuffChange.elementId))
		{
			mSnakeBaseMap[gcBuffChange.elementId].UpdateBuff(gcBuffChange);
		}
		else if (mLoadingBuff.ContainsKey(gcBuffChange.elementId))
		{
			mLoadingBuff[gcBuffChange.elementId].Add(gcBuffChange);
		}
		else
		{
			List<GcBuffChange> list = new List<GcBuffChange>();
			list.Add(gcBuffChange);
			mLoadingBuff.Add(gcBuffChange.elementId, list);
		}
	}

	/// <summary>
	/// Monster updates go straight to a registered SnakeMonster and are dropped if it is absent.
	/// Other element types update a live snake or are appended to the id's pending list. For
	/// example, updates carrying 2 and then 3 attributes before creation leave 5 entries, which are
	/// replayed in that order.
	/// </summary>
	private void SnakeElementAttribute(object obj)
	{
		PsMapElementAttributeUpdate psMapElementAttributeUpdate = obj as PsMapElementAttributeUpdate;
		PsElementType elementType = psMapElementAttributeUpdate.elementType;
		if (elementType == PsElementType.MONSTER)
		{
			if (mSnakeBaseMap.ContainsKey(psMapElementAttributeUpdate.elementId))
			{
				SnakeMonster snakeMonster = mSnakeBaseMap[psMapElementAttributeUpdate.elementId] as SnakeMonster;
				int count = psMapElementAttributeUpdate.attributes.Count;
				for (int i = 0; i < count; i++)
				{
					snakeMonster.UpdateAttribute(psMapElementAttributeUpdate.attributes[i]);
				}
			}
		}
		else if (mSnakeBaseMap.ContainsKey(psMapElementAttributeUpdate.elementId))
		{
			SnakeBase snakeBase = mSnakeBaseMap[psMapElementAttributeUpdate.elementId];
			int count2 = psMapElementAttributeUpdate.attributes.Count;
			for (int j = 0; j < count2; j++)
			{
				snakeBase.UpdateAttribute(psMapElementAttributeUpdate.attributes[j]);
			}
		}
		else if (mLoadingAttribute.ContainsKey(psMapElementAttributeUpdate.elementId))
		{
			int count3 = psMapElementAttributeUpdate.attributes.Count;
			for (int k = 0; k < count3; k++)
			{
				mLoadingAttribute[psMapElementAttributeUpdate.elementId].Add(psMapElementAttributeUpdate.attributes[k]);
			}
		}
		else
		{
			List<PsAttributeInfo> list = new List<PsAttributeInfo>();
			int count4 = psMapElementAttributeUpdate.attributes.Count;
			for (int l = 0; l < count4; l++)
			{
				list.Add(psMapElementAttributeUpdate.attributes[l]);
			}
			mLoadingAttribute.Add(psMapElementAttributeUpdate.elementId, list);
		}
	}

	/// <summary>
	/// Revives a registered snake. For the local snake, it first stops the camera following the
	/// killer and dispatches the relive and length events. For an uncreated id, only an existing
	/// pending entry is flipped to true, so a revival with no recorded death is dropped.
	/// </summary>
	private void SnakeRelive(object obj)
	{
		GcMapElementUpdate gcMapElementUpdate = obj as GcMapElementUpdate;
		if (mSnakeBaseMap.ContainsKey(gcMapElementUpdate.elementId))
		{
			SnakeBase snakeBase = mSnakeBaseMap[gcMapElementUpdate.elementId];
			if (snakeBase.IsSelf)
			{
				if (mKillSelfSnake != null)
				{
					mKillSelfSnake.ClearCamerFlower();
				}
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TransMidRelive, null);
				Singleton<EventManager>.instance.DispachEvent(GameEventDefine.Action_SnakeDieLength, null);
			}
			snakeBase.OnRevive(gcMapElementUpdate.snake);
		}
		else if (mLoadingSnakeState.ContainsKey(gcMapElementUpdate.elementId))
		{
			mLoadingSnakeState[gcMapElementUpdate.elementId] = true;
		}
	}

	/// <summary>
	/// A live snake gets a new target position and direction. For an unloaded id only the latest
	/// move is kept: two moves arriving before the load leave just the second one.
	/// </summary>
	private void SnakeMove(object obj)
	{
		GcMapElementMove gcMapElementMove = obj as GcMapElementMove;
		List<PsElementMove> elements = gcMapElementMove.elements;
		PsElementMove psElementMove = null;
		int count = elements.Count;
		for (int i = 0; i < count; i++)
		{
			psElementMove = elements[i];
			if (mSnakeBaseMap.ContainsKey(psElementMove.elementId))
			{
				mSnakeBaseMap[psElementMove.elementId].SetTargetPos(psElementMove.x, psElementMove.y, psElementMove.directX, psElementMove.directY);
			}
			else if (mLoadingSnakeMove.ContainsKey(psElementMove.elementId))
			{
				mLoadingSnakeMove[psElementMove.elementId] = psElementMove;
			}
			else
			{
				mLoadingSnakeMove.Add(psElementMove.elementId, psElementMove);
			}
		}
	}

	/// <summary>
	/// Applies radius, length and hp (cast to int) to a live snake's data, otherwise keeps the
	/// latest growth for the id.
	/// </summary>
	private void SnakeGrowth(object obj)
	{
		GcMapElementGrowth gcMapElementGrowth = obj as GcMapElementGrowth;
		List<PsMapElementGrowth> mapElementGrowth = gcMapElementGrowth.mapElementGrowth;
		int count = mapElementGrowth.Count;
		string empty;
		for (int i = 0; i < count; i++)
		{
			PsMapElementGrowth psMapElementGrowth = mapElementGrowth[i];
			empty = mapElementGrowth[i].elementId;
			if (mSnakeBaseMap.ContainsKey(mapElementGrowth[i].elementId))
			{
				mSnakeBaseMap[empty].GetSnakeData().updateLength(psMapElementGrowth.radius, psMapElementGrowth.length, (int)psMapElementGrowth.hp);
			}
			else if (mLoadingSnakeGrowth.ContainsKey(mapElementGrowth[i].elementId))
			{
				mLoadingSnakeGrowth[mapElementGrowth[i].elementId] = psMapElementGrowth;
			}
			else
			{
				mLoadingSnakeGrowth.Add(mapElementGrowth[i].elementId, psMapElementGrowth);
			}
			// For the local id, the hp value is dispatched as the current length whether or not
			// the snake is registered yet.
			if (empty.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
			{
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_NowSnakeLength, (int)psMapElementGrowth.hp);
			}
		}
	}

	/// <summary>
	/// Returns the snake recorded as the local player's last killer, which may be null.
	/// </summary>
	public SnakeBase GetKilledSnake()
	{
		return mKillSelfSnake;
	}

	/// <summary>
	/// Reacts to the local player's death by scene type. PUBG computes the result, clears the
	/// camera target and returns at once, so nothing below runs. ITEM sends ItemTransmitDead with
	/// info, and FIGHT and MATCH send FightTransmitDead. ENDLESS and TIME_LIMIT send nothing.
	/// </summary>
	public void SelfDie()
	{
		switch (FightSceneBase._SceneType)
		{
		case PsRoomType.PUBG:
			Singleton<SceneData>.Instance.FightResultPubg();
			CameraFollow._Instance.SetSnakePos(null);
			return;
		case PsRoomType.ITEM:
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ItemTransmitDead, info);
			break;
		default:
			// The default label catches every room type not listed, and this check limits the
			// dispatch to FIGHT and MATCH.
			if (FightSceneBase._SceneType == PsRoomType.FIGHT || FightSceneBase._SceneType == PsRoomType.MATCH)
			{
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_FightTransmitDead, info);
			}
			break;
		case PsRoomType.ENDLESS:
		case PsRoomType.TIME_LIMIT:
			break;
		}
		// The camera follows the killer only while its data is still active; a null or inactive
		// killer clears the camera target instead.
		if (mKillSelfSnake != null && mKillSelfSnake.GetSnakeData().active)
		{
			mKillSelfSnake.SetCamerFlower();
		}
		else
		{
			CameraFollow._Instance.SetSnakePos(null);
		}
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetHpLowEffect, false);
	}

	/// <summary>
	/// Processes each death record in order: it resolves attacker and target, updates kill counters
	/// and killer icons, and kills the target. A target that is not loaded yet gets a pending false
	/// state instead, so SnakeLoadCallBack can kill it when it arrives.
	/// </summary>
	private void SnakeDie(object obj)
	{
		GcMapElementDead gcMapElementDead = obj as GcMapElementDead;
		List<PsMapElementDead> psMapElementDead = gcMapElementDead.psMapElementDead;
		int count = psMapElementDead.Count;
		SnakeBase snakeBase = null;
		SnakeBase snakeBase2 = null;
		// Resolved before the loop so mSnakeSelf is filled when a record below reads the local
		// snake's data.
		SnakeBase selfSnakeBase = GetSelfSnakeBase();
		for (int i = 0; i < count; i++)
		{
			PsMapElementDead psMapElementDead2 = psMapElementDead[i];
			snakeBase = null;
			snakeBase2 = null;
			// Attacker and target are looked up independently; either may be missing, for example
			// when a killer has already been removed.
			if (mSnakeBaseMap.ContainsKey(psMapElementDead2.attackerId))
			{
				snakeBase2 = mSnakeBaseMap[psMapElementDead2.attackerId];
			}
			if (mSnakeBaseMap.ContainsKey(psMapElementDead2.targetId))
			{
				snakeBase = mSnakeBaseMap[psMapElementDead2.targetId];
				snakeBase.isSpeedUp = false;
			}
			else if (mLoadingSnakeState.ContainsKey(psMapElementDead2.targetId))
			{
				mLoadingSnakeState[psMapElementDead2.targetId] = false;
			}
			else
			{
				mLoadingSnakeState.Add(psMapElementDead2.targetId, false);
			}
			// Fires once per record, even when neither snake is known.
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_EatKill, null);
			if (snakeBase2 != null)
			{
				// A kill by the local snake plays a sound, raises mSelfKillCount and pushes it to
				// the HUD, the listeners and the eat proxy when present.
				if (snakeBase2.IsSelf)
				{
					Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "Kill");
					mSelfKillCount++;
					Singleton<HpHudManager>.Instance.SetKillCount(mSelfKillCount);
					Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TrabsmidKillCount, mSelfKillCount);
					if (FightEatProxy.Instance != null)
					{
						FightEatProxy.Instance.MyKillAdd();
					}
				}
				// Every registered attacker's kill number rises, not only the local one's.
				snakeBase2.SnakeKillNum++;
			}
			if (snakeBase != null)
			{
				// When the snake that last killed self dies, its killer icon is cleared.
				if (mKillSelfSnake != null && snakeBase.GetSnakeData().playerId.Equals(mKillSelfSnake.GetSnakeData().playerId))
				{
					Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ClearKillSelfIcon, mKillSelfSnake.GetSnakeData().playerId);
				}
				// On self death, the previous killer's icon is swapped for the new attacker's, and
				// the attacker is remembered. It may be null, which later makes SelfDie clear the
				// camera target. The attacker name and self hp are also stored for SelfDie.
				if (snakeBase.IsSelf)
				{
					if (mKillSelfSnake != null)
					{
						Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ClearKillSelfIcon, mKillSelfSnake.GetSnakeData().playerId);
					}
					if (snakeBase2 != null)
					{
						Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_SetKillSelfIcon, snakeBase2.GetSnakeData().playerId);
					}
					mKillSelfSnake = snakeBase2;
					SnakeData snakeData = mSnakeSelf.GetSnakeData();
					info.Killname = psMapElementDead2.attackerName;
					info.length = snakeData.hp;
					info.Maxlength = snakeData.Maxhp;
					Singleton<AudioManager>.Instance.PlayAudio(AudioType.ImmediatelyAudio, "Kill");
				}
				// Monster deaths are counted; the KillBoss voice plays only when the monster
				// target is also the local snake.
				if (snakeBase.GetElementType() == PsElementType.MONSTER)
				{
					mMonstorDieCount++;
					if (snakeBase.IsSelf)
					{
						Singleton<AudioManager>.Instance.PlayAudio(AudioType.VoiceSound, "KillBoss");
					}
				}
				// dieType 0 selects the "12050" death effect; any other type gets none.
				if (psMapElementDead2.dieType == 0)
				{
					snakeBase.mDieEffect = "12050";
				}
				else
				{
					snakeBase.mDieEffect = null;
				}
				// The visual effects are sent only when the head is inside the camera view and the
				// data's updateMesh flag is set; the death itself is applied either way.
				if (Singleton<CamerManager>.Instance.IsPointInCamera(snakeBase.GetHeadPos()) && snakeBase.GetSnakeData().updateMesh)
				{
					Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_ShowSkillEffect2, snakeBase);
					Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_DieEffect, snakeBase.GetHeadPos());
				}
				snakeBase.isSpeedUp = false;
				snakeBase.OnDie();
				snakeBase.SetTools(null, PsStateType.STATE_MINEUSABLE);
			}
		}
	}

	/// <summary>
	/// Stores each element's speed-up flag, on the live snake or as the latest pending value for an
	/// uncreated id.
	/// </summary>
	private void SnakeSpeed(object obj)
	{
		GcMapElementSpeedup gcMapElementSpeedup = obj as GcMapElementSpeedup;
		List<PsMapElementSpeedup> psMapElementSpeedup = gcMapElementSpeedup.psMapElementSpeedup;
		PsMapElementSpeedup psMapElementSpeedup2 = null;
		int count = psMapElementSpeedup.Count;
		for (int i = 0; i < count; i++)
		{
			psMapElementSpeedup2 = psMapElementSpeedup[i];
			if (mSnakeBaseMap.ContainsKey(psMapElementSpeedup2.elementId))
			{
				mSnakeBaseMap[psMapElementSpeedup2.elementId].isSpeedUp = psMapElementSpeedup2.speed;
			}
			else if (mLoadingSnakeSpeedState.ContainsKey(psMapElementSpeedup2.elementId))
			{
				mLoadingSnakeSpeedState[psMapElementSpeedup2.elementId] = psMapElementSpeedup2.speed;
			}
			else
			{
				mLoadingSnakeSpeedState.Add(psMapElementSpeedup2.elementId, psMapElementSpeedup2.speed);
			}
		}
	}

	/// <summary>
	/// Builds monster snakes from a list. For each monster it resolves the dress and rewrites
	/// snake.skin in the incoming message to the level-specific skin id, and a missing dress logs
	/// and skips that entry. When mMonster holds a hidden monster, it is reused; otherwise a prefab
	/// is instantiated under mRoot. For example, after one DestoryMonster, a batch of three reuses
	/// that monster for the first entry and instantiates the other two.
	/// </summary>
	private void CreateMonsters(object obj)
	{
		List<PsMapMonster> list = obj as List<PsMapMonster>;
		int count = list.Count;
		int count2 = 0;
		string part = string.Empty;
		string speedAction = string.Empty;
		string empty = string.Empty;
		DressDataManager instance = Singleton<DressDataManager>.Instance;
		for (int i = 0; i < count; i++)
		{
			PsMapMonster psMapMonster = list[i];
			part = string.Empty;
			speedAction = string.Empty;
			empty = string.Empty;
			Dress dress = instance.GetDress(psMapMonster.snake.skin);
			if (dress == null)
			{
				GameDebug.LogError(psMapMonster.snake.skin + " not found");
				continue;
			}
			string speedEffect = instance.GetSkinEffectID(dress.effect, psMapMonster.snake.skinlevel);
			psMapMonster.snake.skin = instance.GetSkinID(dress.assert, psMapMonster.snake.skinlevel);
			if (mMonster == null)
			{
				GameObject gameObject = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(string.Format("{0}_Snake", psMapMonster.snake.skin), LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
				if (gameObject != null)
				{
					gameObject.transform.parent = mRoot;
					gameObject.transform.localPosition = Vector3.zero;
					SnakeMonster snakeMonster = gameObject.AddComponent<SnakeMonster>();
					snakeMonster.SetSnakeState(SnakeState.Move);
					snakeMonster.SetElementType(PsElementType.MONSTER);
					SnakeData snakeData = new SnakeData(psMapMonster);
					snakeData.skinID = psMapMonster.snake.skin;
					snakeMonster.SetSnakeData(snakeData);
					// Each non-empty cosmetic field resolves to an effect id, while empty fields
					// leave part, speedAction and empty as string.Empty. The dash effect is always
					// looked up at level 1.
					if (psMapMonster.snake.wing.Length > 0)
					{
						part = instance.GetSpeedEffect(psMapMonster.snake.wing, psMapMonster.snake.winglevel);
					}
					if (psMapMonster.snake.dash_effect.Length > 0)
					{
						speedAction = instance.GetSpeedEffect(psMapMonster.snake.dash_effect, 1);
					}
					if (psMapMonster.snake.pendant.Length > 0)
					{
						empty = instance.GetSpeedEffect(psMapMonster.snake.pendant, psMapMonster.snake.pendantlevel);
					}
					if (psMapMonster.snake.ring.Length > 0)
					{
						string speedEffect2 = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapMonster.snake.ring, psMapMonster.snake.ringlevel);
						snakeMonster.SetBodyEffectID(speedEffect2);
					}
					snakeMonster.SetPart(part, speedAction, empty);
					snakeMonster.SetMetaID(psMapMonster.metaId);
					// Start position and direction come from the first path point, so paths needs
					// at least one entry.
					PsSnakePath psSnakePath = psMapMonster.snake.paths[0];
					snakeMonster.InitPosAndDir(psSnakePath.x, psSnakePath.y, psSnakePath.directX, psSnakePath.directY);
					snakeMonster.hp = psMapMonster.hp;
					List<PsAttributeInfo> attributes = psMapMonster.element.attributes;
					count2 = attributes.Count;
					// Dictionary.Add requires a new id; a repeated id throws ArgumentException
					// here.
					mSnakeBaseMap.Add(psMapMonster.element.elementId, snakeMonster);
					mSnakeBaseID.Add(psMapMonster.element.elementId);
					mMiniMapProxy.AddSnakeItem(snakeMonster, Singleton<FactoryGameObject>.Instance.mMiniMapTemplent);
					FightNameItemProxy fightNameItemProxy = NamePanelProxy.Instance.AddSnakeNameUI(snakeMonster, true);
					fightNameItemProxy.SetUpdate();
					fightNameItemProxy.SetMaxHp(snakeMonster.hpMax);
					fightNameItemProxy.SetHp(snakeMonster.hp);
					fightNameItemProxy.SetName(snakeData.name);
					snakeMonster.SetNameUI(fightNameItemProxy);
					for (int j = 0; j < count2; j++)
					{
						snakeMonster.UpdateAttribute(attributes[j]);
					}
				}
				else
				{
					GameDebug.LogError($"{"Monster Create Fail ID = "}{psMapMonster.element.elementId}");
				}
				continue;
			}
			// The reuse path revives the hidden monster and sets it up from this message the same
			// way, but adds a minimap icon only outside PUBG.
			mMonster.Relive();
			mMonster.SetSnakeState(SnakeState.Move);
			mMonster.SetElementType(PsElementType.MONSTER);
			SnakeData snakeData2 = new SnakeData(psMapMonster);
			snakeData2.skinID = psMapMonster.snake.skin;
			mMonster.SetSnakeData(snakeData2);
			if (psMapMonster.snake.wing.Length > 0)
			{
				part = instance.GetSpeedEffect(psMapMonster.snake.wing, psMapMonster.snake.winglevel);
			}
			if (psMapMonster.snake.dash_effect.Length > 0)
			{
				speedAction = instance.GetSpeedEffect(psMapMonster.snake.dash_effect, 1);
			}
			if (psMapMonster.snake.pendant.Length > 0)
			{
				empty = instance.GetSpeedEffect(psMapMonster.snake.pendant, psMapMonster.snake.pendantlevel);
			}
			if (psMapMonster.snake.ring.Length > 0)
			{
				string speedEffect3 = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapMonster.snake.ring, psMapMonster.snake.ringlevel);
				mMonster.SetBodyEffectID(speedEffect3);
			}
			mMonster.SetPart(part, speedAction, empty);
			mMonster.SetMetaID(psMapMonster.metaId);
			PsSnakePath psSnakePath2 = psMapMonster.snake.paths[0];
			mMonster.InitPosAndDir(psSnakePath2.x, psSnakePath2.y, psSnakePath2.directX, psSnakePath2.directY);
			mMonster.hp = psMapMonster.hp;
			List<PsAttributeInfo> attributes2 = psMapMonster.element.attributes;
			count2 = attributes2.Count;
			mSnakeBaseMap.Add(psMapMonster.element.elementId, mMonster);
			mSnakeBaseID.Add(psMapMonster.element.elementId);
			if (FightSceneBase._FightType != PsRoomType.PUBG)
			{
				mMiniMapProxy.AddSnakeItem(mMonster, Singleton<FactoryGameObject>.Instance.mMiniMapTemplent);
			}
			FightNameItemProxy fightNameItemProxy2 = NamePanelProxy.Instance.AddSnakeNameUI(mMonster, true);
			fightNameItemProxy2.SetUpdate();
			fightNameItemProxy2.SetMaxHp(mMonster.hpMax);
			fightNameItemProxy2.SetHp(mMonster.hp);
			fightNameItemProxy2.SetName(snakeData2.name);
			mMonster.SetNameUI(fightNameItemProxy2);
			for (int k = 0; k < count2; k++)
			{
				mMonster.UpdateAttribute(attributes2[k]);
			}
			// DestoryMonster left this object at V3Out and inactive, so it is moved back and
			// reactivated. mMonster is then nulled so the next entry is instantiated fresh.
			mMonster.gameObject.transform.localPosition = CommonUtil.V3Zero;
			mMonster.gameObject.SetActive(true);
			mMonster = null;
		}
	}

	/// <summary>
	/// Builds role snakes synchronously from a list, skipping ids already registered and skins with
	/// no dress. The local player's role becomes a SnakeSelf and is cached in mSnakeSelf. Other
	/// roles become SnakePlayer and are skipped with an error while mSnakeSelf is null, so in a
	/// mixed list the self role must come before the others. Pending move and growth entries are
	/// left in place for SnakeLoadCallBack.
	/// </summary>
	private void CreateSnakes(object obj)
	{
		List<PsMapRole> list = obj as List<PsMapRole>;
		int count = list.Count;
		int count2 = 0;
		PsMapRole psMapRole = null;
		string part = string.Empty;
		string speedAction = string.Empty;
		string empty = string.Empty;
		GameObject gameObject = null;
		DressDataManager instance = Singleton<DressDataManager>.Instance;
		for (int i = 0; i < count; i++)
		{
			psMapRole = list[i];
			part = string.Empty;
			speedAction = string.Empty;
			empty = string.Empty;
			if (mSnakeBaseMap.ContainsKey(psMapRole.element.elementId))
			{
				continue;
			}
			Dress dress = instance.GetDress(psMapRole.snake.skin);
			if (dress == null)
			{
				GameDebug.LogError(psMapRole.snake.skin + " not found");
				continue;
			}
			string skinID = instance.GetSkinID(dress.assert, psMapRole.snake.skinlevel);
			string speedEffect = instance.GetSkinEffectID(dress.effect, psMapRole.snake.skinlevel);
			// The self snake spawns at CommonUtil.SnakeObjPos under mRoot. Its kill count comes
			// from the server and is pushed to listeners and the eat proxy.
			if (psMapRole.element.elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
			{
				gameObject = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(string.Format("{0}_Snake", skinID), LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
				if (gameObject == null)
				{
					GameDebug.LogError($"{"Snake Create Fail ID = "}{psMapRole.element.elementId}:{skinID}");
					continue;
				}
				gameObject.transform.parent = mRoot;
				gameObject.transform.position = CommonUtil.SnakeObjPos;
				SnakeSelf snakeSelf = gameObject.AddComponent<SnakeSelf>();
				snakeSelf.SnakeKillNum = psMapRole.killNum;
				Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_TrabsmidKillCount, psMapRole.killNum);
				if (FightEatProxy.Instance != null)
				{
					FightEatProxy.Instance.SetMyKill(psMapRole.killNum);
				}
				if (speedEffect != null)
				{
					snakeSelf.SetSkinEffect(speedEffect);
				}
				// New snakes start Idle unless SetNewSnakeStateToMove was already called.
				if (!mNewSnakeToMove)
				{
					snakeSelf.SetSnakeState(SnakeState.Idle);
				}
				else
				{
					snakeSelf.SetSnakeState(SnakeState.Move);
				}
				snakeSelf.SetElementType(PsElementType.ROLE);
				snakeSelf.IsSelf = true;
				SnakeData snakeData = new SnakeData(psMapRole, skinID);
				snakeData.skinID = psMapRole.snake.skin;
				snakeSelf.SetSnakeData(snakeData);
				if (psMapRole.snake.wing.Length > 0)
				{
					part = instance.GetSpeedEffect(psMapRole.snake.wing, psMapRole.snake.winglevel);
					snakeData.mWingLevel = psMapRole.snake.winglevel;
				}
				if (psMapRole.snake.dash_effect.Length > 0)
				{
					speedAction = instance.GetSpeedEffect(psMapRole.snake.dash_effect, 1);
				}
				if (psMapRole.snake.pendant.Length > 0)
				{
					empty = instance.GetSpeedEffect(psMapRole.snake.pendant, psMapRole.snake.pendantlevel);
				}
				if (psMapRole.snake.holy_clothes.Length > 0)
				{
					string speedEffect2 = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapRole.snake.holy_clothes, psMapRole.snake.holy_clotheslevel);
					snakeSelf.SetBodyEffectID(speedEffect2);
				}
				snakeSelf.SetPart(part, speedAction, empty);
				PsSnakePath psSnakePath = psMapRole.snake.paths[0];
				snakeSelf.InitPosAndDir(psSnakePath.x, psSnakePath.y, psSnakePath.directX, psSnakePath.directY);
				mMiniMapProxy.AddSnakeItem(snakeSelf, Singleton<FactoryGameObject>.Instance.mMiniMapTemplent);
				List<PsAttributeInfo> attributes = psMapRole.element.attributes;
				count2 = attributes.Count;
				for (int j = 0; j < count2; j++)
				{
					snakeSelf.UpdateAttribute(attributes[j]);
				}
				// A non-empty wing part selects the name UI overload with extra flags.
				if (part != null && part.Length > 0)
				{
					snakeSelf.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snakeSelf, false, true));
				}
				else
				{
					snakeSelf.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snakeSelf));
				}
				if (mRadarProxy != null)
				{
					mRadarProxy.SetSelfSnakeBase(snakeSelf);
				}
				// Cached before registration so later roles in the same list can read the self
				// camp.
				mSnakeSelf = snakeSelf;
				mSnakeBaseMap.Add(psMapRole.element.elementId, snakeSelf);
				mSnakeBaseID.Add(psMapRole.element.elementId);
				continue;
			}
			if (mSnakeSelf == null)
			{
				Debug.LogError("SceneSnakeManager Create Snake Error : Not Create Self Snake!");
			}
			else
			{
				// In FIGHT and MATCH rooms, the prefab depends on the camp: a role in the self
				// camp loads "{skin}_Snake" and any other loads "{skin}_Snake_Team". For skin id
				// "S" in an enemy camp that gives "S_Snake_Team". Other room types always load the
				// plain prefab.
				if (FightSceneBase._FightType == PsRoomType.FIGHT || FightSceneBase._FightType == PsRoomType.MATCH)
				{
					if (mSnakeSelf.GetSnakeData().camp == psMapRole.camp)
					{
						gameObject = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(string.Format("{0}_Snake", skinID), LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
					}
					else
					{
						gameObject = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(string.Format("{0}_Snake_Team", skinID), LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
					}
				}
				else
				{
					gameObject = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(string.Format("{0}_Snake", skinID), LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
				}
				if (gameObject == null)
				{
					GameDebug.LogError($"{"Snake Create Fail ID = "}{psMapRole.element.elementId}:{skinID}");
					continue;
				}
				SnakePlayer snakePlayer = gameObject.AddComponent<SnakePlayer>();
				if (!mNewSnakeToMove)
				{
					snakePlayer.SetSnakeState(SnakeState.Idle);
				}
				else
				{
					snakePlayer.SetSnakeState(SnakeState.Move);
				}
				snakePlayer.SetElementType(psMapRole.element.elementType);
				SnakeData snakeData2 = new SnakeData(psMapRole, skinID);
				snakePlayer.SnakeKillNum = psMapRole.killNum;
				snakeData2.skinID = psMapRole.snake.skin;
				snakePlayer.SetSnakeData(snakeData2);
				// If the id has any pending life-state entry, speed-up is forced off; otherwise
				// the pending flag is restored. The speed entry is removed either way, but the
				// life-state entry is kept.
				if (mLoadingSnakeSpeedState.ContainsKey(psMapRole.element.elementId))
				{
					if (mLoadingSnakeState.ContainsKey(psMapRole.element.elementId))
					{
						snakePlayer.isSpeedUp = false;
					}
					else
					{
						snakePlayer.isSpeedUp = mLoadingSnakeSpeedState[psMapRole.element.elementId];
					}
					mLoadingSnakeSpeedState.Remove(psMapRole.element.elementId);
				}
				else
				{
					snakePlayer.isSpeedUp = false;
				}
				if (psMapRole.snake.wing.Length > 0)
				{
					part = instance.GetSpeedEffect(psMapRole.snake.wing, psMapRole.snake.winglevel);
					snakeData2.mWingLevel = psMapRole.snake.winglevel;
				}
				if (psMapRole.snake.dash_effect.Length > 0)
				{
					speedAction = instance.GetSpeedEffect(psMapRole.snake.dash_effect, 1);
				}
				if (psMapRole.snake.pendant.Length > 0)
				{
					empty = instance.GetSpeedEffect(psMapRole.snake.pendant, psMapRole.snake.pendantlevel);
				}
				if (psMapRole.snake.holy_clothes.Length > 0)
				{
					string speedEffect3 = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapRole.snake.holy_clothes, psMapRole.snake.holy_clotheslevel);
					snakePlayer.SetBodyEffectID(speedEffect3);
				}
				snakePlayer.SetPart(part, speedAction, empty);
				PsSnakePath psSnakePath2 = psMapRole.snake.paths[0];
				snakePlayer.InitPosAndDir(psSnakePath2.x, psSnakePath2.y, psSnakePath2.directX, psSnakePath2.directY);
				mSnakeBaseMap.Add(psMapRole.element.elementId, snakePlayer);
				mSnakeBaseID.Add(psMapRole.element.elementId);
				if (FightSceneBase._FightType != PsRoomType.PUBG)
				{
					mMiniMapProxy.AddSnakeItem(snakePlayer, Singleton<FactoryGameObject>.Instance.mMiniMapTemplent);
				}
				List<PsAttributeInfo> attributes2 = psMapRole.element.attributes;
				count2 = attributes2.Count;
				for (int k = 0; k < count2; k++)
				{
					snakePlayer.UpdateAttribute(attributes2[k]);
				}
				if (part != null && part.Length > 0)
				{
					snakePlayer.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snakePlayer, false, true));
				}
				else
				{
					snakePlayer.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snakePlayer));
				}
				if (mRadarProxy != null)
				{
					mRadarProxy.AddRadarUI(snakePlayer);
				}
				// Pending attributes and then pending buffs are replayed after the role's own
				// attribute list, and each pending entry is removed afterwards.
				if (mLoadingAttribute.ContainsKey(psMapRole.element.elementId))
				{
					attributes2 = mLoadingAttribute[psMapRole.element.elementId];
					count2 = attributes2.Count;
					for (int l = 0; l < count2; l++)
					{
						snakePlayer.UpdateAttribute(attributes2[l]);
					}
					mLoadingAttribute.Remove(psMapRole.element.elementId);
				}
				if (mLoadingBuff.ContainsKey(psMapRole.element.elementId))
				{
					List<GcBuffChange> list2 = mLoadingBuff[psMapRole.element.elementId];
					count2 = list2.Count;
					for (int m = 0; m < count2; m++)
					{
						snakePlayer.UpdateBuff(list2[m]);
					}
					mLoadingBuff.Remove(psMapRole.element.elementId);
				}
			}
		}
	}

	/// <summary>
	/// Single-role version of the other-player branch of CreateSnakes. It uses the same prefab
	/// choice and the same replay of pending speed, attributes and buffs, and it returns instead of
	/// skipping. It refuses to build anything until the self snake exists.
	/// </summary>
	public void CreateSnake2(object obj)
	{
		int count = 0;
		PsMapRole psMapRole = obj as PsMapRole;
		string part = string.Empty;
		string speedAction = string.Empty;
		string empty = string.Empty;
		GameObject gameObject = null;
		DressDataManager instance = Singleton<DressDataManager>.Instance;
		if (mSnakeBaseMap.ContainsKey(psMapRole.element.elementId))
		{
			return;
		}
		Dress dress = instance.GetDress(psMapRole.snake.skin);
		if (dress == null)
		{
			GameDebug.LogError(psMapRole.snake.skin + " not found");
			return;
		}
		string skinID = instance.GetSkinID(dress.assert, psMapRole.snake.skinlevel);
		string speedEffect = instance.GetSkinEffectID(dress.effect, psMapRole.snake.skinlevel);
		if (mSnakeSelf == null)
		{
			Debug.LogError("SceneSnakeManager Create Snake Error : Not Create Self Snake!");
			return;
		}
		if (FightSceneBase._FightType == PsRoomType.FIGHT || FightSceneBase._FightType == PsRoomType.MATCH)
		{
			if (mSnakeSelf.GetSnakeData().camp == psMapRole.camp)
			{
				gameObject = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(string.Format("{0}_Snake", skinID), LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
			}
			else
			{
				gameObject = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(string.Format("{0}_Snake_Team", skinID), LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
			}
		}
		else
		{
			gameObject = SingletonExtendMono<ResourceManager>.Instance.LoadResourcesAndInstantiate(string.Format("{0}_Snake", skinID), LoadType.Type_SnakeSkin, TextData.Asset_Prefab);
		}
		if (gameObject == null)
		{
			GameDebug.LogError($"{"Snake Create Fail ID = "}{psMapRole.element.elementId}:{skinID}");
			return;
		}
		SnakePlayer snakePlayer = gameObject.AddComponent<SnakePlayer>();
		if (!mNewSnakeToMove)
		{
			snakePlayer.SetSnakeState(SnakeState.Idle);
		}
		else
		{
			snakePlayer.SetSnakeState(SnakeState.Move);
		}
		snakePlayer.SetElementType(psMapRole.element.elementType);
		SnakeData snakeData = new SnakeData(psMapRole, skinID);
		snakePlayer.SnakeKillNum = psMapRole.killNum;
		snakeData.skinID = psMapRole.snake.skin;
		snakePlayer.SetSnakeData(snakeData);
		if (psMapRole.snake.wing.Length > 0)
		{
			part = instance.GetSpeedEffect(psMapRole.snake.wing, psMapRole.snake.winglevel);
			snakeData.mWingLevel = psMapRole.snake.winglevel;
		}
		if (psMapRole.snake.dash_effect.Length > 0)
		{
			speedAction = instance.GetSpeedEffect(psMapRole.snake.dash_effect, 1);
		}
		if (psMapRole.snake.pendant.Length > 0)
		{
			empty = instance.GetSpeedEffect(psMapRole.snake.pendant, psMapRole.snake.pendantlevel);
		}
		if (psMapRole.snake.holy_clothes.Length > 0)
		{
			string speedEffect2 = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapRole.snake.holy_clothes, psMapRole.snake.holy_clotheslevel);
			snakePlayer.SetBodyEffectID(speedEffect2);
		}
		snakePlayer.SetPart(part, speedAction, empty);
		PsSnakePath psSnakePath = psMapRole.snake.paths[0];
		snakePlayer.InitPosAndDir(psSnakePath.x, psSnakePath.y, psSnakePath.directX, psSnakePath.directY);
		if (mLoadingSnakeSpeedState.ContainsKey(psMapRole.element.elementId))
		{
			if (mLoadingSnakeState.ContainsKey(psMapRole.element.elementId))
			{
				snakePlayer.isSpeedUp = false;
			}
			else
			{
				snakePlayer.isSpeedUp = mLoadingSnakeSpeedState[psMapRole.element.elementId];
			}
			mLoadingSnakeSpeedState.Remove(psMapRole.element.elementId);
		}
		else
		{
			snakePlayer.isSpeedUp = false;
		}
		mSnakeBaseMap.Add(psMapRole.element.elementId, snakePlayer);
		mSnakeBaseID.Add(psMapRole.element.elementId);
		if (FightSceneBase._FightType != PsRoomType.PUBG)
		{
			mMiniMapProxy.AddSnakeItem(snakePlayer, Singleton<FactoryGameObject>.Instance.mMiniMapTemplent);
		}
		List<PsAttributeInfo> attributes = psMapRole.element.attributes;
		count = attributes.Count;
		for (int i = 0; i < count; i++)
		{
			snakePlayer.UpdateAttribute(attributes[i]);
		}
		if (part != null && part.Length > 0)
		{
			snakePlayer.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snakePlayer, false, true));
		}
		else
		{
			snakePlayer.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snakePlayer));
		}
		if (mRadarProxy != null)
		{
			mRadarProxy.AddRadarUI(snakePlayer);
		}
		if (mLoadingAttribute.ContainsKey(psMapRole.element.elementId))
		{
			attributes = mLoadingAttribute[psMapRole.element.elementId];
			count = attributes.Count;
			for (int j = 0; j < count; j++)
			{
				snakePlayer.UpdateAttribute(attributes[j]);
			}
			mLoadingAttribute.Remove(psMapRole.element.elementId);
		}
		if (mLoadingBuff.ContainsKey(psMapRole.element.elementId))
		{
			List<GcBuffChange> list = mLoadingBuff[psMapRole.element.elementId];
			count = list.Count;
			for (int k = 0; k < count; k++)
			{
				snakePlayer.UpdateBuff(list[k]);
			}
			mLoadingBuff.Remove(psMapRole.element.elementId);
		}
	}

	/// <summary>
	/// True when any pending life-state entry exists for the id, whether it records a death (false)
	/// or a later revival (true).
	/// </summary>
	public bool CheckPubgDie(string id)
	{
		if (mLoadingSnakeState.ContainsKey(id))
		{
			return true;
		}
		return false;
	}

	/// <summary>
	/// Finishes an asynchronous load started by CreatePlayerSnakes, with objs carrying the role,
	/// skin id and skin effect id in that order. It attaches SnakeSelf for the local role and
	/// SnakePlayer otherwise. Unlike the synchronous creators, it consumes every kind of pending
	/// data: growth, move, speed, life state, attributes and buffs. It ends by scheduling
	/// Action_LoadCallBack.
	/// </summary>
	private void SnakeLoadCallBack(GameObject obj, params object[] objs)
	{
		if (obj == null)
		{
			// A failed load logs the skin id and returns before the Action_LoadCallBack scheduled
			// at the end.
			Debug.LogError(objs[1] + "is null");
			return;
		}
		PsMapRole psMapRole = objs[0] as PsMapRole;
		GameObject gameObject = obj;
		SnakeBase snakeBase = null;
		string skinID = objs[1] as string;
		string speedEffect = objs[2] as string;
		string part = string.Empty;
		string speedAction = null;
		string empty = string.Empty;
		string elementId = psMapRole.element.elementId;
		if (elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
		{
			snakeBase = gameObject.AddComponent<SnakeSelf>();
		}
		else
		{
			snakeBase = gameObject.AddComponent<SnakePlayer>();
		}
		if (speedEffect != null)
		{
			snakeBase.SetSkinEffect(speedEffect);
		}
		if (!mNewSnakeToMove)
		{
			snakeBase.SetSnakeState(SnakeState.Idle);
		}
		else
		{
			snakeBase.SetSnakeState(SnakeState.Move);
		}
		snakeBase.SetElementType(psMapRole.element.elementType);
		SnakeData snakeData = new SnakeData(psMapRole, skinID);
		snakeData.skinID = psMapRole.snake.skin;
		// Pending growth is written into the data before SetSnakeData hands it to the snake.
		if (mLoadingSnakeGrowth.ContainsKey(elementId))
		{
			PsMapElementGrowth psMapElementGrowth = mLoadingSnakeGrowth[elementId];
			snakeData.updateLength(psMapElementGrowth.radius, psMapElementGrowth.length, (int)psMapElementGrowth.hp);
			mLoadingSnakeGrowth.Remove(elementId);
		}
		snakeBase.SnakeKillNum = psMapRole.killNum;
		snakeBase.SetSnakeData(snakeData);
		if (psMapRole.snake.wing.Length > 0)
		{
			part = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapRole.snake.wing, psMapRole.snake.winglevel);
			snakeData.mWingLevel = psMapRole.snake.winglevel;
		}
		if (psMapRole.snake.dash_effect.Length > 0)
		{
			speedAction = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapRole.snake.dash_effect, 1);
		}
		if (psMapRole.snake.pendant.Length > 0)
		{
			empty = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapRole.snake.pendant, psMapRole.snake.pendantlevel);
		}
		if (psMapRole.snake.holy_clothes.Length > 0)
		{
			string speedEffect2 = Singleton<DressDataManager>.Instance.GetSpeedEffect(psMapRole.snake.holy_clothes, psMapRole.snake.holy_clotheslevel);
			snakeBase.SetBodyEffectID(speedEffect2);
		}
		snakeBase.SetPart(part, speedAction, empty);
		PsSnakePath psSnakePath = psMapRole.snake.paths[0];
		// A pending move is newer than the role's path, so it is used as the start position when
		// present.
		if (mLoadingSnakeMove.ContainsKey(elementId))
		{
			PsElementMove psElementMove = mLoadingSnakeMove[elementId];
			snakeBase.InitPosAndDir(psElementMove.x, psElementMove.y, psElementMove.directX, psElementMove.directY);
			mLoadingSnakeMove.Remove(elementId);
		}
		else
		{
			snakeBase.InitPosAndDir(psSnakePath.x, psSnakePath.y, psSnakePath.directX, psSnakePath.directY);
		}
		if (FightSceneBase._FightType != PsRoomType.PUBG)
		{
			mMiniMapProxy.AddSnakeItem(snakeBase, Singleton<FactoryGameObject>.Instance.mMiniMapTemplent);
		}
		List<PsAttributeInfo> attributes = psMapRole.element.attributes;
		int count = attributes.Count;
		for (int i = 0; i < count; i++)
		{
			snakeBase.UpdateAttribute(attributes[i]);
		}
		if (part != null && part.Length > 0)
		{
			snakeBase.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snakeBase, false, true));
		}
		else
		{
			snakeBase.SetNameUI(NamePanelProxy.Instance.AddSnakeNameUI(snakeBase));
		}
		// The local snake becomes the radar's own snake; every other snake gets a radar marker.
		if (mRadarProxy != null)
		{
			if (elementId.Equals(Singleton<PlayerInfoManager>.Instance.RoleId))
			{
				mRadarProxy.SetSelfSnakeBase(snakeBase);
			}
			else
			{
				mRadarProxy.AddRadarUI(snakeBase);
			}
		}
		if (mLoadingSnakeSpeedState.ContainsKey(elementId))
		{
			if (mLoadingSnakeState.ContainsKey(elementId))
			{
				snakeBase.isSpeedUp = false;
			}
			else
			{
				snakeBase.isSpeedUp = mLoadingSnakeSpeedState[elementId];
			}
			mLoadingSnakeSpeedState.Remove(elementId);
		}
		else
		{
			snakeBase.isSpeedUp = false;
		}
		mSnakeBaseMap.Add(elementId, snakeBase);
		mSnakeBaseID.Add(elementId);
		// A pending false state means the death arrived before the load, so the snake is killed
		// right after registration and the entry is removed. A true entry is left in place, so
		// CheckPubgDie keeps returning true for this id.
		if (mLoadingSnakeState.ContainsKey(elementId) && !mLoadingSnakeState[elementId])
		{
			snakeBase.isSpeedUp = false;
			snakeBase.OnDie();
			snakeBase.SetTools(null, PsStateType.STATE_MINEUSABLE);
			mLoadingSnakeState.Remove(elementId);
		}
		if (mLoadingAttribute.ContainsKey(elementId))
		{
			attributes = mLoadingAttribute[elementId];
			count = attributes.Count;
			for (int j = 0; j < count; j++)
			{
				snakeBase.UpdateAttribute(attributes[j]);
			}
			mLoadingAttribute.Remove(elementId);
		}
		if (mLoadingBuff.ContainsKey(elementId))
		{
			List<GcBuffChange> list = mLoadingBuff[elementId];
			count = list.Count;
			for (int k = 0; k < count; k++)
			{
				snakeBase.UpdateBuff(list[k]);
			}
			mLoadingBuff.Remove(elementId);
		}
		// StartCoroutine needs a MonoBehaviour host, so GameManager runs the delayed notification.
		SingletonExtendMono<GameManager>.Instance.StartCoroutine(WatingTime());
	}

	/// <summary>
	/// Waits the shared 0.05 second delay, then signals that a snake load has finished.
	/// </summary>
	private IEnumerator WatingTime()
	{
		yield return waitTime;
		Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_LoadCallBack, null);
	}

	/// <summary>
	/// Starts an asynchronous prefab load whose result goes to SnakeLoadCallBack. An id that is
	/// already registered answers Action_LoadCallBack at once, so the completion signal still
	/// arrives. A missing dress returns with no signal.
	/// </summary>
	private void CreatePlayerSnakes(object obj)
	{
		PsMapRole psMapRole = obj as PsMapRole;
		DressDataManager instance = Singleton<DressDataManager>.Instance;
		if (mSnakeBaseMap.ContainsKey(psMapRole.element.elementId))
		{
			Singleton<EventManager>.Instance.DispachEvent(GameEventDefine.Action_LoadCallBack, null);
			return;
		}
		Dress dress = instance.GetDress(psMapRole.snake.skin);
		if (dress == null)
		{
			GameDebug.LogError(psMapRole.snake.skin + " not found");
			return;
		}
		string skinID = instance.GetSkinID(dress.assert, psMapRole.snake.skinlevel);
		string skinEffectID = instance.GetSkinEffectID(dress.effect, psMapRole.snake.skinlevel);
		// In FIGHT and MATCH rooms, the prefab choice reads mSnakeSelf's camp, so the self snake
		// must already be registered there; other rooms do not touch mSnakeSelf.
		if (FightSceneBase._FightType == PsRoomType.FIGHT || FightSceneBase._FightType == PsRoomType.MATCH)
		{
			if (mSnakeSelf.GetSnakeData().camp == psMapRole.camp)
			{
				// The trailing arguments arrive in SnakeLoadCallBack as objs[0] role, objs[1] skin
				// id and objs[2] skin effect id.
				SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(string.Format("{0}_Snake", skinID), LoadType.Type_SnakeSkin, SnakeLoadCallBack, TextData.Asset_Prefab, psMapRole, skinID, skinEffectID);
			}
			else
			{
				SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(string.Format("{0}_Snake_Team", skinID), LoadType.Type_SnakeSkin, SnakeLoadCallBack, TextData.Asset_Prefab, psMapRole, skinID, skinEffectID);
			}
		}
		else
		{
			SingletonExtendMono<ResourceManager>.Instance.NewLoadResourcesAndInstanceAsync(string.Format("{0}_Snake", skinID), LoadType.Type_SnakeSkin, SnakeLoadCallBack, TextData.Asset_Prefab, psMapRole, skinID, skinEffectID);
		}
	}
}
