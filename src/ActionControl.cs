/*
 * Drives one animated 2D actor: its animation-tree playback, per-frame movement, facing, draw
 * depth, sounds and screen shake. Public entry methods such as Move, Stand, Attack, UnderAttack,
 * DeathFly and Init each set an integer status and a move type, choose a stop point and start an
 * animation with an end callback. Update then advances either a straight constant-speed walk or a
 * parabolic flight toward that stop point, and every step goes through WalkStep, which clamps to
 * the level range and camera. Animation callbacks and arrival at the stop point return the actor
 * to its default action and run the single queued ModelCommand, if any.
 */
using UnityEngine;
using System.Collections;
using EasyMotion2D;
using System.Collections.Generic;

/// <summary>
/// Status values assigned in this class: 1 stand, 2 move, 6 ground hit, 7 air hit, 8 death, 9 init,
/// 10 win, 11 intermission, and for Attack whatever attackType the caller passes; CanMove and
/// LateUpdate treat 4 and 5 as attack and skill.
/// </summary>
public class ActionControl : MonoBehaviour {
	public delegate void DHandler();
	public delegate void DHandlerAttack(int emitterId, ref long StartSessionID);
	public bool m_bCheckCamera = false;
	public bool m_bCheckCameraed = false;
	public bool m_bCheckRangeFly = false;
	/// <summary>
	/// 检查Range
	/// </summary>
	public bool m_bCheckRange = true;
	//当前状态
	public int m_iCurrStatus = 1;
	/// <summary>
	/// Level walk bounds, copied from LevelMgr in InitRange; WalkStep, SetStopRange and UpdateDepth
	/// read it without a null check, so InitRange must run first (Awake does this).
	/// </summary>
	public MoveRange m_Range = null;
	private NearRange m_NearRange = null;
	private AudioSource m_AudioSource = null;
	private ScreenShake m_ScreenShake = null;
	//当前精灵id
	private int m_iActor = 0;
	//当前方向
	private int m_iDir = 1;
	/// <summary>
	/// Name of the action last recorded as playing; PlayAction skips ChangeState when asked for
	/// this same name, so methods that must replay an action clear it to empty first.
	/// </summary>
	private string m_sCurrAction = string.Empty;
	private bool m_bMove = false;
	//x方向的修正值
	public float m_fDirX = 0.0f;
	//y方向修正值
	public float m_fDirY = 0.0f;
	/// <summary>
	/// Target point of the current move; CommonMove, JumpMove, LateUpdate and MoveHandler all stop
	/// at it, and null means no target. SetStopRange clamps it in place, so the Point object is
	/// changed directly.
	/// </summary>
	private Point m_pStopPoint = null;
	//运动的类型  1--匀速度  2--抛物线
	private int m_eMoveType = 0;
	//角度
	private float m_fAngle = 0.0f;
	/// <summary>
	/// Seconds since the current flight launched; JumpMove evaluates the arc formula at this time,
	/// and Fly and UnderAttackMove reset it to 0.
	/// </summary>
	private float m_fTime = 0.0f;
	
	private AnimationTreeIns m_aAnimationTree = null;
	//默认的动作
	private string m_sDefaultAction = "stand";
	private SpriteRenderer m_sRender = null;
	
	private SpriteTransform m_PlayerRoot = null;
	private SpriteTransform m_PlayerYingzi = null;
	private SpriteTransform m_PlayerCanying = null;
	/// <summary>
	/// Guards RegisterMoveHandler so MoveHandler is added to the sprite animation at most once
	/// until UnRegisterMoveHandler clears the flag.
	/// </summary>
	private bool m_bRegisterMoveHandler = false;

	/// <summary>
	/// Root-bone x from the previous animation frame; MoveHandler turns the difference into a world
	/// step, and StateChange resets it when a new clip plays.
	/// </summary>
	private float m_LastRootX = 0.0f;
	private DHandlerAttack m_dAttackHandler = null;
	private DHandler m_dBeginStateHandler = null;
	private DHandler m_dAttackEndHandler = null;
	private DHandler m_dDeathEndHandler = null;
	private DHandler m_dEndHandler = null;
	
	/// <summary>
	/// Cleared by EndHandler and AttackEndHandler and returned by ValidAttacking.
	/// </summary>
	private bool m_bAttacking = false;
	
	private float m_fSpeed = 300.0f;

	private int m_iAttackAreaId = -1;
	private int m_iUnderAttackId = -1;
	//记录击飞的开始时间
	private long m_lUnderMoveTime = 0;
	
	//飞行服务
	private float m_fG = 10.0f;

	private SceneControl m_sScenControl = null;
	
	//当前移动的距离
	private float m_fMoveDis = 0.0f;
	
	/// <summary>
	/// While true, CommandProcess refuses to pop the queue, so a queued command waits until the
	/// running move or animation clears this flag on completion.
	/// </summary>
	private bool m_bProcessing = false;
	//是否加载完成过treeName
	private bool m_bTreeLoaded = false;
	//动作的名字
	public string m_sTreeName = string.Empty;
	//技能是否允许移动调整	
	private bool m_bSkillMove = false;
	//最后一帧移动处理
	private bool m_bLastUpdateMove = false;
	//抛物线针对的两点的中心点
	private float m_fXParabolaCenter = 0;
	private string m_sCurrTreeState = null;
	/// <summary>
	/// Number of sounds played by AudioHandler during the animation state stored in
	/// m_sCurrTreeState; reset whenever the state name changes.
	/// </summary>
	private int m_iAutoCount = 0;
	private AudioClip m_UnderDownClip = null;
	private AudioClip m_RoarClip1 = null;
	private AudioClip m_RoarClip2 = null;
	private AudioClip m_RoarClip3 = null;
	private AudioClip m_RoarClip4 = null;
	private EasyMotion2D.Camera2D m_Camera2D = null;
	
	// 自动移动
	private MoveControl mMC = null;
	private AttackControl mAC = null;
	private bool mbMoveRandom = false;
	public bool MoveRandom {
		get {
			return mbMoveRandom;
		}
		set {
			mbMoveRandom = value;
		}
	}
	
	bool m_bDepthLimit = true;
	bool m_bFlyXMove = true;
	bool m_bFlyYMove = true;

	/// <summary>
	/// Used both as facing vectors and directly as the renderer localScale, so the x sign mirrors
	/// the sprite horizontally while y stays 1.
	/// </summary>
	private Vector2 m_v2Left = new Vector2(-1, 1);
	private Vector2 m_v2Right = new Vector2(1, 1);
	/// <summary>
	/// Holds ModelCommand objects. Every Add*Command method clears it before pushing, so it never
	/// holds more than one command.
	/// </summary>
	private ArrayList m_aCommands = new ArrayList();
	/// <summary>
	/// Launch position of a parabolic flight; JumpMove measures the arc from here, and MoveHandler
	/// uses its y for the shadow transform during flight.
	/// </summary>
	private Vector3 m_vOldPoint = Vector3.zero;
	private SpriteAnimationComponent m_SpriteAnimationComponent = null;
	private float m_fScaleZoom = 1.0f;
	/// <summary>
	/// Cached height from GetHeight; 0 means not yet read.
	/// </summary>
	private float mfHeight = 0.0f;
	private bool mRegisterEvent = false;
	
	void Awake() {
		m_sRender = gameObject.GetComponent<SpriteRenderer>();
		InitRange();
		m_AudioSource = gameObject.GetComponent<AudioSource>();
		m_ScreenShake = GameObject.Find("Camera2D").GetComponent<ScreenShake>();
		m_Camera2D = GameObject.Find("Camera2D").GetComponent<EasyMotion2D.Camera2D>();
		// A status of 9 set in the inspector survives Awake; any other starting value is forced to
		// the standing status 1.
		if (m_iCurrStatus != 9) {
			m_iCurrStatus = 1;
		}
		//改变声音状态
		string stateValue = PlayerPrefs.GetString("Music_Effect");
		// The effect-sound preference is read once here; later volume changes arrive through the
		// MusicEffect event subscribed below.
		if (!string.IsNullOrEmpty(stateValue) && stateValue.Equals("Off")) {
			//关闭此actoion声音
			m_AudioSource.mute = true;
		}
		
		// This subscription must stay paired with the unsubscribe in OnDestroy, or the singleton
		// keeps calling into a destroyed component.
		Singleton<Client>.Instance.MusicEffect += ChangeAudioSourceState;

		mMC = gameObject.GetComponent<MoveControl>();
		mAC = gameObject.GetComponent<AttackControl>();
	}
	
	void OnDestroy() {
		if(m_aAnimationTree != null && m_aAnimationTree.m_SpriteAnimation != null){
			m_aAnimationTree.m_SpriteAnimation.onAnimationStateChange -= StateChange;
		}
		
		Singleton<Client>.Instance.MusicEffect -= ChangeAudioSourceState;
	}
	
	private void ChangeAudioSourceState(float val) {
		if (m_AudioSource != null) {
			m_AudioSource.volume = val;
		}
	}

	public void InitRange() {
		m_Range = LevelMgr.gMoveRange;
		m_NearRange = LevelMgr.gNearRange;
	}

	void Start() {
		UpdateDepth();
	}
	
