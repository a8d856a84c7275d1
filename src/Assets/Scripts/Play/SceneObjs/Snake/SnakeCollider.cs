/// <summary>
/// Gives a snake's game object a kinematic trigger sphere sized from its SnakeBase data, and routes
/// trigger contacts by the other collider's tag. SetSnakeData must run before anything else,
/// because it adds the Rigidbody and SphereCollider and stores the callbacks that SetRadius and the
/// trigger handlers use. Towers from another camp tagged "Build" show a warning effect while
/// touched. Only the player's own snake forwards "Guide" and "SceneCollider" contacts to the
/// callbacks.
/// </summary>
public class SnakeCollider : UnityEngine.MonoBehaviour {
	public SnakeBase mData;
	OnTrigger mTriggerEnter;
	OnTrigger mTriggerExit;
	UnityEngine.SphereCollider mSphereCollider;

	public SnakeCollider() {
	}

	public void SetRadius(float r) {
		if(this.mData.GetElementType() == Protocol.PsElementType.MONSTER) {
			return;
		}

		this.mSphereCollider.radius = this.mData.GetR();
	}

	public void SetSnakeData(SnakeBase data, OnTrigger enter, OnTrigger exit) {
		this.mData = data;
		UnityEngine.Rigidbody v_rigidbody = this.gameObject.AddComponent<UnityEngine.Rigidbody>();
		v_rigidbody.useGravity = false;
		v_rigidbody.mass = 100000f;
		// Kinematic means physics forces never move the body. The Rigidbody still lets this
		// collider raise trigger messages.
		v_rigidbody.isKinematic = true;
		v_rigidbody.collisionDetectionMode = UnityEngine.CollisionDetectionMode.Discrete;
		this.mSphereCollider = this.gameObject.AddComponent<UnityEngine.SphereCollider>();
		if(this.mData.GetElementType() == Protocol.PsElementType.MONSTER) {
			// The radius works out to SnakeInitR: with R 4 and SnakeInitR 2, 4 / (4 / 2) = 2. If R
			// is 0 the result is NaN.
			this.mSphereCollider.radius = this.mData.GetR() / (this.mData.GetR() / GameConfig.SnakeInitR);
		}
		else {
			this.mSphereCollider.radius = data.GetR();
		}
		
		this.mTriggerExit = exit;
		this.mTriggerEnter = enter;
	}

	void OnTriggerEnter(UnityEngine.Collider collision) {
		var v_tag = collision.tag;
		if(v_tag.Equals ("Build")) {
			var v_selfObj = FrameBase.Singleton<FactoryGameObject>.Instance.GetSelfObject (collision.gameObject.name);
			if(v_selfObj == null) {
				return;
			}

			var v_tower = v_selfObj.mObj as Tower;
			// Towers in the snake's own camp get no warning.
			if (v_tower.mData.camp == this.mData.GetRoleCamp ()) {
				return;
			}

			v_tower.ShowWraingEffect ();
		}
		else if(v_tag.Equals("Crystal") || v_tag.Equals("Tower") || v_tag.Equals("Boxes") || v_tag.Equals("Bullet")) {
			return;
		}
		else if(v_tag.Equals("Guide")) {
			if(this.mData.IsSelf && this.mTriggerEnter != null) {
				this.mTriggerEnter(collision);
			}
		}
		else if(this.mData.IsSelf && this.mTriggerEnter != null &&v_tag.Equals("SceneCollider")) {
			this.mTriggerEnter(collision);
		}
	}

	void OnTriggerExit(UnityEngine.Collider collision) {
		var v_tag = collision.tag;
		if(v_tag.Equals ("Build")) {
			var v_selfObj = FrameBase.Singleton<FactoryGameObject>.Instance.GetSelfObject (collision.gameObject.name);
			if(v_selfObj == null) {
				return;
			}

			var v_tower = v_selfObj.mObj as Tower;
			// No camp check here, so exit hides the effect for any tower.
			v_tower.HidenWraingEffect ();
		}
		else if(v_tag.Equals("Crystal") || v_tag.Equals("Tower") || v_tag.Equals("Boxes") || v_tag.Equals("Bullet")) {
			return;
		}
		else if(this.mData.IsSelf && this.mTriggerExit != null && v_tag.Equals("SceneCollider")) {
			this.mTriggerExit(collision);
		}
	}
}