	void Update() {
		if (!m_bDepthLimit)
		{
			// Depth limiting is turned back on once the actor's y is above zero; UpdateDepth then
			// uses the near-range depth table instead of raw y.
			if(transform.position.y > 0)
			{
				m_bDepthLimit = true;
			}
		}
		if(m_bMove) {
			float fx = 0;
			float fy = 0;
			float deltaTime = Time.deltaTime;
			if(m_eMoveType == 1) {
				//直线
				CommonMove(out fx, out fy, deltaTime);
			} else {
				//抛物线
				JumpMove(out fx, out fy, deltaTime);
			}
			// CommonMove or JumpMove may have ended the move and cleared m_bMove this frame, after
			// snapping or calling end handlers, so the step is applied only if motion is still
			// active.
			if(m_bMove) {
				WalkStep(fx, fy);
			}
		}
		if(m_aAnimationTree != null) {
			m_aAnimationTree.Update();
		}
	}
	
	public float GetHeight() {
		// Because 0 doubles as the not-cached marker, a renderer whose height is really 0 is
		// re-read on every call.
		if (mfHeight == 0.0f) {
			mfHeight = m_sRender.boundingAABB.position.height;
		}
		return mfHeight;
	}

	/// <summary>
	/// Evaluates the launch equations at elapsed time t from m_vOldPoint, x = x0 +
	/// dirX·v·cos(angle)·t and y = y0 + v·sin(angle)·t − g·t²/2, and returns the difference from
	/// the current position as this frame's step. For example, v 300, angle 45°, dirX 1 and t 0.1
	/// put x about 21.2 past the launch x. Once an axis reaches the stop point that axis is frozen
	/// through m_bFlyXMove or m_bFlyYMove.
	/// </summary>
	private void JumpMove(out float fx, out float fy, float a_fdeltaTime) {
		m_fTime += a_fdeltaTime;
		fx = 0.0f;
		fy = 0.0f;
		if (m_bFlyXMove)
		{
			fx = m_vOldPoint.x + m_fDirX * m_fSpeed * Mathf.Cos(m_fAngle * Mathf.Deg2Rad) * m_fTime - transform.position.x;
		}
		if (m_bFlyYMove)
		{
			fy = m_vOldPoint.y + (m_fSpeed * Mathf.Sin(m_fAngle * Mathf.Deg2Rad) * m_fTime - m_fG * m_fTime * m_fTime / 2) - transform.position.y;

		}
		//速度方向不改变的检测
		//向右运动
		if(m_fDirX > 0.0f && m_pStopPoint != null) {
			// The x step is clamped so the actor lands exactly on the stop x instead of passing
			// it; horizontal flight then ends.
			if(transform.position.x + fx > m_pStopPoint.x) {
				fx = m_pStopPoint.x - transform.position.x;
				m_bFlyXMove = false;
			}
		}
		
		//向左运动
		if(m_fDirX < 0.0f && m_pStopPoint != null) {
			if(transform.position.x + fx < m_pStopPoint.x) {
				fx = m_pStopPoint.x - transform.position.x;
				m_bFlyXMove = false;
			}
		}
		// m_fXParabolaCenter splits the flight. A stop x on the near side of the midpoint is
		// reached while the arc is still rising, so crossing up through stop y ends vertical
		// motion. A stop x beyond the midpoint is reached while falling, so dropping below stop y
		// ends it. Falling below the launch height always ends it.
		if(m_pStopPoint != null) {
			//y方向速度为顺方向
			if(transform.position.y + fy < m_vOldPoint.y || 
				(m_fDirX > 0 && m_pStopPoint.x <= m_fXParabolaCenter && transform.position.y + fy >= m_pStopPoint.y ||
				 (m_fDirX > 0 && m_pStopPoint.x > m_fXParabolaCenter && transform.position.y + fy < m_pStopPoint.y) ||
				 (m_fDirX < 0 && m_pStopPoint.x >= m_fXParabolaCenter && transform.position.y + fy >= m_pStopPoint.y) ||
				 (m_fDirX < 0 && m_pStopPoint.x < m_fXParabolaCenter && transform.position.y + fy < m_pStopPoint.y))) {
				//这种情况说明y方向上与目标相交 y方向上目标点为交点
				//结束动作 修改y方向数据
				fy = m_pStopPoint.y - transform.position.y;
				//结束运动
				m_bFlyYMove = false;
			}
		}
		//x方向向右运动  走到停下点
		if(m_pStopPoint == null || (Mathf.Approximately(fx, 0) && Mathf.Approximately(fy, 0)))
		{
			// Both axes have finished (each step is about 0), so the actor is snapped to the exact
			// stop point. Status 9 then finishes the init sequence and status 8 finishes the death
			// sequence.
			if (m_pStopPoint != null) {
				//停止x方向
				m_vOldPoint.x = m_pStopPoint.x;
				//停止y方向
				m_vOldPoint.y = m_pStopPoint.y;
				transform.position = m_vOldPoint;
			}
			m_bMove = false;
			m_pStopPoint = null;
			if (m_iCurrStatus == 9) {
				InitEndHandler();
			}
			if (m_iCurrStatus == 8) {
				DeathEndHandler();
			}
		}
	}
	
	/// <summary>
	/// Turns off the camera clamp and performs the common state reset; it does not call the stored
	/// death callback.
	/// </summary>
	public void DeathHandler() {
		m_bCheckCamera = false;
		EndHandler();
	}

	/// <summary>
	/// Straight-line step of direction × speed × deltaTime; for example direction (0.6, 0.8), speed
	/// 300 and deltaTime 0.02 give (3.6, 4.8). Each axis snaps to the stop point's coordinate when
	/// the next step would reach or pass it, or when that direction component is within 0.001 of
	/// zero.
	/// </summary>
	private void CommonMove(out float fx, out float fy, float a_fdeltaTime) {
		fx = m_fDirX * m_fSpeed * a_fdeltaTime;
		fy = m_fDirY * m_fSpeed * a_fdeltaTime;
		if(m_pStopPoint != null) {
			//确定运动的停止点
			float xx = transform.position.x + fx;
			float yy = transform.position.y + fy;
			//速度向右为正 达到停止点 速度向左为负 达到停止点 或者速度为0.001 直接为目标坐标
			if( ((m_fDirX >= 0 && xx >= m_pStopPoint.x) ||
				(m_fDirX <= 0 && xx <= m_pStopPoint.x) || 
				Mathf.Abs(m_fDirX) <= 0.001f)) {
				fx = m_pStopPoint.x - transform.position.x;
			}
			//y轴速度向上为正 达到停止点 y轴速度向下为负 达到停止点
			if( ((m_fDirY >= 0 && yy >= m_pStopPoint.y) || 
				(m_fDirY <= 0 && yy <= m_pStopPoint.y) ||
				Mathf.Abs(m_fDirY) <= 0.001f)) {
				fy = m_pStopPoint.y - transform.position.y;
			}
			//x位移量与y位移量 达到目标点
			if(Mathf.Approximately(fx, 0) && Mathf.Approximately(fy, 0)) {
				//转变停留状态
				m_pStopPoint = null;
				m_bMove = false;
				
				if(m_iCurrStatus == 9) {
					InitEndHandler();
					return;
				}
				if(m_iCurrStatus == 2 || m_iCurrStatus == 3) {
					// m_bProcessing must be cleared before CommandProcess, which does nothing
					// while it is set.
					m_bProcessing = false;
					if(m_aCommands.Count > 0) {
						CommandProcess();
						return;
					}
					m_iCurrStatus = 1;
					m_sCurrAction = string.Empty;
					PlayAction(m_sDefaultAction, null, null);
					SetDir(CurrDir().x, CurrDir().y);
				}
			}
		}
	}
	
	/// <summary>
	/// 攻击或技能状态下 最后一帧的匀速移动
	/// </summary>
	void LateUpdate() {
		// Runs only after AddStopPointMove armed it, while in status 4 or 5 with straight-line
		// movement. Unlike CommonMove, a zero direction component is not snapped to the target
		// coordinate.
		if(!m_bLastUpdateMove || (CurrStatus != 4 && CurrStatus != 5) || m_eMoveType != 1) {
			return;
		}
		float deltaTime = Time.deltaTime;
		float fx = m_fDirX * m_fSpeed * deltaTime;
		float fy = m_fDirY * m_fSpeed * deltaTime;
		if(m_pStopPoint != null) {
			float posX = transform.position.x;
			float posY = transform.position.y;
			//到达停止点时 直接移动到目标坐标
			if((m_fDirX > 0 && posX + fx >= m_pStopPoint.x) || (m_fDirX < 0 && posX + fx <= m_pStopPoint.x)) {
				fx = m_pStopPoint.x - posX;
			}
			if((m_fDirY > 0 && posY + fy >= m_pStopPoint.y) || (m_fDirY < 0 && posY + fy <= m_pStopPoint.y)) {
				fy = m_pStopPoint.y - posY;
			}
			// Reaching the stop point on both axes disarms this extra movement until
			// AddStopPointMove is called again.
			if(Mathf.Approximately(fx, 0) && Mathf.Approximately(fy, 0)) {
				m_pStopPoint = null;
				m_bLastUpdateMove = false;
			}
		}
		if(m_bLastUpdateMove) {
			WalkStep(fx, fy);
		}
	}
	
	public string DefaultAction {
		get {
			return m_sDefaultAction;
		}
		set {
			m_sDefaultAction = value;
		}
	}
	
	//子类调用load完成actor的加载
	public void LoadTree(string treeName, int actor, string sDebody, string sDewepon, string sbody, string swepon, string downClip, bool isBlackSprite = false, params string[] nodeNames) {
		m_sTreeName = treeName;
		// A null or empty tree name skips all animation setup, leaving m_aAnimationTree as it was.
		if(m_sTreeName != null && m_sTreeName != string.Empty) {
			m_aAnimationTree = Singleton<AnimationTreeMgr>.Instance.Load(m_sTreeName);
			m_aAnimationTree.m_SpriteAnimation = gameObject.GetComponent<SpriteAnimation>();
			//判断是否被实例化 或者actor发生变化
			if(m_bTreeLoaded || m_iActor != actor) {
				//加载装备替换的资源
				if (!isBlackSprite) {
					m_aAnimationTree.SetDefaultEquip(sDebody, sDewepon);
					m_aAnimationTree.SetEquip(sbody, swepon);
				}
				m_aAnimationTree.Start(actor, isBlackSprite, nodeNames);
				m_iActor = actor;
				m_bTreeLoaded = true;
				// After a restart the action that was playing before is reapplied so the visible
				// state carries over to the new actor.
				if (m_sCurrAction != null && m_sCurrAction != string.Empty) {
					m_aAnimationTree.ChangeState(m_sCurrAction, null, null);
				}
			}
			m_iActor = actor;
			// mRegisterEvent keeps StateChange from being added to onAnimationStateChange more
			// than once across repeated LoadTree calls.
			if (!mRegisterEvent) {
				m_aAnimationTree.m_SpriteAnimation.onAnimationStateChange += StateChange;
				mRegisterEvent = true;
			}
			
		}
		// An empty name or "0" means no falling sound; otherwise the name becomes the bundle path
		// "Assets/Resources/<name>.wav".
		if (downClip != null && !string.IsNullOrEmpty(downClip) && downClip != "0") {
			downClip = "Assets/Resources/" + downClip + ".wav";
			m_UnderDownClip = Singleton<Client>.Instance.BundleManager.LoadBundleResource(downClip, string.Empty, true, typeof(Object)) as AudioClip;
		}
	}
	
	public void SetRoar(string roar1, string roar2, string roar3, string roar4) {
		//声音的名字 
		//userData  传递的参数
		List<string> list = new List<string>();
		// userData keeps all four raw names in fixed order, including empty or "0" ones, so
		// SetRoarCallback can read indexes 0 to 3 as roars 1 to 4; only the usable names become
		// download paths in list.
		List<string> userData = new List<string>();
		userData.Add(roar1);
		userData.Add(roar2);
		userData.Add(roar3);
		userData.Add(roar4);
		if(!string.IsNullOrEmpty(roar1) && roar1 != "0") {
			list.Add("Assets/Resources/" + roar1 + ".wav");
		}
		
		if(!string.IsNullOrEmpty(roar2) && roar2 != "0") {
			list.Add("Assets/Resources/" + roar2 + ".wav");
		}
		
		if(!string.IsNullOrEmpty(roar3) && roar3 != "0") {
			list.Add("Assets/Resources/" + roar3 + ".wav");
		}
		
		if(!string.IsNullOrEmpty(roar4) && roar4 != "0") {
			list.Add("Assets/Resources/" + roar4 + ".wav");
		}

		Singleton<Client>.Instance.BundleManager.DownLoadBundlesAndDependency(list, SetRoarCallback, userData);
	}
	
	private void SetRoarCallback(object userData) {
		// Unity's overloaded equality makes a destroyed component compare equal to null, so a
		// download finishing after the actor is gone is ignored.
		if (this == null || this.gameObject == null) {
			return;
		}
		if (userData == null) {
			return;
		}
		List<string> userDataList = userData as List<string>;
		
 		string roar1 = userDataList[0];
		string roar2 = userDataList[1];
		string roar3 = userDataList[2];
		string roar4 = userDataList[3];
		
		if (!string.IsNullOrEmpty(roar1) && roar1 != "0") {
			m_RoarClip1 = Singleton<Client>.Instance.BundleManager.LoadBundleResource("Assets/Resources/" + roar1 + ".wav", string.Empty, true, typeof(Object)) as AudioClip;
		}
		
		if (!string.IsNullOrEmpty(roar2) && roar2 != "0") {
			m_RoarClip2 = Singleton<Client>.Instance.BundleManager.LoadBundleResource("Assets/Resources/" + roar2 + ".wav", string.Empty, true, typeof(Object)) as AudioClip;
		}
		
		if (!string.IsNullOrEmpty(roar3) && roar3 != "0") {
			m_RoarClip3 = Singleton<Client>.Instance.BundleManager.LoadBundleResource("Assets/Resources/" + roar3 + ".wav", string.Empty, true, typeof(Object)) as AudioClip;
		}
		
		if (!string.IsNullOrEmpty(roar4) && roar4 != "0") {
			m_RoarClip4 = Singleton<Client>.Instance.BundleManager.LoadBundleResource("Assets/Resources/" + roar4 + ".wav", string.Empty, true, typeof(Object)) as AudioClip;
		}
	}

	/// <summary>
	/// Removes and returns the head of the queue, or returns null when it is empty.
	/// </summary>
	private ModelCommand PopCommand() {
		ModelCommand command = null;
		if(m_aCommands.Count > 0) {
			command = m_aCommands[0] as ModelCommand;
			m_aCommands.RemoveAt(0);
		}
		return command;
	}

	/// <summary>
	/// Facing is read from m_iDir, so zero counts as right.
	/// </summary>
	public Vector2 CurrDir() {
		if (m_iDir >= 0) {
			return m_v2Right;
		} else {
			return m_v2Left;
		}
	}
	
	public Vector2 LeftDir {
		get {
			return m_v2Left;
		}
	}
	
	public Vector2 RightDir {
		get {
			return m_v2Right;
		}
	}
	
	private void PushCommand(ModelCommand command) {
		m_aCommands.Add(command);
	}
	
	/// <summary>
	/// Runs the queued command unless a move or animation is still marked as processing. The stop
	/// point is cleared first so the new command starts without the old target. Type 1 is skipped
	/// when already standing, and a command of any other type is consumed without effect.
	/// </summary>
	private void CommandProcess() {
		if(m_bProcessing == true) {
			return;
		}
		ModelCommand command = PopCommand();
		if(command != null) {
			int type = command.type;
			m_pStopPoint = null;
			switch(type) {
			case 1://stop
				if(m_iCurrStatus != 1)
				{
					Stand(command.action, command.direction);
				}
				
				break;
			case 2://move
				Move(command.action, command.speed, command.direction, command.stop_point, null);
				break;
			case 4:
				Attack(command.action, command.attack_type, command.direction, command.is_move, null, null, null);
				break;
			case 5://skill move
				SkillMove(command.speed, command.direction, command.stop_point);
				break;
			case 6:
				SkillStand(command.direction);
				break;
			}
			return;
		}
	}
	//暂停播放动画
	public void StopAction(float time)
	{
		// Only the attack status 4 can be paused; in any other status the call does nothing.
		if(m_iCurrStatus == 4 && m_aAnimationTree != null)
		{
			m_aAnimationTree.Pause(time);
		}
	}
	//攻击动作处于执行中
	public bool Attacking() {
		if(m_iCurrStatus == 4) {
			return true;
		} 
		return false;
	}
	//技能允许移动
	public bool BSkillMove {
		get {
			return m_bSkillMove;
		}
		set {
			m_bSkillMove = value;
		}
	}
	/// <summary>
	/// 获取当前动画的名字
	/// </summary>
	public string AnimationTreeState {
		get {
			if(m_aAnimationTree != null && m_aAnimationTree.m_CurrentState != null) {
				return m_aAnimationTree.m_CurrentState.mNode.m_Name;
			}
			return null;
		}
	}
	/// <summary>
	/// 动画树
	/// </summary>
	public AnimationTreeIns tree {
		get {
			return m_aAnimationTree;
		}
	}
	/// <summary>
	/// 角色移动状态(可见范围内的移动)  注意与SpriteMove的移动状态的区别
	/// </summary>
	public bool Moveing {
		get {
			return m_bMove;
		}
		set {
			m_bMove = value;
		}
	}
	/// <summary>
	/// 判断是否为有效的攻击
	/// </summary>
	public bool ValidAttacking {
		get{
			return m_bAttacking;
		}
	}
	/// <summary>
	/// 角色此时状态
	/// </summary>
	public int CurrStatus {
		get {
			return m_iCurrStatus;
		}
		set {
			m_iCurrStatus = value;
		}
	}
	/// <summary>
	/// 角色是否可以移动
	/// </summary>
	/// <returns></returns>
	public bool CanMove(string action, float speed, Vector3 vdir) {
		// Attack, skill, hit and death statuses block movement. In the move statuses 2 and 3, a
		// request for the same action, speed and direction also returns false, so an identical
		// move is not restarted.
		if((m_iCurrStatus == 4) ||
			(m_iCurrStatus == 6) ||
			(m_iCurrStatus == 8) ||
			(m_iCurrStatus == 7) ||
			(m_iCurrStatus == 5)) {
			return false;
		}
		if(m_iCurrStatus == 3 || m_iCurrStatus == 2) {
			if(m_sCurrAction == action && m_fSpeed == speed && m_fDirX == vdir.x && m_fDirY == vdir.y) {
				return false;
			}
		}
		
		
		return true;
	}
	
	public bool CanMove() {
		if((m_iCurrStatus == 4) ||
			(m_iCurrStatus == 6) ||
			(m_iCurrStatus == 8) ||
			(m_iCurrStatus == 7) ||
			(m_iCurrStatus == 5)) {
			return false;
		}
		return true;
	}
	/// <summary>
	/// 播放动作
	/// </summary>
	/// <param name='action'>
	/// Action.
	/// </param>
	/// <param name='startHandler'>
	/// AnimationHandler.
	/// </param>
	/// <param name='endHandler'>
	/// End handler.
	/// </param>
	public void PlayAction(string action, AnimationTrigger startHandler, AnimationTrigger endHandler) {
		// Matching on m_sCurrAction lets repeated requests for the running action leave it alone.
		// ForcePlayAction bypasses this check, and PlayActionEx also records the name.
		if(m_sCurrAction != action && m_aAnimationTree != null) {
			m_aAnimationTree.ChangeState(action, startHandler, endHandler);
		}
	}
	/// <summary>
	/// 播放动作
	/// </summary>
	/// <param name='action'>
	/// Action.用于消息的处理
	/// </param>
	/// <param name='startHandler'>
	/// Start handler.
	/// </param>
	/// <param name='endHandler'>
	/// End handler.
	/// </param>
	public void PlayActionEx(string action, AnimationTrigger startHandler, AnimationTrigger endHandler) {
		PlayAction(action, startHandler, endHandler);
		m_sCurrAction = action;
	}

	/// <summary>
	/// 播放动作
	/// </summary>
	/// <param name='action'>
	/// Action.
	/// </param>
	/// <param name='startHandler'>
	/// Start handler.
	/// </param>
	/// <param name='endHandler'>
	/// End handler.
	/// </param>
	public void ForcePlayAction(string action, AnimationTrigger startHandler, AnimationTrigger endHandler) {
		if(m_aAnimationTree != null) {
			m_aAnimationTree.ChangeState(action, startHandler, endHandler);
		}
	}
	/// <summary>
	/// 强制结束
	/// </summary>
	public void ForceEnd() {
		if(m_aAnimationTree != null) {
			m_aAnimationTree.ForceEnd();
		}
		
		// Clearing the recorded action lets the next PlayAction with the same name replay it.
		m_sCurrAction = string.Empty;
	}
	/// <summary>
	/// 设置状态
	/// </summary>
	public void SetStatue(int state) {
		// Zero and negative states are ignored, so the current status is kept.
		if (state > 0) {
			m_iCurrStatus = state;
		}
	}
	/// <summary>
	/// 修改精灵的深度信息
	/// </summary>
	public void UpdateDepth() {
		if (m_sRender == null) {
			m_Range = LevelMgr.gMoveRange;
			m_NearRange = LevelMgr.gNearRange;
		}
		float yPos = transform.position.y;
		// With depth limiting, y is capped at the range top before the near-range lookup, so
		// positions above the walk area share the top depth. Without it the integer part of y is
		// used directly.
		if(SpriteRender != null && m_NearRange != null){
			if (m_bDepthLimit)
			{
				SpriteRender.depth = m_NearRange.CalNearDepth(yPos < m_Range.top ? yPos : m_Range.top);
			} else {
				SpriteRender.depth = (int)yPos;
			}
		}
	}
	/// <summary>
	/// 添加移动指令
	/// </summary>
	public void AddMoveCommand(string action, float speed, Vector3 direction, Point stopPoint, int moveType) {
		//去除上一个指令
		m_aCommands.Clear();
		ModelCommand command = new ModelCommand();
		command.type = 2;
		command.speed = speed;
		command.action = action;
		command.direction = direction;
		command.stop_point = stopPoint;
		command.move_type = moveType;

		// Move-type commands are queued, but CommandProcess only runs them when a running move,
		// attack, skill or hit ends.
		PushCommand(command);
	}
	/// <summary>
	/// 添加服务器端技能移动指令
	/// </summary>
	public void AddSkillMoveCommand(float speed, Vector3 direction, Point stopPoint) {
		//去除上一个指令
		m_aCommands.Clear();
		ModelCommand command = new ModelCommand();
		command.type = 5;
		command.speed = speed;
		command.direction = direction;
		command.stop_point = stopPoint;
		PushCommand(command);
	}
	
	/// <summary>
	/// 添加停止指令
	/// </summary>
	public void AddStopCommand(string action, Vector3 vdir) {
		m_aCommands.Clear();
		ModelCommand command = new ModelCommand();
		command.type = 1;
		command.action = action;
		command.direction = vdir;
		PushCommand(command);
	}
	/// <summary>
	/// 添加服务器端技能停止指令
	/// </summary>
	public void AddSkillStopCommand(Vector3 vdir) {
		// Only accepted while a movable skill is active; otherwise the request is dropped and the
		// queue is left untouched.
		if (CurrStatus == 5 && m_bSkillMove) {
			m_aCommands.Clear();
			ModelCommand command = new ModelCommand();
			command.type = 6;
			command.direction = vdir;
			PushCommand(command);
		}
	}
	/// <summary>
	/// 添加攻击指令
	/// </summary>
	public void AddAttackCommand(string action, int attackType, Vector3 direction, bool isMove) {
		m_aCommands.Clear();
		ModelCommand command = new ModelCommand();
		command.type = 4;
		command.action = action;
		command.attack_type = attackType;
		command.direction = direction;
		command.is_move = isMove;
		PushCommand(command);
	}
	
	/// <summary>
	/// 清除指令
	/// </summary>
	public void ClearCommands()
	{
		m_aCommands.Clear();
	}
	
	public float Scale {
		get {
			return m_fScaleZoom;
		}
		set {
			m_fScaleZoom = value;
			// Both the renderer and the tree receive the zoom, so the tree must be loaded before
			// this setter runs.
			SpriteRender.scaleFactor = m_fScaleZoom;
			tree.Scale = m_fScaleZoom;
		}
	}
	
	/// <summary>
	/// 初始化动作
	/// </summary>
	public void Init(string action, Vector3 vdir, float speed = 0f, Point stopPoint = null, DHandler endHandler = null) {
		// Entry animation used to place the actor, ending in status 9. With a stop point the
		// direction becomes the unit vector toward it; for example from (0,0) to (30,40) the
		// distance is 50 and the direction is (0.6, 0.8). Movement starts only when speed is above
		// 0, and arrival or the animation end then calls InitEndHandler.
		EndHandler();
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		m_sRender.scaleFactor = m_fScaleZoom;
		//播放动作
		m_aCommands.Clear();
		
		m_fSpeed = speed;
		
		float fx = vdir.x;
		float fy = vdir.y;
		
		m_sRender.scaleFactor = m_fScaleZoom;
		
		//记录停止点
		m_pStopPoint = stopPoint;
		
		//不再移动
		m_bProcessing = false;
		m_aCommands.Clear();
		
		if(stopPoint != null) {
			//走路判断与停止点大小
			m_pStopPoint = stopPoint;
			float width = m_pStopPoint.x - transform.position.x;
			float height = m_pStopPoint.y - transform.position.y;
			float dis = Mathf.Sqrt(width * width + height * height);
			fx = (dis == 0 ? 0 : (width / dis));
			fy = (dis == 0 ? 0 : (height / dis));
			SetStopRange(m_pStopPoint);
			m_bProcessing = true;
		}
		
		SetDir(fx, fy);
		// m_iDir is set from the sign of the given vdir, replacing the value SetDir derived from
		// the computed direction.
		if(vdir.x >= 0)
		{
			m_iDir = 1;
		}else
		{
			m_iDir = -1;
		}
					
		m_eMoveType = 1;
		
		m_bMove = false;
		if(m_fSpeed > 0) {
			m_bMove = true;
		}
		
		m_dEndHandler = endHandler;
		// The recorded action is emptied before PlayAction so the same action name always restarts
		// here.
		m_sCurrAction = string.Empty;
		PlayAction(action, null, InitEndHandler);
		m_sCurrAction = action;
		m_iCurrStatus = 9;
		UpdateDepth();
	}

	/// <summary>
	/// 播放停止动作 
	/// </summary>
	public void InitWaiting(string action, Vector3 vdir) {
		EndHandler();
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		m_sRender.scaleFactor = m_fScaleZoom;
		m_bProcessing = true;
		//播放动作
		m_aCommands.Clear();
		//速度设置为0
		m_fSpeed = 0;
		
		float fx = vdir.x;
		float fy = vdir.y;
		
		//记录停止点
		m_pStopPoint = null;
		
		//不再移动
		m_bProcessing = false;
		m_aCommands.Clear();

		SetDir(fx, fy);
		
		if(vdir.x >= 0)
		{
			m_iDir = 1;
		}else
		{
			m_iDir = -1;
		}
			
		// Move type 0 with m_bMove false: the actor plays the waiting action in place, and no end
		// handler is attached to leave status 9.
		m_eMoveType = 0;
		
		m_bMove = false;
		
		PlayAction(action, null, null);
		m_sCurrAction = action;
		m_iCurrStatus = 9;
		UpdateDepth();
	}
	
	public void Move(string action, float speed, Vector3 dir, Point stopPoint, AnimationTrigger endHandler) {
		EndHandler();
		m_fSpeed = speed;
		
		float fx = dir.x;
		float fy = dir.y;
		
		m_sRender.scaleFactor = m_fScaleZoom;
		//记录停止点
		m_pStopPoint = stopPoint;
		
		//不再移动
		m_bProcessing = false;
		m_aCommands.Clear();
		
		// The stop point is clamped by SetStopRange before the direction is computed, so the walk
		// aims at the clamped target.
		if(stopPoint != null) {
			//走路判断与停止点大小
			m_pStopPoint = stopPoint;
			//设置移动范围
			SetStopRange(m_pStopPoint);
			float width = m_pStopPoint.x - transform.position.x;
			float height = m_pStopPoint.y - transform.position.y;
			float dis = Mathf.Sqrt(width * width + height * height);
			fx = (dis == 0 ? 0 : (width / dis));
			fy = (dis == 0 ? 0 : (height / dis));
			m_bProcessing = true;
		}
		
		SetDir(fx, fy);
		
		PlayAction(action, null, endHandler);
		m_sCurrAction = action;
		m_iCurrStatus = 2;
		
		m_eMoveType = 1;
		m_bMove = true;
	}
	/// <summary>
	/// 添加最后一帧移动指令
	/// </summary>
	public void AddStopPointMove(float speed, Vector3 dir, Point stopPoint)
	{
		// Arms the extra LateUpdate movement used while attacking or using a skill. With speed 0
		// or less only the stop point is stored and nothing moves; with no stop point the
		// previously stored direction is kept.
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		
		m_pStopPoint = stopPoint;
		m_bLastUpdateMove = false;
		
		m_sRender.scaleFactor = m_fScaleZoom;
		if(speed > 0)
		{
			m_fSpeed = speed;
			
			float fx = dir.x;
			float fy = dir.y;
			
			if(stopPoint != null)
			{
				float width = m_pStopPoint.x - transform.position.x;
				float height = m_pStopPoint.y - transform.position.y;
				float dis = Mathf.Sqrt(width * width + height * height);
				fx = (dis == 0 ? 0 : (width / dis));
				fy = (dis == 0 ? 0 : (height / dis));
				//设置移动范围
				SetStopRange(m_pStopPoint);
				m_fDirX = fx;
				m_fDirY = fy;
			}

			m_eMoveType = 1;
			
			m_bLastUpdateMove = true;
		}
	}
	/// <summary>
	/// 技能允许移动
	/// </summary>
	public void SkillMove(float speed, Vector3 dir, Point stopPoint) {
		// Applies only during a skill (status 5) that allows movement. Otherwise the queued
		// command runs, or the actor drops back to the default action and status 1.
		if (CurrStatus == 5 && m_bSkillMove == true) {
			if(SpriteRender != null) {
				SpriteRender.visible = true;
			}
			
			m_fSpeed = speed;
			m_sRender.scaleFactor = m_fScaleZoom;
			float fx = dir.x;
			float fy = dir.y;
			//记录停止点
			m_pStopPoint = null;
			
			if(stopPoint != null) {
				//走路判断与停止点大小
				m_pStopPoint = stopPoint;
				float width = m_pStopPoint.x - transform.position.x;
				float height = m_pStopPoint.y - transform.position.y;
				float dis = Mathf.Sqrt(width * width + height * height);
				fx = (dis == 0 ? 0 : (width / dis));
				fy = (dis == 0 ? 0 : (height / dis));
				
				//设置移动范围
				SetStopRange(m_pStopPoint);
				m_bProcessing = true;
			}else {
				// With no target, m_bProcessing is cleared so the queued command can run
				// immediately.
				if(m_aCommands.Count > 0) {
					m_bProcessing = false;
					CommandProcess();
				}
			}
			SetDir(fx, fy);
			if(dir.x >= 0) {
				m_iDir = 1;
			} else {
				m_iDir = -1;
			}
			
			m_bMove = true;
			
		}else {
			if(m_aCommands.Count > 0) {
				CommandProcess();
				return;
			} else {
				m_iCurrStatus = 1;
				m_sCurrAction = string.Empty;
				m_aAnimationTree.ChangeState(m_sDefaultAction, null, null);
				SetDir(CurrDir().x, CurrDir().y);
			}
		}
	}
	
	/// <summary>
	/// Unlike Stand, this also makes the renderer visible.
	/// </summary>
	public void ForceStand(string action, Vector3 vdir) {
		EndHandler();
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		m_sRender.scaleFactor = m_fScaleZoom;
		m_bMove = false;
		//根据方向
		PlayAction(action, null, null);
		m_sCurrAction = action;
		
		
		float fx = vdir.x;
		float fy = vdir.y;
		
		SetDir(fx, fy);
		
		m_iCurrStatus = 1;
		//不再移动
		m_bProcessing = false;
		m_aCommands.Clear();
	}

	/// <summary>
	///播放循环动作 用于默认的站立
	/// </summary>
	public void Stand(string action, Vector3 vdir) {
		EndHandler();
		m_sRender.scaleFactor = m_fScaleZoom;
		//只重播不修改因为可能会播放旋转动作
		m_bProcessing = true;
		//播放动作
		m_aCommands.Clear();
		m_bMove = false;
		//根据方向
		PlayAction(action, null, null);
		m_sCurrAction = action;
		
		
		float fx = vdir.x;
		float fy = vdir.y;
		
		SetDir(fx, fy);

		m_iCurrStatus = 1;
		//不再移动
		m_bProcessing = false;
	}

	/// <summary>
	///播放动作 用于休站立
	/// </summary>
	public void Intermission(string action, Vector3 vdir) {
		EndHandler();
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		m_sRender.scaleFactor = m_fScaleZoom;
		m_bProcessing = true;
		//播放动作
		m_aCommands.Clear();
		m_bMove = false;
		//根据方向
		PlayAction(action, null, null);
		m_sCurrAction = action;
		
		
		float fx = vdir.x;
		float fy = vdir.y;
		
		SetDir(fx, fy);
		
		m_iCurrStatus = 11;
		//不再移动
		m_bProcessing = false;
	}
	

	/// <summary>
	///播放胜利动作
	/// </summary>
	public void Win(string action, Vector3 vdir, DHandler endHandler) {
		// The caller's handler is stored in m_dEndHandler and runs through PublicEndHandler when
		// the win animation ends; the status stays 10 afterwards.
		EndHandler();
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		m_sRender.scaleFactor = m_fScaleZoom;
		m_bProcessing = true;
		//播放动作
		m_aCommands.Clear();
		m_bMove = false;
		//根据方向
		PlayAction(action, null, PublicEndHandler);
		m_sCurrAction = action;
		
		
		float fx = vdir.x;
		float fy = vdir.y;
		
		SetDir(fx, fy);
		m_dEndHandler = endHandler;
		m_iCurrStatus = 10;
	}
	
	
	private void PublicEndHandler() {
		if (m_dEndHandler != null) {
			m_dEndHandler();
		}
	}
	/// <summary>
	/// 服务器端 技能站立
	/// </summary>
	public void SkillStand(Vector3 vdir) {
		if(SpriteRender != null) {
			SpriteRender.visible = true;
		}
		
		m_sRender.scaleFactor = m_fScaleZoom;
		// Outside a movable skill the request falls back to the queued command or the default
		// action, the same way SkillMove does.
		if (CurrStatus == 5 && m_bSkillMove == true) {
			m_bMove = false;
			float fx = vdir.x;
			float fy = vdir.y;
			SetDir(fx, fy);
		} else {
			if(m_aCommands.Count > 0) {
				CommandProcess();
				return;
			}else {
				m_iCurrStatus = 1;
				m_sCurrAction = string.Empty;
				m_aAnimationTree.ChangeState(m_sDefaultAction, null, null);
				SetDir(CurrDir().x, CurrDir().y);
			}
		}
	}
	/// <summary>
	/// 地面击倒
	/// </summary>
	public void DeathMove(string action, float speed, int attackDir, Vector3 vStopPoint, bool rangeCheck, bool changeDir, DHandler deathEndHandler) {
		// Ground knockdown in status 8: a straight slide to the stop point while the death
		// animation plays, with the caller's handler run from DeathEndHandler when the animation
		// ends.
		EndHandler();
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		m_sRender.scaleFactor = m_fScaleZoom;
		m_dDeathEndHandler = deathEndHandler;
		PlayAction(action, null, DeathEndHandler);
		UnderAttackMove(rangeCheck, changeDir, speed, attackDir, vStopPoint);
		m_iCurrStatus = 8;
	}
	
	/// <summary>
	/// Sets a straight-line knockback toward vStopPoint. The object in m_pStopPoint is reused when
	/// one exists.
	/// </summary>
	private void UnderAttackMove(bool rangeCheck, bool changeDir, float speed, int attackDir, Vector3 vStopPoint) {
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		m_sRender.scaleFactor = m_fScaleZoom;
		if(m_pStopPoint == null) {
			m_pStopPoint = new Point();
		}
		
		//改变方向
		if (changeDir) {
			//假使自身在攻击的时候 受到其他角色攻击 则方向不改变
			if (CurrStatus == 4) {
				SetDir(attackDir, m_fDirY);
			} else {
				SetDir(attackDir * -1, m_fDirY);
			}
		} else {
			SetDir(CurrDir().x, m_fDirY);
		}
		//停止移动坐标
		m_pStopPoint.x = vStopPoint.x;
		m_pStopPoint.y = vStopPoint.y;
			
		float width  = m_pStopPoint.x - transform.position.x;
		float height = m_pStopPoint.y - transform.position.y;
			
		float dis = Mathf.Sqrt(width*width + height*height);
			
		m_fDirX = dis == 0 ? 0 : (width / dis);
		m_fDirY = dis == 0 ? 0 : (height / dis);
		//是否进行停止点超出范围判断
		if (rangeCheck) {
			SetStopRange(m_pStopPoint);
		}
		//速度和位移距离
		m_fSpeed = speed;
		
		//进行抛物线运动
		m_bMove = true;
		m_fTime = 0;
		
		//击飞动作应该为匀速
		m_eMoveType = 1;
	}
	
	/// <summary>
	/// Sets up a parabolic flight to stopPoint. Gravity is found from the range relation R =
	/// v²·sin(2θ)/g solved for g, with R taken from AreaMath.getDis. For example v 300, θ 45° and R
	/// 900 give g 100, so the arc returns to launch height after about 4.24 s, having covered about
	/// 900 horizontally.
	/// </summary>
	private void Fly(bool rangeCheck, float angle, float flySpeed, float addSpeed, int attackDir, bool changeDir, Vector3 stopPoint) {
		if(SpriteRender != null) {
			SpriteRender.visible = true;
		}
		m_bFlyXMove = true;
		m_bFlyYMove = true;
		m_sRender.scaleFactor = m_fScaleZoom;
		if(m_pStopPoint == null) {
			m_pStopPoint = new Point();
		}
		m_pStopPoint.x = stopPoint.x;
		m_pStopPoint.y = stopPoint.y;
		if (rangeCheck) {
			SetStopRange(m_pStopPoint);
		}
		
		m_bMove = false;
		m_fAngle = angle;
		
		//插值法求g的值
		//g = v^2 * sin * 2 / S
		m_fSpeed = flySpeed;
		// An addSpeed above 0 multiplies the launch speed; 0 or below leaves flySpeed unchanged.
		if(addSpeed > 0) {
			m_fSpeed = flySpeed * addSpeed;
		}
		
		m_fG = m_fSpeed * m_fSpeed * Mathf.Sin(2 * m_fAngle * Mathf.Deg2Rad) / AreaMath.getDis(stopPoint, transform.position);
		//抛物线角度的中心点
		m_fXParabolaCenter = transform.position.x + (m_pStopPoint.x - transform.position.x) / 2;
		
		//不需要进行y方向上的速度的修正
		m_fDirY = 0.0f;
		
		//需要修正方向记录New方向
		if (changeDir) {
			SetDir(attackDir * -1, m_fDirY);
		}
		
		// attackDir becomes the horizontal multiplier in JumpMove, so its sign sets the flight
		// side and its size scales horizontal speed.
		m_fDirX = attackDir;
		
		//进行抛物线运动
		m_bMove = true;
		
		m_vOldPoint = Vector3.zero;
		m_vOldPoint.x = transform.position.x;
		m_vOldPoint.y = transform.position.y;
		
		
		//抛物线运动
		m_eMoveType = 2;
		m_fTime = 0;

		// Root motion from the animation is also applied during flight through MoveHandler.
		RegisterMoveHandler();
	}
	
	private void InitEndHandler() {
		// Arrival in CommonMove or JumpMove and the end of the init animation both call this.
		// While the actor is still moving nothing happens, so an animation that ends before the
		// walk does not cut it short.
		if(!m_bMove) {
			m_bMove = false;
			m_sRender.scaleFactor = m_fScaleZoom;
			UnRegisterMoveHandler();
			m_iCurrStatus = 1;
			m_sCurrAction = string.Empty;
			m_aAnimationTree.ChangeState("stand", null, null);
			
			SetDir(CurrDir().x, CurrDir().y);
			if(m_dEndHandler != null) {
				m_dEndHandler();
			}
		}
	}
	/// <summary>
	/// 强制
	/// </summary>
	public void ForeceInitEnd() {
			// Same finish as InitEndHandler, but it does not wait for movement to stop.
			m_bMove = false;
			m_sRender.scaleFactor = m_fScaleZoom;
			UnRegisterMoveHandler();
			m_iCurrStatus = 1;
			m_sCurrAction = string.Empty;
			m_aAnimationTree.ChangeState("stand", null, null);
			
			SetDir(CurrDir().x, CurrDir().y);
			if(m_dEndHandler != null) {
				m_dEndHandler();
			}
	}
	/// <summary>
	/// Angle.击飞运动
	/// </summary>
	public void DeathFly(string action, float angle, float flySpeed, float addSpeed, int attackDir, Vector3 stopPoint, bool rangeCheck, bool checkCamera, bool changDir, DHandler deathEndHandler) {
		EndHandler();
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		
		m_sRender.scaleFactor = m_fScaleZoom;
		m_dDeathEndHandler = deathEndHandler;
		PlayAction(action, null, DeathEndHandler);
		m_sCurrAction = action;
		// With checkCamera set, CameraCheck keeps the flying body inside the camera's screen
		// width.
		m_bCheckCamera = checkCamera;
		Fly(rangeCheck, angle, flySpeed, addSpeed, attackDir, changDir, stopPoint);
		m_iCurrStatus = 8;
	}
	/// <summary>
	/// 击飞最后一次的回调
	/// </summary>
	public void DeathEndHandler() {
		//相机检测结束
		m_bCheckCamera = false;
		
		// Reachable both from the death animation's end callback and from JumpMove landing in
		// status 8.
		EndHandler();
		if(m_dDeathEndHandler != null) {
			m_dDeathEndHandler();
		}
	}
	
	/// <summary>
	/// 攻击接口
	/// </summary>
	/// <param name="action">
	/// 将播放的攻击动作 应该为attack
	/// </param>
	/// <param name="dir">
	/// 攻击角度方向
	/// </param>
	/// <param name="beginHandler">
	/// A <see cref="DHandler"/>
	/// 开始动作的回调 攻击主要受动作间隔影响
	/// </param>
	/// <param name="attackHandler">
	/// 攻击的回调 
	/// </param>
	/// <param name="endHandler">
	/// 动作结束的回调
	/// </param>
	public void Attack(string action, int attackType, Vector3 dir, bool isMove, DHandler beginHandler, DHandlerAttack attackHandler, DHandler endHandler) {
		// Status becomes attackType. The queue is cleared and the three callbacks are stored
		// before PlayAction, so BeginStateHandler and AttackEndHandler see this attack's handlers.
		m_bMove = false;
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		
		m_bCheckCamera = false;
		m_sRender.scaleFactor = m_fScaleZoom;
		m_aCommands.Clear();
		m_dBeginStateHandler = beginHandler;
		m_dAttackHandler = attackHandler;
		m_dEndHandler = endHandler;
		m_bSkillMove = isMove;
		
		SetDir(dir.x, dir.y);
		//播放动作
		m_sCurrAction = string.Empty;
		m_iCurrStatus = attackType;
		
		//修改移动方式
		m_eMoveType = 1;

		m_bProcessing = true;
		
		PlayAction(action, BeginStateHandler, AttackEndHandler);
		
		RandomMusic();
	}
	
	/// <summary>
	/// Clearing the stop point at each attack start keeps a target left over from an earlier stage
	/// from stopping this stage's root motion in MoveHandler.
	/// </summary>
	public void BeginStateHandler() {
		//在攻击的时候需要特殊检查角色多级攻击时 前j级存在move的问题
		//将m_pStopPoint设置为null
		m_pStopPoint = null;
		//移动控制 可能需要调整
		m_bLastUpdateMove = false;
		
		RegisterMoveHandler();
		
		if(m_dBeginStateHandler != null) {
			m_dBeginStateHandler();
		}
	}
	/// <summary>
	/// 增加特效等
	/// </summary>
	/// <returns></returns>
	public SpriteAnimationComponent GetSpriteAnimationComponent(SpriteAnimationState state, string action) {
		// Returns the first sub-component of the clip whose name matches action, or null when the
		// state, its clip or its component list is missing.
		if(state != null && state.clip != null && state.clip.subComponents != null) {
			for(int i=0; i<state.clip.subComponents.Length; i++) {
				SpriteAnimationComponent cmp = state.clip.subComponents[i];
				if(cmp != null) {
					if(cmp.name == action) {
						return cmp;
					}
				}
			}
		}
		return null;
	}
	
	private void StateChange(SpriteAnimationState state, SpriteAnimationAction action) {
		// On every clip start the root component and transforms are fetched again, and the root x
		// baseline is recorded, so MoveHandler's first delta in the new clip is measured from
		// where that clip starts.
		if(action == SpriteAnimationAction.Play) {
			m_SpriteAnimationComponent = GetSpriteAnimationComponent(state, "root0");
			m_PlayerRoot = m_sRender.GetSpriteTransform("root0");
			m_PlayerYingzi = m_sRender.GetSpriteTransform("yingzi");
			if(m_PlayerRoot != null) {
				m_LastRootX = m_PlayerRoot.position.x;
			}
		}
	}
	
	/// <summary>
	/// 攻击结束的回调
	/// </summary>
	private void AttackEndHandler() {
		// State is reset to standing before the queued command runs, so the command's own setup is
		// not overwritten; the saved end handler runs last.
		m_bSkillMove = false;
		m_bLastUpdateMove = false;
		m_bMove = false;
		UnRegisterMoveHandler();
		m_dBeginStateHandler = null;
		m_bProcessing = false;
		m_bAttacking = false;
		m_aAnimationTree.ChangeState(m_sDefaultAction, null, null);
		SetDir(CurrDir().x, CurrDir().y);
		m_iCurrStatus = 1;
		m_sCurrAction = string.Empty;
		DHandler endHandler = m_dEndHandler;
		// The callback is one-shot; a queued Attack sets its own.
		m_dEndHandler = null;
		if(m_aCommands.Count > 0) {
			CommandProcess();
		}
		
		if(endHandler != null) {
			endHandler();
		}
		
	}
	/// <summary>
	/// 提前创建特效节点  在客户端作用域内进行创建
	/// </summary>
	public void InitActionEffect(int count) {
		// Calls CreateEffectNode count times; a count of 0 or less creates nothing.
		for(int i=0; i<count; i++) {
			tree.CreateEffectNode();
		}
	}

	/// <summary>
	/// 角色受到攻击  地面行走运动
	/// </summary>
	public void UnderAttack(string action, float speed, int attackDir, Vector3 vStopPoint, bool changeDir, DHandler endHandler) {
		if(SpriteRender != null)
		{
			SpriteRender.visible = true;
		}
		//取消移动状态 用于击倒判断
		m_bMove = false;
		m_sRender.scaleFactor = m_fScaleZoom;
		EndHandler();
		m_aCommands.Clear();
		//判断是否处于攻击状态
		if(CurrStatus == 4 || CurrStatus == 5) {
			AttackEndHandler();
		}
		//播放动作
		m_dEndHandler = endHandler;
		PlayAction(action, null, UnderAttackEndHandler);
		m_sCurrAction = string.Empty;

		// The range check is always on for ground hits, while flying hits use m_bCheckRangeFly.
		UnderAttackMove(true, changeDir, speed, attackDir, vStopPoint);
		m_iCurrStatus = 6;
		m_bProcessing = true;
	}

	/// <summary>
	/// 角色受到攻击的空中飞
	/// </summary>
	public void FlyUnderAttack(string action, float angle, float flySpeed, float addSpeed, int attackDir, bool changeDir, Vector3 stopPoint, DHandler endHandler) {
		EndHandler();
		if(SpriteRender != null) {
			SpriteRender.visible = true;
		}
		m_sRender.scaleFactor = m_fScaleZoom;
		if(CurrStatus == 4 || CurrStatus == 5) {
			AttackEndHandler();
		}
		//播放动作
		m_dEndHandler = endHandler;
		PlayAction(action, null, UnderAttackEndHandler);
		m_sCurrAction = action;
		
		//需要忽略角色的位置问题
		Fly(m_bCheckRangeFly, angle, flySpeed, addSpeed, attackDir, changeDir, stopPoint);
		m_iCurrStatus = 7;
		m_bProcessing = true;
	}
	
	/// <summary>
	/// 坐标修正 根据AABB
	/// </summary>
	/// <param name="stopPoint">
	/// A <see cref="Point"/>
	/// </param>
	public void SetStopRange(Point stopPoint) {
		// With m_bCheckRange the target is clamped to the range, keeping a 10-unit half-width
		// margin on x; for example with right 1000, x 995 becomes 990. Otherwise random movers are
		// not clamped at all, and other actors are clamped without the margin only when
		// MoveControl exists and its Under_Move is not 2.
		if(stopPoint != null) {
			float boundingBoxWidth = 20.0f;
			//判断右边界
			if(m_bCheckRange)
			{
				
				if(stopPoint.x + boundingBoxWidth / 2 > m_Range.right) {
					stopPoint.x = m_Range.right - boundingBoxWidth / 2;
				}
				//判断左边界
				if(stopPoint.x - boundingBoxWidth / 2 < m_Range.left) {
					stopPoint.x = m_Range.left + boundingBoxWidth / 2;
				}
				
				//判断与停止到范围边界
				if(stopPoint.y > m_Range.top) {
					stopPoint.y = m_Range.top;
				}
				
				if(stopPoint.y < m_Range.bottom) {
					stopPoint.y = m_Range.bottom;
				}
			}
			else
			{
				if(mbMoveRandom)
				{
					return;
				}
				if(mMC != null && mMC.Data.Under_Move != 2)
				{
					//判断右边界
					if(stopPoint.x > m_Range.right) {
						stopPoint.x = m_Range.right;
					}
					//判断左边界
					if(stopPoint.x < m_Range.left) {
						stopPoint.x = m_Range.left;
					}
					//判断与停止到范围边界
					if(stopPoint.y > m_Range.top) {
						stopPoint.y = m_Range.top;
					}
					
					if(stopPoint.y < m_Range.bottom) {
						stopPoint.y = m_Range.bottom;
					}
				}
			}
		}
	}

	public Vector3 SetStopRange(Vector3 vstop) {
		// Any coordinate at or below -10000 makes the point pass through unclamped. The Vector3 is
		// a struct, so the clamped copy is returned and the caller's value is left unchanged.
		if(vstop.x > -10000 && vstop.y > -10000) {
			float fBoundWidth = 20.0f;
			if(vstop.x + fBoundWidth / 2 > m_Range.right) {
				vstop.x = m_Range.right - fBoundWidth / 2;
			}
			if(vstop.x - fBoundWidth / 2 < m_Range.left) {
				vstop.x = m_Range.left + fBoundWidth / 2;
			}
			if(vstop.y > m_Range.top) {
				vstop.y = m_Range.top;
			}
			if (vstop.y < m_Range.bottom) {
				vstop.y = m_Range.bottom;
			}
		}
		return vstop;
	}
	
	/// <summary>
	/// 受到攻击的回调处理
	/// </summary>
	/// <param name="evt">
	/// A <see cref="SpriteAnimationEvent"/>
	/// </param>
	private void AttackHandler(EasyMotion2D.SpriteAnimationEvent evt) {
		//检测攻击
		if(m_dAttackHandler != null && mAC != null && mAC.IsAttackCheck) {
			int emitterId = 0;
			if (evt != null) {
				emitterId = evt.intParameter;
			}
			m_dAttackHandler(emitterId, ref SceneControl.mSelf.CurBulletSessionID);
		}
	}
	/// <summary>
	/// 技能允许移动
	/// </summary>
	private void BufferSkillEndHandler() {
		UnRegisterMoveHandler();
		m_bProcessing = false;
		//移除新技能的指示
		if(m_aCommands.Count > 0) {
			CommandProcess();
		}else{
			m_iCurrStatus = 1;
			m_sCurrAction = string.Empty;
			m_aAnimationTree.ChangeState(m_sDefaultAction, null, null);
			SetDir(CurrDir().x, CurrDir().y);
		}
		
		// Unlike AttackEndHandler, the end handler here is cleared only after it has run.
		if(m_dEndHandler != null) {
			m_dEndHandler();
						
			m_dEndHandler = null;
		}
	}
	/// <summary>
	/// 初始化处理
	/// </summary>
	private void EndHandler() {
		//取消update的注册
		UnRegisterMoveHandler();
		m_bProcessing = false;
		m_bAttacking = false;
		m_bLastUpdateMove = false;
		m_dAttackHandler = null;
	}
	/// <summary>
	/// 受到攻击的最后状态
	/// </summary>
	private void UnderAttackEndHandler() {
		UnRegisterMoveHandler();
		m_bProcessing = false;
		m_bMove = false;
		m_aAnimationTree.ChangeState(m_sDefaultAction, null, null);
		
		SetDir(CurrDir().x, CurrDir().y);
		m_iCurrStatus = 1;
		m_sCurrAction = string.Empty;
		// The queued command runs after the reset to standing, then the hit's end handler runs
		// once and is cleared.
		if(m_aCommands.Count > 0) {
			CommandProcess();
		}
		if(m_dEndHandler != null) {
			m_dEndHandler();
			
			m_dEndHandler = null;
		}
	}

	public void SetDir(float fx, float fy) {
		// A zero vector keeps the current facing. A vector with x exactly 0 but y non-zero stores
		// the direction without flipping the sprite or changing m_iDir.
		if (Mathf.Approximately(fx, 0.0f) && Mathf.Approximately(fy, 0.0f)) {
			return;
		}
		m_fDirX = fx;
		m_fDirY = fy;
		if(m_sRender == null) {
			m_sRender = gameObject.GetComponent<SpriteRenderer>();
		}
		if(m_fDirX > 0) {
			m_sRender.localScale = m_v2Right;
			m_iDir = 1;
		} else if(m_fDirX < 0) {
			m_sRender.localScale = m_v2Left;
			m_iDir = -1;
		}
		if(tree != null)
		{
			// Effects attached to the tree are mirrored to match the sprite's new scale.
			tree.SetEffectDir(m_sRender.localScale);
		}
	}
	

	public Vector3 WalkStep(float fx, float fy) {
		// Each axis is checked on its own and zeroed when the step would leave the range, so the
		// actor slides along the edge. With m_bCheckRange a 10-unit half-width margin is kept on
		// x, and random movers skip the x check.
		if(m_bCheckRange) {
			float fBoundWidth = 20.0f;
			if(fx > 0 && transform.position.x + fx + fBoundWidth / 2 > m_Range.right ||
			  fx < 0 && transform.position.x + fx - fBoundWidth / 2 < m_Range.left) {
				fx = 0;
			}
		}else {
			if(!mbMoveRandom)
			{
				if(fx > 0 && transform.position.x + fx > m_Range.right ||
				  fx < 0 && transform.position.x + fx < m_Range.left) {
					fx = 0;
				}
			}
		}
		if((fy >= 0 && transform.position.y + fy > m_Range.top) ||
		  (fy <= 0 && transform.position.y + fy < m_Range.bottom)) {
			fy = 0;
		}
		
		fx = CameraCheck(fx);

		// A NaN step, for example from a division in the direction math, is discarded so the
		// position does not become invalid.
		if (float.IsNaN(fx) || float.IsNaN(fy)) {
			return transform.position;
		}

		transform.Translate(new Vector3(fx, fy, 1.0f));
		// Depth is recomputed after every step because draw order follows y.
		UpdateDepth();

		return transform.position;
	}
	
	public float CameraCheck(float fx) {
		float fNewX = fx;
		// Limits x so the bounding box stays inside the camera's screen width. For example with
		// camera x 0, width 960, actor x 450, box width 40 and fx 20, the right edge would reach
		// 490 > 480, so the step becomes 10. On a clamp the actor turns and m_bCheckCameraed is
		// set; this class never clears it, so the turn happens once unless other code resets the
		// flag.
		if (m_bCheckCamera && m_Camera2D != null && !m_bCheckCameraed) {
			if (transform.position.x + fx + m_sRender.boundingAABB.position.width / 2 > m_Camera2D.transform.position.x + m_Camera2D.screenWidth / 2) {
				fNewX = m_Camera2D.transform.position.x + m_Camera2D.screenWidth / 2 - (transform.position.x + m_sRender.boundingAABB.position.width / 2);
			} else if(transform.position.x + fx - m_sRender.boundingAABB.position.width / 2 < m_Camera2D.transform.position.x - m_Camera2D.screenWidth / 2) {
				fNewX = m_Camera2D.transform.position.x - m_Camera2D.screenWidth / 2 - (transform.position.x - m_sRender.boundingAABB.position.width / 2);
			}
			if (fNewX != fx) {
				SetDir(-1 * CurrDir().x, CurrDir().y);
				m_bCheckCameraed = true;
			}
		}
		return fNewX;
	}

	/// <summary>
	/// 设置、获取精灵渲染
	/// </summary>
	public SpriteRenderer SpriteRender {
		get {
			return m_sRender;
		}
		set {
			m_sRender = value;
		}
	}
	/// <summary>
	/// 获取攻击的距离
	/// </summary>
	public float GetAttackDis() {
		// Distance from the root bone's current x to its x in the last keyframe of the root0
		// component; 0 when either is missing.
		if(m_PlayerRoot != null && m_SpriteAnimationComponent != null) {
			float lastPosition = m_SpriteAnimationComponent.keyFrames[m_SpriteAnimationComponent.keyFrames.Length - 1].position.x;
			return lastPosition - m_PlayerRoot.position.x;
		}
		return 0;
	}
	
	void RegisterMoveHandler() {
		if(!m_bRegisterMoveHandler) {
			m_bRegisterMoveHandler = true;
			if(m_aAnimationTree != null) {
				m_aAnimationTree.m_SpriteAnimation.AddComponentUpdateHandler(SpriteAnimationComponentUpdateType.LateUpdate, MoveHandler);
			}
		}
	}
	
	void UnRegisterMoveHandler() {
		if(m_bRegisterMoveHandler) {
			if(m_aAnimationTree != null) {
				m_aAnimationTree.m_SpriteAnimation.ClearComponentUpdateHandler(SpriteAnimationComponentUpdateType.LateUpdate);
			}
			m_bRegisterMoveHandler = false;
		}
	}
	
	/// <summary>
	/// Turns the root bone's per-frame x motion into world movement. The delta since last frame is
	/// multiplied by facing, so a mirrored sprite moves left. The bone is reset to 0, and the other
	/// transforms are shifted to match, so the sprite moves in the world rather than within its
	/// frame. For example root x going from 10 to 16 while facing left moves the actor −6.
	/// </summary>
	void MoveHandler(SpriteAnimation ani) {
		if(m_PlayerRoot != null) {
			float speed = m_PlayerRoot.position.x - m_LastRootX;
			m_LastRootX = m_PlayerRoot.position.x;

			//y正常坐标
			//角色position没有赋值
			if(m_PlayerYingzi != null) {
				m_PlayerYingzi.position.x -= m_PlayerRoot.position.x;
			}
			
			// During a parabolic flight this transform is held at the launch height while the body
			// rises and falls.
			if(m_eMoveType == 2 && m_PlayerYingzi != null) {
				m_PlayerYingzi.position.y = m_vOldPoint.y - transform.position.y;
			}

			if(m_PlayerCanying != null) {
				m_PlayerCanying.position.x -= m_PlayerRoot.position.x;
			}
				
			m_PlayerRoot.position.x = 0;

			// A step that would pass the stop x snaps the actor straight onto the stop point
			// instead of walking past it.
			if(m_pStopPoint != null && 
				((m_fDirX >= 0 && transform.position.x + speed * m_iDir > m_pStopPoint.x) || 
				(m_fDirX < 0 && transform.position.x + speed * m_iDir < m_pStopPoint.x))) {
				
				Vector3 loc = transform.position;
				loc.x = m_pStopPoint.x;
				loc.y = m_pStopPoint.y;
				transform.position = loc;
			} else {
				WalkStep(speed * m_iDir, 0);
			}
		}
	}
	/// <summary>
	/// 设置位置
	/// </summary>
	public void SetLocation(Vector3 vLocation) {
		// Teleports the actor and stops any Update-driven move; any stop point and queued command
		// are kept.
		m_bMove = false;
		transform.position = vLocation;
	}
	
	private void AudioHandler(SpriteAnimationEvent evt) {
		if(m_AudioSource != null) {
			if(m_sCurrTreeState != AnimationTreeState) {
				m_iAutoCount = 0;
			}
			
			int config = evt.intParameter;
			// A positive int parameter caps how many sounds play within one animation state; with
			// 2, the third event in the same state is skipped. 0 or less means no cap.
			if(config > 0 && m_iAutoCount >= config) {
				return;
			}
			
			//判断下落的声音问题
			if (CurrStatus == 7 && m_UnderDownClip != null) {
				m_AudioSource.PlayOneShot(m_UnderDownClip);
			} else {
				BackMusic.PlayMusic(m_AudioSource, evt.stringParameter);
				m_iAutoCount++;
				m_sCurrTreeState = AnimationTreeState;
			}
			// The volume is reapplied from the system config after every play.
			m_AudioSource.volume = Singleton<Client>.Instance.systemConfig.Volume;
		}
	}
	
	private void ScreenShakeHandler(SpriteAnimationEvent evt) {
		if(m_ScreenShake != null) {
			ScreenShakeAsset asset = evt.objectReferenceParameter as ScreenShakeAsset;
			this.ScreenShake(asset);
		}
	}
	
	public void ScreenShake(ScreenShakeAsset asset) {
		if(m_ScreenShake != null) {
			//设置为shake状态
			if(asset != null) {
				m_ScreenShake.m_Asset = asset;
				m_ScreenShake.Apply();
			}
			// HitHard is called even when no asset is given, as long as the shake component
			// exists.
			Singleton<PluginTool>.Instance.HitHard();
		}
	}
	/// <summary>
	///播放攻击吼叫声音
	/// </summary>
	public void RandomMusic() {
		AudioClip effectClip = null;
		if(AnimationTreeState == "Attack_01") {
			effectClip = m_RoarClip1;
		} else if(AnimationTreeState == "Attack_02") {
			effectClip = m_RoarClip2;
		} else if(AnimationTreeState == "Attack_03") {
			effectClip = m_RoarClip3;
		} else if(AnimationTreeState == "Attack_04") {
			effectClip = m_RoarClip4;
		}
		if(effectClip != null && m_AudioSource != null) {
			// Random.Range with integer bounds excludes the upper bound, giving 1 to 9999; values
			// below 3000 play, so about 30% of attacks roar.
			int random = UnityEngine.Random.Range(1, 10000);
			//批量播放的时候 降低声音的概率
			if(random < 3000) {
				m_AudioSource.PlayOneShot(effectClip);
			}
		}
	}
	
	public void ScreenShake(string name) {
		if(m_ScreenShake != null && name != null && name != string.Empty) {
			m_ScreenShake.Load("Prefab/" + name);
			m_ScreenShake.Apply();
			Singleton<PluginTool>.Instance.HitHard();
		}
	}
	/// <summary>
	/// 获取角色的速度
	/// </summary>
	public float Speed {
		get{
			return m_fSpeed;
		}
		set {
			m_fSpeed = value;
		}
	}
	//目的点
	public Point StopPoint {
		get {
			return m_pStopPoint;
		}
		set {
			m_pStopPoint = value;
		}
	}
	
	/// <summary>
	/// 清理
	/// </summary>
	public void DestoryAll() {
		// Empties the queue, releases the animation tree, then destroys the whole GameObject,
		// which also triggers OnDestroy.
		for(int i=0; i<m_aCommands.Count; i++) {
			m_aCommands[i] = 0;
		}
		
		m_aCommands.Clear();
		
		if(m_aAnimationTree != null) {
			m_aAnimationTree.DestoryAll();
			m_aAnimationTree = null;
		}
		
		Destroy(this.gameObject);
	}
}
