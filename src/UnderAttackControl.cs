/*
 * Applies incoming damage to one character and drives what follows from it: life bookkeeping,
 * knockback and launch motion, death and revival, health bars, hit tint and per-buffer effects.
 * Local hits go through UnderAttack, UnderAttackMove, UnderAttackFly and the private Death. These
 * compute the outcome, apply it and, when IsSendMsg is set, send it to peers. The matching *Msg
 * methods replay an outcome received from a peer without rolling or sending it again. m_lLife and
 * m_lOldLife are shared by every path: old life is the pre-change value the UI animates from.
 * m_fCurrentTime and m_fBeginProtectTime time both the post-revive protection and the red hit
 * flash, which Update ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using EasyMotion2D;

/// <summary>
/// Several methods read members this class does not declare, such as m_aActionControl,
/// m_sSceneControl, SessionId, Target, Working, IsSendMsg, m_mData and SpriteRender.
/// </summary>
public class UnderAttackControl : ControlActionBase {
	private const string UAClip = "under_attack";
	private const string DeadClip = "dead";
	private const string UAFlyClip = "fly";
	/// <summary>
	/// Length of the boss-death slow motion, measured against Time.time, which is itself scaled. At
	/// a timeScale of 0.2, 0.4 scaled seconds last about two real seconds.
	/// </summary>
	private float m_fEndTime = 0.4f;
	/// <summary>
	/// How long the red hit tint from UnderAttackColor stays before Update resets the sprite to
	/// white.
	/// </summary>
	private float m_fMaxProtectTime = 0.4f;
	private BufferControl m_cBuffer = null;
	private ModelDeath m_mDeath = null;

	/// <summary>
	/// Current life. It is written only through SafeInteger casts and is clamped at zero on damage
	/// and at Data.Life on healing.
	/// </summary>
	private SafeInteger m_lLife;
	/// <summary>
	/// Life just before the latest change. The health bars receive it with the new value so they
	/// can animate the drop.
	/// </summary>
	private SafeInteger m_lOldLife;

	private EffectControl m_cUnderEffect = null;
	private EffectControl m_cAddLifeEffect;
	private ModelEffect m_MEffect;
	private SpriteTransform m_EffectRoot = null;
	private ComAttackControl m_cComAttack = null;
	private Point m_pStopPoint = null;
	/// <summary>
	/// Horizontal direction of the last local hit, kept so that UnderAttackMove, UnderAttackFly and
	/// Death push the character the same way later.
	/// </summary>
	private int m_iAttackDir;
	/// <summary>
	/// Extra knockback distance from the last hit, added to the distance passed to UnderAttackMove.
	/// </summary>
	private float m_fMoveDis;
	/// <summary>
	/// Death model id from the last hit. Death only plays a death flight when this is above zero.
	/// </summary>
	private int m_iDeadId;

	/// <summary>
	/// Compared against 1 when deciding whether knockback may turn the character around.
	/// </summary>
	public int PlayerType = 1;
	
	/// <summary>
	/// One looping effect per buffer id. GetEffectContro fills it, StopDotEffect empties it, and
	/// LateUpdate keeps the working entries pinned to the body.
	/// </summary>
	private Dictionary<int, EffectControl> m_DotEffect = new Dictionary<int, EffectControl>();

	/// <summary>
	/// Set with m_fBeginTime by BossDeathOperate so that Update knows when to lift the slow motion.
	/// </summary>
	private bool m_bTimeScale;
	private float m_fBeginTime;
	/// <summary>
	/// Set on every incoming hit, even one that is then ignored, and cleared by InitLife.
	/// </summary>
	public bool Attacked = false;
	private int m_iDir;
	private MonsterAIControl m_MonsterAi = null;

	public int CurrOrderId = 0;

	/// <summary>
	/// True while the red flash is showing. Update clears it once m_fMaxProtectTime has passed
	/// since m_fBeginProtectTime.
	/// </summary>
	private bool  m_bUnderAttackColor = false;

	/// <summary>
	/// Last tint applied by DotAttackColor or StopDotEffect, so that SetElementVisible can put it
	/// back.
	/// </summary>
	private Color mCurColor = new Color (1.0f, 1.0f, 1.0f,1.0f);
	private readonly Color DefaultColor = new Color (1.0f, 1.0f, 1.0f,1.0f);
	private readonly Color EleFireColor = new Color (1.0f, 0.47f, 0.00f,1.0f);
	private readonly Color EleIceColor =  new Color (0.37f, 0.42f, 1.0f,1.0f);
	private readonly Color EleDarkColor =  new Color (0.54f, 0.27f, 0.55f,1.0f);
	private readonly Color EleThunderColor= new Color (0.18f, 0.9f, 1.0f,1.0f);

	/// <summary>
	/// Accumulated Time.deltaTime. It is the clock for both the protection window and the hit
	/// flash.
	/// </summary>
	private float m_fCurrentTime = 0f;
	private float m_fBeginProtectTime;
	private Camera2D m_Camera2D;

	public float m_fStuntPer = 0f;
	public float m_fMagicPer = 0f;
	public float m_fPhysicsPer = 0f;
	public float m_fDuckPer = 0f;

	public bool Protecting = false;

	/// <summary>
	/// Set when the local player lands the hit. DeathEndHandler checks it before calling DiaoQian
	/// in scene type 1.
	/// </summary>
	private bool m_bDiaoqian = false;

	private EventControl m_cEvent = null;

	private ModelGameObject m_mAttackObj = null;

	private MoveControl m_CMove = null;

	/// <summary>
	/// Makes GetUnderTypeAffect return true at once. OnDisable and OnDestroy reset it.
	/// </summary>
	public bool m_bUnderAttackNoEffect = false;

	/// <summary>
	/// Sprite bounding-box area that maps to a dot-effect scale of 1; EleEffMaxScale caps that
	/// scale.
	/// </summary>
	private const float EleEffectArea = 37300f;
	private const float EleEffMaxScale = 3f;
	/// <summary>
	/// Gathers sibling components and the scene camera, then pre-creates the hit effect through
	/// SetUnderEffectC.
	/// </summary>
	void Awake()
	{
		Attacked = false;
		this.Start ();
		m_cBuffer = GetComponent<BufferControl>();
        m_aActionControl = GetComponent<ActionControl>();
		m_cComAttack = GetComponent<ComAttackControl>();
		m_Camera2D = SceneControl.mSelf.m_Camera2D;
		m_cEvent = GetComponent<EventControl>();
		m_CMove = GetComponent<MoveControl>();
		m_fCurrentTime = 0f;
		SetUnderEffectC();
	}

	// Update is called once per frame
	void Update ()
	{
		// Advances the private clock that the protection and flash checks below compare against.
		m_fCurrentTime += Time.deltaTime;

		// Ends the boss-death slow motion once m_fEndTime has passed on the scaled clock.
		if (m_bTimeScale && Time.timeScale != 1.0f)
		{
			if (Time.time - m_fBeginTime > m_fEndTime)
			{
				Time.timeScale = 1f;
			}
		}

		if (m_cAddLifeEffect != null && m_cAddLifeEffect.Visible)
		{
			m_cAddLifeEffect.transform.position = transform.position;
		}

		// While protected, the additive render mode stays on until CPlayerConfig.ProtectTime has
		// passed, and then alpha blending returns.
		if (Protecting)
		{
			if (m_fCurrentTime - m_fBeginProtectTime > CPlayerConfig.ProtectTime)
			{
				Protecting = false;
				m_aActionControl.SpriteRender.renderMode = RRenderModelAsset.RenderMode.m_AlphaBlend;
			}
			// The early return also skips the combo decay below for as long as protection lasts.
			return;
		}
		else if(m_bUnderAttackColor)
		{
			// Ends the red hit flash. Both timers share m_fBeginProtectTime, which
			// UnderAttackColor sets.
			if(m_fCurrentTime - m_fBeginProtectTime > m_fMaxProtectTime)
			{
				m_bUnderAttackColor = false;
				m_aActionControl.SpriteRender.color.a = 1f;
				m_aActionControl.SpriteRender.color.r = 1f;
				m_aActionControl.SpriteRender.color.g = 1f;
				m_aActionControl.SpriteRender.color.b = 1f;
			}
		}

		// Only the local player's component decays the combo, one ReduceCombo per frame once
		// CPlayerConfig.ComboTime has passed since the combo began.
		if (SessionId == ClientRole.role_id)
		{
			if (m_sSceneControl.Combo > 0)
			{
				if (Time.time - m_sSceneControl.mBeginComboTime > CPlayerConfig.ComboTime)
				{
					m_sSceneControl.ReduceCombo();
				}
			}
		}
	}



	/// <summary>
	/// Runs after animation so that each working dot effect follows the "root0" bone for this
	/// frame.
	/// </summary>
	void LateUpdate()
	{
		if (m_aActionControl != null && m_DotEffect.Count > 0)
		{
			SpriteTransform root = SpriteRender.GetSpriteTransform("root0");
			if (root != null)
			{
				// Turns the facing into 1 or -1, the form SetDir expects.
				int type = m_aActionControl.CurrDir().x > 0 ? 1 : -1;
				var vChar = m_DotEffect.Values;
				foreach(EffectControl item in vChar)
				{
					if(item != null && item.Working)
					{
						item.SetDir(type);
						item.SetDePth(m_aActionControl.SpriteRender.depth - 1);
						var pos = item.gameObject.transform.position;
						// The bone position is relative to the character, so the character's world
						// position is added to it.
						pos.x = transform.position.x + root.position.x;
						pos.y = transform.position.y + root.position.y;
						item.gameObject.transform.position = pos;
					}
				}
			}
		}
	}

	/// <summary>
	/// Plays the hit effect at the "xiong" bone, facing m_iDir, and builds the effect object lazily
	/// if Awake could not.
	/// </summary>
	private void PlayUnderAttackEffect(int EffectId)
	{
		if (EffectId > 0)
		{
			if (m_cUnderEffect == null)
			{
				SetUnderEffectC();
			}

			if (m_cUnderEffect != null)
			{
				m_EffectRoot = SpriteRender.GetSpriteTransform("xiong");
				if (m_EffectRoot != null)
				{   
					m_cUnderEffect.PlayEffect(EffectId, m_iDir, transform.position.x +m_EffectRoot.position.x ,transform.position.y +m_EffectRoot.position.y);
				}

			}
		}
	}

	/// <summary>
	/// Tints the sprite for an element type and records the tint in mCurColor. It also clears the
	/// red-flash flag so Update does not reset the tint to white.
	/// </summary>
	private void DotAttackColor(BUFFER_ELEMENT_TYPE type)
	{
		if(m_aActionControl != null)
		{
			m_bUnderAttackColor =false;
			// SetColored is switched on before the color is written.
			if(!m_aActionControl.tree.SetColored)
			{
				m_aActionControl.tree.SetColored=true;
			}
			switch(type)
			{
			case BUFFER_ELEMENT_TYPE.E_FIRE:
				m_aActionControl.SpriteRender.color = EleFireColor;
				mCurColor = EleFireColor;
				break;
			case BUFFER_ELEMENT_TYPE.E_ICE:
				m_aActionControl.SpriteRender.color = EleIceColor;
				mCurColor = EleIceColor;
				break;
			case BUFFER_ELEMENT_TYPE.E_DARK:
				m_aActionControl.SpriteRender.color = EleDarkColor;
				mCurColor = EleDarkColor;
				break;
			case BUFFER_ELEMENT_TYPE.E_THUNDER:
				m_aActionControl.SpriteRender.color = EleThunderColor;
				mCurColor = EleThunderColor;
				break;
			case BUFFER_ELEMENT_TYPE.E_DEFAULT:
				m_aActionControl.SpriteRender.color = DefaultColor;
				mCurColor = DefaultColor;
				break;
			}
		}
	}

	/// <summary>
	/// Maps a buffer id to an element tint. Any id not listed gets the default white.
	/// </summary>
	private BUFFER_ELEMENT_TYPE GetDotAttackColorType(int bufferId)
	{
		switch(bufferId)
		{
		case 11100:
			return BUFFER_ELEMENT_TYPE.E_FIRE;
		case 11000:
			return BUFFER_ELEMENT_TYPE.E_ICE;
		case 11200:
			return BUFFER_ELEMENT_TYPE.E_DARK;
		case 11300:
			return BUFFER_ELEMENT_TYPE.E_THUNDER;
		default:
			return BUFFER_ELEMENT_TYPE.E_DEFAULT;
		}
	}

	/// <summary>
	/// Starts or restarts the looping effect for one buffer on the "root0" bone and tints the
	/// sprite for that buffer's element.
	/// </summary>
	public void PlayDotEffect(int bufferId,int EffectId)
	{
		if (EffectId > 0)
		{
			EffectControl item = GetEffectContro(bufferId);
			if(item != null)
			{
				SpriteTransform root = SpriteRender.GetSpriteTransform("root0");
				if (root != null)
				{
					// The scale follows the sprite's area. For example, 200 by 373 gives 74600 /
					// 37300 = 2, while 400 by 373 would give 4, which is capped at 3.
					float tempScale = 1f;
					if(m_aActionControl != null)
					{
						float area = m_aActionControl.SpriteRender.boundingAABB.position.height * m_aActionControl.SpriteRender.boundingAABB.position.width;
						tempScale =  area/EleEffectArea;
						tempScale = tempScale >= EleEffMaxScale ? EleEffMaxScale : tempScale;
					}
					item.PlayEffect(EffectId,m_aActionControl.CurrDir().x > 0 ? 1 : -1, transform.position.x + root.position.x ,transform.position.y + root.position.y, tempScale, true);
				}
			}
			// The tint is applied even when no effect could be placed, as long as EffectId is
			// positive.
			DotAttackColor(GetDotAttackColorType(bufferId));
		}
	}

	/// <summary>
	/// Gives each buffer id a fresh effect. Any effect already stored under that id is stopped and
	/// replaced, so one buffer never has two effects.
	/// </summary>
	private EffectControl GetEffectContro(int bufferId)
	{
		if(m_DotEffect.ContainsKey(bufferId))
		{
			if(m_DotEffect[bufferId] != null)
			{
				m_DotEffect[bufferId].Stop();
			}
			m_DotEffect.Remove(bufferId);
		}
		// The scene reference is refreshed before use because this can run before anything else
		// has set it.
		m_sSceneControl = SceneControl.mSelf;
		EffectControl item = m_sSceneControl.GetEffect();
		item.Stop();
		m_DotEffect.Add(bufferId,item);
		return item;
	}

	/// <summary>
	/// Stops one buffer's effect. If another effect is still working, its element tint takes over;
	/// otherwise the sprite returns to white.
	/// </summary>
	public void StopDotEffect(int bufferId)
	{
		if(m_DotEffect.ContainsKey(bufferId))
		{
			if(m_DotEffect[bufferId] != null)
			{
				m_DotEffect[bufferId].Stop();
				m_DotEffect.Remove(bufferId);

				// Enumeration stops at the first working effect, so with several elements active
				// the tint comes from whichever one the dictionary yields first.
				bool bFind = false;
				foreach(var pair in m_DotEffect)
				{
					EffectControl item = pair.Value;
					if(item != null && item.Working)
					{
						bFind = true;

						DotAttackColor(GetDotAttackColorType(pair.Key));

						break;
					}
				}

				// With no dot left, the coloring flag on the tree is cleared only when the
				// MoveControl's IsYinShen is false.
				if(!bFind && m_aActionControl != null)
				{
					m_aActionControl.SpriteRender.color = DefaultColor;
					mCurColor = DefaultColor;

					if(m_CMove == null)
					{
						m_CMove  = gameObject.GetComponent<MoveControl>();
					}
					if(!m_CMove.IsYinShen)
						{
							m_aActionControl.tree.SetColored = false;
						}
				}
			}
			else
			{
				m_DotEffect.Remove(bufferId);
			}
		}
	}

	/// <summary>
	/// Shows or hides the working dot effects, for example during a visibility change. Alpha is
	/// applied only when they are shown.
	/// </summary>
	public void SetElementVisible(bool bShow,float alpha)
	{
		foreach(var pair in m_DotEffect)
		{
			EffectControl item = pair.Value;
			if(item != null && item.Working)
			{
				item.SpriteRender.visible = bShow;

				if(bShow)
				{
					item.SpriteRender.color.a = alpha;
				}
			}
		}

		// Puts the element tint back, because a caller may have overwritten the sprite color.
		if(m_DotEffect.Count > 0 && m_aActionControl != null)
		{
			m_aActionControl.tree.SetColored =true;
			m_aActionControl.SpriteRender.color = mCurColor;
		}
	}

	/// <summary>
	/// Decides, from Data.Under_Type and the monster AI state, whether a hit counts as "affecting".
	/// When it returns true, UnderAttack drops buffers with EffectId 12000 or 13000 and keeps the
	/// red flash.
	/// </summary>
	public bool GetUnderTypeAffect(int attackType)
	{
		if(m_bUnderAttackNoEffect)
		{
			return true;
		}

		// Under_Type 0 never counts as affecting, and any value outside 0 to 3 falls through to
		// false at the end.
		if (Data.Under_Type == 0)
		{
			return false;
		}
		else if (Data.Under_Type == 1)
		{
			if (attackType == 3 ) //眩晕
			{
				return false;
			}
			if (m_MonsterAi == null)
			{
				this.m_MonsterAi = this.GetComponent<MonsterAIControl>();
			}
			if (m_MonsterAi != null)
			{
				if (m_MonsterAi.CurrState == 3)
				{
					return false;
				}
			}
			return true;
		}
		else if (Data.Under_Type == 2)  // 怪物冲锋霸体
		{
			// Type 2 counts as affecting only while the AI is in state 1 with attack state 2;
			// every other state returns false.
			if (m_MonsterAi == null)
			{
				this.m_MonsterAi = this.GetComponent<MonsterAIControl>();
			}
			if (m_MonsterAi != null)
			{
				if (m_MonsterAi.CurrState == 1 && m_MonsterAi.CurrAttackState == 2 )
				{
					return true;
				}
			}
			return false;
		}
		else if (Data.Under_Type == 3) // 自动攻击霸体false
		{
			// Type 3 counts as affecting except in AI state 3. Unlike type 1, it makes no
			// exception for attackType 3.
			if (m_MonsterAi == null)
			{
				this.m_MonsterAi = this.GetComponent<MonsterAIControl>();
			}
			if (m_MonsterAi != null)
			{
				if (m_MonsterAi.CurrState == 3)
				{
					return false;
				}
			}
			return true;
		}
		
		return false;
	}

	/// <summary>
	/// Main local hit path. It computes the final damage, subtracts it from life, updates combo, UI
	/// and peers, and then either applies buffers and the flash or starts death. Hits are ignored
	/// while flying from a hit, dead, protected or not Working.
	/// </summary>
	public void UnderAttack(ModelPlayer attackModel , long attackSession, int attackType, bool critical, float damage, float addDouble, float minDamage, int dir, int underEffectId, float uaMoveDis, int deadId, bool isUnderAction, ModelBufferParams[] bufferParams,int thunderElementDamage, int elementDamage,List<ModelBufferParams> elementBuffers, E_DamageColorTP coloTP)
	{
		Attacked = true;

		if (m_aActionControl.CurrStatus == ActionStatus.AttackFly || m_aActionControl.CurrStatus == ActionStatus.Death
		|| Protecting || !Working)
		{
			return;
		}
		m_iDir = dir;

		PlayUnderAttackEffect(underEffectId);

		// Defence depends on attackType (see GetDefence) and is scaled by addDouble. For example,
		// physics defence 20 with m_fPhysicsPer 0.5 and addDouble 1 gives 30.
		float defence = GetDefence(attackType) * addDouble;

		// Continuing that example, damage 100 gives floor(100 - 30) = 70. If defence pushes damage
		// below minDamage, it is raised to minDamage.
		damage = Mathf.Floor(damage - defence);
		if (damage < minDamage)
		{
			damage = minDamage;
		}

		// The attacker is looked up first because DamageTotal only applies its random spread when
		// an attacker object was found.
		m_mAttackObj = GetAttackGamObj(attackSession);
		
		// Saves life before this hit so the health bar can animate from it.
		if ((int)m_lOldLife != (int)m_lLife)
		{
			m_lOldLife = m_lLife;
		}

		// DamageTotal applies the random spread and the floor of 1. A critical hit then multiplies
		// by 1.75, so 70 becomes 122.5 if the roll was 100.
		damage = DamageTotal(damage);

		if (critical)
		{
			damage = damage * 1.75f;
		}

		if(elementDamage > 0)
		{
			damage += elementDamage;
		}

		//进攻方增伤系数
		var incDamagePer = attackModel.IncDamagePer;

		//防守方减伤系数
		var decDamagePer = Data.DecDamagePer;

		// Attacker and defender multipliers are applied last. For example, 122.5 × 1.2 × 0.8 =
		// 117.6, and the cast below removes 117 life.
		damage = damage * incDamagePer * decDamagePer;
		m_lLife = (SafeInteger)((int)m_lLife - (int)damage);
		UpdateDamageTotalData(damage, attackType);

		// Life never drops below zero, so GetLifePer stays in the range 0 to 1.
		if ((int)m_lLife < 0)
		{
			m_lLife = (SafeInteger)0;
		}

		if (m_cEvent != null)
		{
			m_cEvent.m_lLife = GetLifePer();
			m_cEvent.m_iUnderAttackCount++;
		}

		m_iAttackDir = dir;
		m_fMoveDis = uaMoveDis;
		m_iDeadId = deadId;

		m_sSceneControl = SceneControl.mSelf;
		// The flag is reset on every hit, so only the most recent hit decides whether the local
		// player gets the DiaoQian on death.
		m_bDiaoqian = false;
		if (attackSession == ClientRole.role_id)
		{
			m_sSceneControl.AddCombo();

			if (m_sSceneControl.SceneType == 2)
			{
				m_sSceneControl.IsAttack = true;
			}

			m_bDiaoqian = true;
		}
		
		// Being hit breaks the local player's own combo.
		if (SessionId == ClientRole.role_id)
		{
			m_sSceneControl.ReduceCombo();
		}
		// The floating number shows the damage truncated to an integer.
		playDamageEffect(-(int)damage,coloTP);

		DisplayUIInfo();
		SaveSelfLife();

		if (IsSendMsg)
		{
			CClientSendMessage.SendUnderAttack(SessionId, attackSession, (int)damage, dir, underEffectId, base.transform.position,coloTP);
		}

		m_CMove.Display();

		// Buffers and the flash are applied only if the character survives; otherwise the death
		// sequence runs instead.
		if ((int)m_lLife > 0)
		{
			bool displayColor = true;
			if (bufferParams != null)
			{
				if (m_cBuffer == null)
				{
					m_cBuffer = GetComponent<BufferControl>();
				}
				// Only accepted buffers are packed to the front. Skipped slots stay null at the
				// end of the array that is sent.
				ModelBufferParams[] paramArray = new ModelBufferParams[bufferParams.Length];
				int temIndex = 0;
				bool bDamageOrTexture = true;

				// Buffers with EffectId 12000 or 13000 are kept only when this hit is not
				// "affecting" and isUnderAction is true. Keeping one suppresses the red flash.
				if (GetUnderTypeAffect(attackType) || !isUnderAction)
				{
					bDamageOrTexture = false;
				}

				for (int i = 0; i < bufferParams.Length; i++)
				{
					ModelBufferParams item = bufferParams[i];
					if (item != null)
					{
						if (item.EffectId == 12000 || item.EffectId == 13000)
						{
							if (!bDamageOrTexture)
							{
								continue;
							}
							else
							{
								displayColor = false;
							}
						}
						m_cBuffer.CreateBuffer(item);
						paramArray[temIndex] = item;
						temIndex++;
					}
				}

				if (IsSendMsg)
				{
					CClientSendMessage.SendBuffers(SessionId, paramArray);
				}
			}

			// The red flash is skipped while any dot effect exists, so it does not override the
			// element tint.
			if (displayColor)
			{
				if(m_DotEffect.Count == 0)  //期间状态下已经有特效
				{
					UnderAttackColor();
					if (IsSendMsg)
					{
						CClientSendMessage.SendUnderAttackColor(SessionId);
					}
				}
			}

			// Element buffers are credited to the attacker and applied after the regular buffers.
			CreateElementBuffer(attackSession,elementBuffers);

		}
		else
		{
			Death(attackSession);
		}

		// A positive thunder element damage is dealt as a second hit, 0.2 scaled seconds later, by
		// PalyExtureDamage.
		if(thunderElementDamage > 0)
		{
			StartCoroutine(PalyExtureDamage(attackSession,attackType,thunderElementDamage,0.2f));
		}
	}

	/// <summary>
	/// Deals the delayed damage through DotDamage with the thunder color, facing the character's
	/// current direction.
	/// </summary>
	IEnumerator PalyExtureDamage(long attackSession,int attackType,float damage, float time)
	{
		yield return new WaitForSeconds(time);
		if(m_aActionControl != null)
		{
			DotDamage(attackSession,damage,attackType,(int)m_aActionControl.CurrDir().x,0,E_DamageColorTP.E_ThunderColor);
		}

	}

	/// <summary>
	/// Applies element buffers with AttackSession set to the attacker, then sends them to peers in
	/// a single message.
	/// </summary>
	private void CreateElementBuffer(long attacksession,List<ModelBufferParams> elementBuffers)
	{
		if(elementBuffers == null || elementBuffers.Count <= 0)
		{
			return ;
		}

		if (m_cBuffer == null)
		{
			m_cBuffer = GetComponent<BufferControl>();
		}
		m_cBuffer.AttackSession = attacksession;
		ModelBufferParams[] paramArray = new ModelBufferParams[elementBuffers.Count];
		for(int i = 0; i < elementBuffers.Count; i++)
		{
			m_cBuffer.CreateBuffer(elementBuffers[i]);
			paramArray[i] = elementBuffers[i];
		}

		if (IsSendMsg)
		{
			CClientSendMessage.SendBuffers(SessionId, paramArray);
		}
	}

	/// <summary>
	/// Damage over time and delayed extra damage. It skips defence, critical hits and the hit
	/// effect, but keeps the random spread and the floor of 1. Unlike UnderAttack, it still applies
	/// while the character is flying from a hit.
	/// </summary>
	public void DotDamage(long attackSession, float damage, int attackType, int attackDir, int unEffectId,E_DamageColorTP colorTP)
	{
		Attacked = true;

		// This path neither updates m_lOldLife nor counts a hit for EventControl.
		if (m_aActionControl.CurrStatus == ActionStatus.Death || !Working || Protecting)
		{
			return;
		}

		m_mAttackObj = GetAttackGamObj(attackSession);

		damage = DamageTotal(damage);

		m_lLife = (SafeInteger)((int)m_lLife - (int)damage);
		UpdateDamageTotalData(damage, attackType);

		if ((int)m_lLife < 0)
		{
			m_lLife = (SafeInteger)0;
		}

		if (m_cEvent != null)
		{
			m_cEvent.m_lLife = GetLifePer();
		}

		playDamageEffect(-(int)damage,colorTP);

		DisplayUIInfo();
		SaveSelfLife();

		if (IsSendMsg)
		{
			CClientSendMessage.SendUnderAttack(SessionId, attackSession, (int)damage, attackDir, unEffectId, base.transform.position,colorTP);
		}

		m_CMove.Display();

		if ((int)m_lLife <= 0)
		{
			Death(attackSession);
		}
	}

	/// <summary>
	/// Adds damage taken to the scene totals. attackType 2 counts as magic, 1 as physics and
	/// anything else as stunt. The OneSelf* fields collect hits on the local player.
	/// </summary>
	private void UpdateDamageTotalData(float damage, int attackType)
	{
		if (m_sSceneControl.CTotalDamage != null)
		{
			if (SessionId == ClientRole.role_id)
			{
				if (attackType == 2)
				{
					m_sSceneControl.CTotalDamage.OneSelfMagicDamage += (int)damage;
				}
				else if (attackType == 1)
				{
					m_sSceneControl.CTotalDamage.OneSelfPhysicsDamage += (int)damage;
				}
				else
				{
					m_sSceneControl.CTotalDamage.OneSelfStuntDamage += (int)damage;
				}
			}
			else
			{
				if (attackType == 2)
				{
					m_sSceneControl.CTotalDamage.MagicDamage += (int)damage;
				}
				else if (attackType == 1)
				{
					m_sSceneControl.CTotalDamage.PhysicsDamage += (int)damage;
				}
				else
				{
					m_sSceneControl.CTotalDamage.StuntDamage += (int)damage;
				}
			}
		}
	}

	/// <summary>
	/// Returns the damage for this hit. Whether the random spread applies depends on the attacker
	/// lookup done in GetAttackGamObj.
	/// </summary>
	private float DamageTotal(float damage)
	{
		var newDamge = damage;
		if (m_mAttackObj != null)
		{
			// Integer Random.Range excludes the maximum, so the factor is 0.95 to 1.05. After the
			// spread, the result is raised to at least 1.
			newDamge = damage * (UnityEngine.Random.Range(95, 106) / 100f);
		}
		//不会小于1
		newDamge = newDamge >= 1f ? newDamge : 1f;
		return newDamge;
	}

	/// <summary>
	/// Replays a hit received from a peer. Damage arrives already final, so there is no defence,
	/// spread, buffer or send, and protection is not checked.
	/// </summary>
	public void UnderAttackMsg(long attackSession, float damage,  int dir, int underEffectId, Vector3 position,E_DamageColorTP colorTP)
	{
		if (m_aActionControl.CurrStatus == ActionStatus.AttackFly || m_aActionControl.CurrStatus == ActionStatus.Death)
		{
			return;
		}

		if (underEffectId > 0)
		{
			if (m_cUnderEffect == null)
			{
				SetUnderEffectC();
			}

			if (m_cUnderEffect != null)
			{
				m_EffectRoot = SpriteRender.GetSpriteTransform("xiong");
				if (m_EffectRoot != null)
				{   
					m_cUnderEffect.PlayEffect(underEffectId, dir, transform.position.x +m_EffectRoot.position.x , transform.position.y +m_EffectRoot.position.y );
				}
			}
		}
		
		m_mAttackObj = GetAttackGamObj(attackSession);

		if ((int)m_lOldLife != (int)m_lLife)
		{
			m_lOldLife = m_lLife;
		}

		// Truncates toward zero, matching the integer damage the sender subtracted.
		m_lLife = (SafeInteger)(int)((int)m_lLife - damage);
		
		if ((int)m_lLife < 0)
		{
			m_lLife = (SafeInteger)0;
		}
		
		DisplayUIInfo();
		
		SaveSelfLife();
		
		if (m_cEvent != null)
		{
			m_cEvent.m_lLife = GetLifePer();
			m_cEvent.m_iUnderAttackCount++;
		}

		m_sSceneControl = SceneControl.mSelf;
		// The combo and the local player's display follow the same rules as the local hit path, so
		// both clients stay in step.
		if (attackSession == ClientRole.role_id)
		{
			m_sSceneControl.AddCombo();
		}

		if (SessionId == ClientRole.role_id)
		{
			m_sSceneControl.ReduceCombo();
			m_CMove.Display();
		}
		playDamageEffect(-(int)damage,colorTP);
	}

	/// <summary>
	/// Finds or creates the right-panel entry for the enemy with this SessionId. The panel type is
	/// 0 for Data.Type 3 and 1 otherwise, and the first entry of that type is reused.
	/// </summary>
	UIPlayerInfo DisplayEnemyUIInfo()
	{
		ModelGameObject enemyObj = m_sSceneControl.GetEnemyGamObj(SessionId);
		int type = 0;
		if (enemyObj.CUnderAttack.Data.Type == 3)
		{
			type = 0;
		}
		else
		{
			type = 1;
		}
		
		UIPlayerInfo enemyInfo = null;
		if (m_sSceneControl.UIRPlayerPanel.PlayerInfos != null)
		{
			foreach (var tmp in m_sSceneControl.UIRPlayerPanel.PlayerInfos.Values)
			{
				if (tmp.Type == type)
				{
					enemyInfo = tmp;
					break;
				}
			}

			if (enemyInfo != null)
			{
				// Showing a hidden entry first hides every other entry, so only one enemy bar is
				// visible at a time.
				if (!enemyInfo.Visible)
				{
					m_sSceneControl.UIRPlayerPanel.AllNoDisPlayer();
					enemyInfo.SetMonsterHeadImg(enemyObj.CUnderAttack.Data.Head_img);
					enemyInfo.Visible = true;
				}
				
				if (enemyObj.CUnderAttack != null)
				{
					enemyInfo.SetName(enemyObj.CUnderAttack.Data.Level, enemyObj.CComAttack.Data.Name);
					enemyInfo.SetMonsterHeadImg(enemyObj.CUnderAttack.Data.Head_img);
					
					if (enemyObj.CUnderAttack.GetLifePer() > 0)
					{
						enemyInfo.SetLife(enemyObj.CUnderAttack.GetOldLifePer(), enemyObj.CUnderAttack.GetLifePer());
					}
					else
					{
						enemyInfo.Death(enemyObj.CUnderAttack.GetOldLifePer());
					}
				}
				return enemyInfo;
			}
		}

		// Reached only when no entry of the matching type exists. A new one is created, and it is
		// shown dead at once if life is already zero.
		if (enemyInfo == null)
		{
			m_sSceneControl.UIRPlayerPanel.AllNoDisPlayer();
			enemyInfo = m_sSceneControl.UIRPlayerPanel.CreateUIInfo(type,enemyObj.SessionId,
				enemyObj.CUnderAttack.Data.Name, enemyObj.CUnderAttack.Data.Level, enemyObj.CUnderAttack.GetLifePer());

			if (enemyInfo != null)
			{
				enemyInfo.SetMonsterHeadImg(enemyObj.CUnderAttack.Data.Head_img);
				if (enemyObj.CUnderAttack.GetLifePer() <= 0)
				{
					enemyInfo.Death(enemyObj.CUnderAttack.GetOldLifePer());
				}
			}
		}
		return enemyInfo;
	}

	/// <summary>
	/// Pushes the old and current life fractions to the health bar that belongs to this character.
	/// </summary>
	public void DisplayUIInfo()
	{
		if (m_sSceneControl != null)
		{
			if (SessionId == ClientRole.role_id)
			{
				if (GetLifePer() > 0)
				{
					m_sSceneControl.UIRoleInfo.SetLife(GetOldLifePer(), GetLifePer());
				}
				else
				{
					// Scene types 1 and 4 use DeathCha for the local player's zero-life display;
					// all other scene types use Death.
					if (m_sSceneControl.SceneType == 1)
					{
						m_sSceneControl.UIRoleInfo.DeathCha(GetOldLifePer());
					}
					else if (m_sSceneControl.SceneType == 4)
					{
						m_sSceneControl.UIRoleInfo.DeathCha(GetOldLifePer());
					}
					else
					{
						m_sSceneControl.UIRoleInfo.Death(GetOldLifePer());
					}
				}
			}
			else
			{
				UIPlayerInfo friend = null;
				// Target 2 uses the left panel and scene types 2 and 3 the right panel. Otherwise,
				// Target 1 goes through DisplayEnemyUIInfo.
				if (Target == 2)
				{
					friend = m_sSceneControl.UILPlayerPanel.GetPlayerInfo(SessionId);
				}
				else if (m_sSceneControl.SceneType == 2 ||
				         m_sSceneControl.SceneType == 3 ||
				         (m_sSceneControl.SceneType == 4 && Target == 2) ||
				         (m_sSceneControl.SceneType == 1 &&Target == 2))
				{
					friend = m_sSceneControl.UIRPlayerPanel.GetPlayerInfo(SessionId);
				}
				else if (Target == 1)
				{
					friend = DisplayEnemyUIInfo();
				}

				if (friend != null)
				{
					if (GetLifePer() > 0)
					{
						friend.SetLife(GetOldLifePer(), GetLifePer());
					}
					else
					{
						// In scene types 1 and 4, Target 2 entries get DeathCha with the current
						// fraction; the rest get Death with the old fraction.
						if ((m_sSceneControl.SceneType == 1 &&
						     Target == 2))
						{
							friend.DeathCha(GetLifePer());
						}
						else if (m_sSceneControl.SceneType == 4 &&
						         Target == 2)
						{
							friend.DeathCha(GetLifePer());
						}
						else
						{
							friend.Death(GetOldLifePer());
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Copies the local player's life into GangMgr while a gang battle is on. Otherwise it copies
	/// into KingMgr if that battle is on, and into neither when both are idle.
	/// </summary>
	private void SaveSelfLife()
	{
		if (SessionId == ClientRole.role_id)
		{
			if (Client.GangMgr.BattleState != BattleState.None)
			{
				Client.GangMgr.Life = (int)m_lLife;
			}
			else if (Client.KingMgr.BattleState != BattleState.None)
			{
				Client.KingMgr.Life = (int)m_lLife;
			}
		}
	}

	/// <summary>
	/// For example, 250 out of 1000 life gives 0.25. It returns 0 when there is no data or maximum
	/// life is not positive, which also guards the division.
	/// </summary>
	public float GetLifePer()
	{
		if (Data != null && Data.Life > 0)
		{
			return (float)(int)m_lLife / (float)Data.Life;
		}
		
		return 0;
	}

	public float GetOldLifePer()
	{
		if (Data != null && Data.Life > 0)
		{
			return (float)(int)m_lOldLife / (float)Data.Life;
		}
		
		return 0;
	}

	/// <summary>
	/// Base plus added defence for the attack type, scaled by the matching percent bonus. Stunt
	/// defence is also multiplied by 1.5, so 20 with no bonus gives 30. Without Data, the result is
	/// 0.
	/// </summary>
	public float GetDefence(int attackType)
	{
		float defence = 0;
		if (Data != null)
		{
			if (attackType == 2)
			{
				defence = (Data.Magic_Defence + (int)Data.AddedMagic_Defence)* (1 + m_fMagicPer);
			}
			else if (attackType == 1)
			{
				defence = (Data.Physics_Defence + (int)Data.AddedPhysics_Defence) * (1 + m_fPhysicsPer);
			}
			else
			{
				defence = (Data.Stunt_Defence + (int)Data.AddedStunt_Defence) * 1.5f * (1 + m_fStuntPer);
			}
		}
		
		return defence;
	}

	/// <summary>
	/// Local knockback slide. It works out the end point and whether the character may turn, tells
	/// peers, then replaces any queued commands with the "under_attack" clip.
	/// </summary>
	public void UnderAttackMove(int dir, float speed, float moveDis)
	{
		if (m_aActionControl.CurrStatus == ActionStatus.AttackFly || m_aActionControl.CurrStatus == ActionStatus.Death
			|| m_aActionControl.CurrStatus == ActionStatus.BeginMove )
		{
			return;
		}
		dir = m_iAttackDir;
		
		if (dir == 0)
		{
			dir = m_iAttackDir * -1;
		}
		
		Vector3 vStopPoint = transform.position;
		// Under_Move 2 keeps the character in place. Any other value pushes it by the hit's stored
		// distance plus moveDis.
		if (Data.Under_Move != 2)
		{
			vStopPoint.x += dir * (m_fMoveDis + moveDis);
		}
		
		bool bChange = true;
		// Turning is forbidden when PlayerType is 1 or Under_Change_Dir is 0.
		if ((PlayerType == 1 || Data.Under_Change_Dir == 0))
		{
			bChange = false;
		}
		
		if (IsSendMsg)
		{
			CClientSendMessage.SendUnderAttackMove(SessionId,dir,bChange,speed,m_fMoveDis + moveDis,transform.position);
		}

		m_aActionControl.ClearCommands();
		m_aActionControl.UnderAttack(UAClip, speed, dir, vStopPoint, bChange, null);
	}

	/// <summary>
	/// Replays a peer's knockback. If the character cannot be pushed right now, a walk-stop message
	/// is sent back instead so that positions resync.
	/// </summary>
	public void UnderAttackMoveMsg(int dir, bool changeDir, float speed, float dis, Vector3 position)
	{
		if (m_aActionControl.CurrStatus == ActionStatus.AttackFly
			|| m_aActionControl.CurrStatus == ActionStatus.BeginMove
			|| m_aActionControl.CurrStatus == ActionStatus.Death)
		{
			UnderEndHandler();
			return;
		}

		// Snaps to the sender's position only when it is already close (under 50 units); farther
		// positions are left alone.
		if (IsOnceLocation(position))
		{
			m_aActionControl.SetLocation(position);
		}

		if (m_cComAttack == null)
		{
			m_cComAttack = GetComponent<ComAttackControl>();
		}
		if (m_cComAttack != null)
		{
			m_cComAttack.ClearVectors();
		}

		// Uses the distance and turn flag as sent, so both clients reach the same end point.
		Vector3 vStopPoint = transform.position;
		if (Data.Under_Move != 2)
		{
			vStopPoint.x += dir * dis;
		}

		m_aActionControl.ClearCommands();
		m_aActionControl.UnderAttack(UAClip, speed, dir, vStopPoint, changeDir, null);
	}

	public void UnderEndHandler()
	{
		if (IsSendMsg)
		{
			CClientSendMessage.SendWalkStop(SessionId, transform.position, m_aActionControl.CurrDir(), 1);
		}
	}
	/// <summary>
	/// True when vLocation is under 50 units from the current position.
	/// </summary>
	public bool IsOnceLocation(Vector3 vLocation)
	{
		float dis = AreaMath.getDis(vLocation, transform.position);
		if(dis < 50f)
		{  
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Local launch into the air. The landing x follows projectile range with g = 10: speed 20 at
	/// 45° travels 400 × sin 90° / 10 = 40 units in m_iAttackDir.
	/// </summary>
	public void UnderAttackFly(float speed, float angle, int effectId)
	{
		if (m_aActionControl.CurrStatus == ActionStatus.AttackFly
			 || m_aActionControl.CurrStatus == ActionStatus.BeginMove
			 || m_aActionControl.CurrStatus == ActionStatus.Death)
		{
			return ;
		}
		
		Vector3 vStopPoint = transform.position;

		if (Data.Under_Move != 2)
		{
			vStopPoint.x += m_iAttackDir * speed * speed * Mathf.Sin(2 * angle * Mathf.Deg2Rad) / 10;
		}
		
		bool bChange = true;

		// Here turning is forbidden only when PlayerType is not 1 and Under_Change_Dir is 0
		// together.
		if (PlayerType != 1 && Data.Under_Change_Dir == 0)
		{
			bChange = false;
		}
		
		if(IsSendMsg)
		{
			CClientSendMessage.SendUnderAttackFly(SessionId,m_iAttackDir,bChange,angle,transform.position,vStopPoint);
		}
	

		// Each peer's launch is counted in m_cEvent.m_iFellDown.
		if(m_aActionControl.CurrStatus != ActionStatus.BeginMove)
		{
			m_aActionControl.FlyUnderAttack(UAFlyClip, angle, speed, 15f, m_iAttackDir, bChange, vStopPoint, null);
		}

		if (m_cEvent != null)
		{
			m_cEvent.m_iFellDown++;
		}
	}

	/// <summary>
	/// Replays a peer's launch. It derives the launch speed from the horizontal distance to the
	/// sent landing point, so that the arc ends there.
	/// </summary>
	public void UnderAttackFlyMsg(int dir, int changeDir, float angle, Vector3 position, Vector3 stopPoint)
	{
		if (m_aActionControl.CurrStatus == ActionStatus.AttackFly
			|| m_aActionControl.CurrStatus == ActionStatus.BeginMove
			|| m_aActionControl.CurrStatus == ActionStatus.Death)
		{
			UnderEndHandler();
			return;
		}
		
		//p = v0t + 1/2 * at2 (这个公式正式是这样) 
		//p = v0cosα*t
		//y = v0sinα*t - gt2/2
		//y = x * tanα - gx²/2 (v0cosα)²   
		//水平方向 X = v0 * cosα * t  

		//竖直方向  Y = v0 * sinα * t - 1/2g * t^2   

		//代换得 Y = X * tanα - g/2 * X^2 / (v0 * cosα)^2  

		float dis = 0f;
		// The distance is measured in the direction of travel, which keeps it positive for a valid
		// landing point.
		if (dir > 0)
		{
			dis = stopPoint.x - transform.position.x;
		}
		else
		{
			dis = transform.position.x - stopPoint.x;
		}
		
		// This inverts the range formula used by UnderAttackFly. For example, 40 units at 45°
		// gives sqrt(10 × 40 / 1) = 20.
		float vel = Mathf.Sqrt(10 * dis / Mathf.Sin(2 * angle * Mathf.Deg2Rad));

		
		if (m_cComAttack == null)
		{
			m_cComAttack = GetComponent<ComAttackControl>();
		}
		if (m_cComAttack != null)
		{
			m_cComAttack.ClearVectors();
		}
		
		m_aActionControl.ClearCommands();
		
		// UnderEndHandler is passed as the completion callback, so a walk-stop is sent once the
		// replayed flight ends.
		m_aActionControl.FlyUnderAttack(UAFlyClip, angle, vel, 15f, dir, changeDir == 1, stopPoint, 
			UnderEndHandler);
		
		if (m_cEvent != null)
		{
			m_cEvent.m_iFellDown++;
		}
	}

	/// <summary>
	/// Looks up the attacker among the opposite side's objects: enemies when Target is 2, friends
	/// when Target is 1. It returns null for a session of 0 or below, or one not found.
	/// </summary>
	public ModelGameObject GetAttackGamObj(long session)
	{
        if (m_sSceneControl == null)
        {
            m_sSceneControl = SceneControl.mSelf;
        }
		if (session > 0 && m_sSceneControl != null)
		{
			if (Target == 2 && m_sSceneControl.EnemyGamObjs.ContainsKey(session))
			{
				return m_sSceneControl.EnemyGamObjs[session];
			}
			else if (Target == 1 && m_sSceneControl.FriendGamObjs.ContainsKey(session))
			{
				return m_sSceneControl.FriendGamObjs[session];
			}
		}
		return null;
	}
	
	/// <summary>
	/// Starts the death flight for a local kill using m_iDeadId from the last hit. It returns at
	/// once if the character is already dead or has no death id.
	/// </summary>
	private void Death(long attackSession)
	{
		if (m_aActionControl.CurrStatus == ActionStatus.Death)
		{
			return;
		}

		if (m_iDeadId > 0)
		{
			if (m_cBuffer != null)
			{
				m_cBuffer.RemoveDotBuffer();
			}

			ModelDeath mDeath = GetMDeath(m_iDeadId);

			Vector3 vStopPoint = transform.position;

			// A boss here means a camera is present, Data.Type is 3 and Under_Change_Dir is
			// nonzero. A boss falls in place rather than being thrown.
			bool bIsBoss = false;
			if (m_Camera2D != null && Data != null && Data.Type == 3 && Data.Under_Change_Dir != 0)
			{
				bIsBoss = true;
			}

			if (!bIsBoss)
			{
				vStopPoint.x += m_iAttackDir * mDeath.Speed * mDeath.Speed * Mathf.Sin(2 * mDeath.Angle * Mathf.Deg2Rad) / 10;
			}

			if (IsSendMsg)
			{
				CClientSendMessage.SendDeath(SessionId, m_iAttackDir, m_iDeadId, vStopPoint, attackSession);
			}
			// The local player and Type 3 characters get the free-gravity flag on their death
			// flight.
			bool bfreeGraviaty = false;
			if (SessionId == ClientRole.role_id || (Data != null && Data.Type == 3))
			{
				bfreeGraviaty = true;
			}
			

			m_aActionControl.DeathFly(DeadClip, mDeath.Angle, mDeath.Speed, mDeath.Add_Speed, m_iAttackDir,
			                          vStopPoint, bfreeGraviaty, bIsBoss, Data.Under_Change_Dir == 1,
				DeathEndHandler);

			// In scene types 0, 1 and 4, Target 1 deaths go through BossDeathOperate, which acts
			// only for Type 3.
			if (m_sSceneControl.SceneType == 0 || m_sSceneControl.SceneType == 1 || m_sSceneControl.SceneType == 4)
			{
				if (Target == 1)
				{
					BossDeathOperate(attackSession);
				}
			}

			// In scene type 2, only the client that landed the killing blow reports the death.
			if (m_sSceneControl.SceneType == 2 && attackSession == ClientRole.role_id)
			{
				CClientSendMessage.SendPvpDeath(SessionId);
			}
		}
	}

	/// <summary>
	/// Death flight thrown away from attackPosition. It is always played as a boss fall without
	/// free gravity, and it neither sends messages nor checks the current status.
	/// </summary>
	public void Death(int deathId, Vector3 attackPosition, long attackSession)
	{
		if (deathId > 0)
		{
			if (m_cBuffer != null)
			{
				m_cBuffer.RemoveDotBuffer();
			}

			ModelDeath mDeath = GetMDeath(deathId);

			Vector3 vStopPoint = transform.position;
			// An attacker to the right throws the body left, and an attacker at the same x or to
			// the left throws it right.
			int dir = 1;
			if (attackPosition.x > transform.position.x)
			{
				dir = -1;
			}
			vStopPoint.x += dir * mDeath.Speed * mDeath.Speed * Mathf.Sin(2 * mDeath.Angle * Mathf.Deg2Rad) / 10;

			m_aActionControl.DeathFly(DeadClip, mDeath.Angle, mDeath.Speed, mDeath.Add_Speed, dir, vStopPoint,
			                          false, true, Data.Under_Change_Dir == 1, DeathEndHandler);		
		}
	}

	/// <summary>
	/// For a Type 3 character, starts slow motion and marks the boss death in the scene. If the
	/// attacker is known, it also sends the remaining monsters toward the attacker's position and
	/// shakes the screen.
	/// </summary>
	public void BossDeathOperate(long attackSession)
	{
		if (Data != null && Data.Type == 3)
		{
			m_fBeginTime = Time.time;
			// Update restores normal speed after m_fEndTime, and ClearEndHandler or OnDestroy
			// restore it too.
			Time.timeScale = 0.2f;
			m_bTimeScale = true;

			if (m_sSceneControl != null)
			{
				m_sSceneControl.BossDeath = true;
				m_sSceneControl.m_iBossId = Data.Id;
			}
			if (m_mAttackObj != null)
			{
				Vector3 endPosition = m_mAttackObj.GObject.transform.position;
				m_sSceneControl.DeathAllSceneMonster(m_iDeadId,endPosition,attackSession);
				
			
				m_aActionControl.ScreenShake("shakeDeath");			
			}
		}
	}
	
	/// <summary>
	/// Replays a peer's death using the sent direction and landing point, then zeroes life and
	/// refreshes the UI.
	/// </summary>
	public void DeathMsg(int deathId, int dir, Vector3 vStopPoint, long attackSession)
	{
		if (m_aActionControl.CurrStatus == ActionStatus.Death)
		{
			return;
		}
		
		if (deathId > 0)
		{
			if (m_cBuffer != null)
			{
				m_cBuffer.RemoveDotBuffer();
			}

			m_iDeadId = deathId;
			ModelDeath mDeath = GetMDeath(deathId);
			// Unlike the local Death, any Type 3 character counts as a boss here when a camera
			// exists, whatever Under_Change_Dir says.
			bool bIsBoss = false;
			if (m_Camera2D != null)
			{
				if (Data != null && Data.Type == 3)
				{
					bIsBoss = true;
				}
			}


			if (mDeath != null)
			{
				m_aActionControl.DeathFly(DeadClip, mDeath.Angle, mDeath.Speed, mDeath.Add_Speed,
					dir, vStopPoint, false, bIsBoss, Data.Under_Change_Dir == 1, DeathEndHandler);
			}

			// Scene type 4 is left out here, although the local Death includes it.
			if(m_sSceneControl.SceneType == 0 || m_sSceneControl.SceneType == 1)
			{
				if(Target == 1)
				{
					BossDeathOperate(attackSession);
				}
			}

			m_lLife = (SafeInteger)0;
			DisplayUIInfo();
			SaveSelfLife();
		}
	}

	//初始化击飞的特效
	public void SetUnderEffectC()
	{
		// Creates this character's own copy of the scene's effect prefab and keeps it stopped
		// until a hit plays it.
		m_sSceneControl = SceneControl.mSelf;
		GameObject obj = m_sSceneControl.GetEffectPrefab();
		if (obj != null)
		{
			Transform effect = obj.transform;
			Vector3 tempPosition = effect.position;
			var o  = Instantiate(obj, tempPosition, effect.rotation) as GameObject;
			m_cUnderEffect = o.GetComponent<EffectControl>();
			m_cUnderEffect.Stop();
		}
	}

	/// <summary>
	/// Runs when the death flight ends. It resets the EventControl counters, handles the local
	/// player's death and revive prompt, drops loot, hides speech and starts the clear animation.
	/// </summary>
	public void DeathEndHandler()
	{
		if (m_cEvent != null)
		{
			m_cEvent.m_lLife = 1;
			m_cEvent.m_iUnderAttackCount = 0;
			m_cEvent.m_iFellDown = 0;
		}

		if (SessionId == ClientRole.role_id)
		{
			if (m_sSceneControl != null)
			{
				if (m_sSceneControl.SceneType == 0 || m_sSceneControl.SceneType == 1 || m_sSceneControl.SceneType == 4)
				{
					// IsSendDeadMsg keeps the dead notice from being sent more than once per
					// scene.
					if (!m_sSceneControl.IsSendDeadMsg)
					{
						m_sSceneControl.SendPlayerDead();
						if (IsSendMsg)
						{
							CClientSendMessage.SendPvePlayerDead(Client.CurrentScene.RoomId);
						}
						m_sSceneControl.IsSendDeadMsg = true;
					}
					
					// In scene type 0, the game pauses (m_bBegin false) and the full revive prompt
					// opens, with the auto flag reflecting the auto-AI state.
					if (m_sSceneControl.SceneType == 0)
					{
						m_sSceneControl.m_bBegin = false;
						
						PlayerAutoAIControl AutoAi = GetComponent<PlayerAutoAIControl>();
						if (AutoAi != null && AutoAi.IsAuto())
						{
							m_sSceneControl.UIRelive(ReliveHandler, true);
						}
						else
						{
							m_sSceneControl.UIRelive(ReliveHandler, false);
						}
						// This early return skips the drops, speech cleanup and ClearAction below.
						// ReliveHandler handles the body later.
						return;
					}
					else if (m_sSceneControl.SceneType == 1)
					{
						// With more than one friend in a multi-server room, control is handed over
						// through PveMoreMainAi.
						if (Client.CurrentScene.IsPveMoreServer)
						{
							if (m_sSceneControl.FriendGamObjs.Count > 1)
							{
								m_sSceneControl.PveMoreMainAi(0, m_sSceneControl.CurrAttackOrder);
							}
						}
						
						PlayerAutoAIControl AutoAi = GetComponent<PlayerAutoAIControl>();
						if (AutoAi != null && AutoAi.IsAuto())
						{
							m_sSceneControl.UIReliveSmall(ReliveHandler, true);
						}
						else
						{
							m_sSceneControl.UIReliveSmall(ReliveHandler, false);
						}
					}
					else if (m_sSceneControl.SceneType == 4)
					{
						PlayerAutoAIControl AutoAi = GetComponent<PlayerAutoAIControl>();
						if (AutoAi != null && AutoAi.IsAuto())
						{
							m_sSceneControl.UIReliveSmall(ReliveHandler, true);
						}
						else
						{
							m_sSceneControl.UIReliveSmall(ReliveHandler, false);
						}
					}
				}
			}
		}

		// Scene type 0 always drops for Target 1 characters; scene type 1 drops only if the local
		// player landed the last hit.
		if (m_sSceneControl.SceneType == 0 || (m_sSceneControl.SceneType == 1 && m_bDiaoqian))
		{
			if (Target == 1)
			{
				//物品掉落怪物死亡时机
				m_sSceneControl.DiaoQian(transform.position);
			}
		}

		if (m_sSceneControl.SceneType == 0 || m_sSceneControl.SceneType == 1)
		{
			if (m_sSceneControl.CSpeekPanel != null)
			{
				MonsterAIControl MonsterAi = GetComponent<MonsterAIControl>();
				if (MonsterAi != null)
				{
					m_sSceneControl.CSpeekPanel.UnVisible(MonsterAi.SpeekId);
				}
			}
		}
		
		// The swoon effect and dot buffers are stopped before the body is cleared.
		if (m_cBuffer != null && m_cBuffer.m_cSwoonEffect != null && m_cBuffer.m_cSwoonEffect.Working)
		{
			m_cBuffer.m_cSwoonEffect.Stop();
		}
		
		if (m_cBuffer != null)
		{
			m_cBuffer.RemoveDotBuffer();
		}
		
		ClearAction();
	}
	
	/// <summary>
	/// Callback from the revive prompt. Type 1 revives in place, and in scene type 1 peers and the
	/// room are told. Any other type clears the body. Either way the scene resumes.
	/// </summary>
	public void ReliveHandler(int type)
	{
		if (type == 1)
		{
			if (m_aActionControl != null)
			{
				Relive(m_aActionControl.CurrDir(), transform.position);
				if (m_sSceneControl.SceneType == 1 && IsSendMsg)
				{
					int dir = 1;
					if (m_aActionControl.CurrDir().x < 0)
					{
						dir = -1;
					}
					CClientSendMessage.SendRelive(SessionId, dir, transform.position);
					
					//pve多人房间复活
					CClientSendMessage.SendPvePlayerReliveServer(Client.CurrentScene.RoomId);
				}
			}
		}
		else
		{
			ClearAction();
		}
		m_sSceneControl.m_bBegin = true;
	}
	
	/// <summary>
	/// Brings the character back at a position and facing. It restores its scene object and UI,
	/// resets added stats, cooldowns and life, and starts the protection window.
	/// </summary>
	public void Relive(Vector3 vdir, Vector3 position)
	{
		// Set first, so any hit arriving during the rest of this setup is already ignored.
		Protecting = true;
		
		ModelGameObject mFriendObj = m_sSceneControl.GetFriendGamObj(SessionId);
		if (mFriendObj != null)
		{
			mFriendObj.Working = true;
			if (!mFriendObj.Valid)
			{
				mFriendObj.Valid = true;
			}
			
			if (m_sSceneControl != null && m_sSceneControl.SceneType == 1)
			{
				if (mFriendObj.CName != null)
				{
					mFriendObj.CName.Visible = true;
				}
		    }
		}
		
		if (m_sSceneControl != null)
		{
			if (SessionId == ClientRole.role_id)
			{
				m_sSceneControl.InitPlayerInfo(m_sSceneControl.UIRoleInfo, Data, SessionId);
			}
			else
			{
				UIPlayerInfo friend = null;
				if (Target == 2)
				{
					friend = m_sSceneControl.UILPlayerPanel.GetPlayerInfo(SessionId);
				}
				else
				{
					friend = m_sSceneControl.UIRPlayerPanel.GetPlayerInfo(SessionId);
				}
				
				m_sSceneControl.InitPlayerInfo(friend, Data, SessionId);
			}
		}

		// ClearAddedData runs before InitLife, which sets life to the full Data.Life.
		ClearAddedData();
		
		InitLife();
		
		// Starts protection from now. Update ends it after CPlayerConfig.ProtectTime.
		m_fBeginProtectTime = m_fCurrentTime;
		
		//技能清cd
		SkillControl skillCT = GetComponent<SkillControl>();
		if (skillCT != null)
		{
			skillCT.m_iCurrId = -1;
			skillCT.BrushAllCd();
		}
		
		PlayerControl playerCT = GetComponent<PlayerControl>();
		if (playerCT != null)
		{
			playerCT.m_iCurrSkill = -1;
			playerCT.BrushAllCdStick();
		}
		
		// The additive render mode marks protection, and Update switches back to alpha blending
		// when it ends.
		m_aActionControl.SpriteRender.renderMode = RRenderModelAsset.RenderMode.m_Additive;
		
		transform.position = position;
		m_aActionControl.Stand("stand", vdir);

		if (m_cEvent != null)
		{
			m_cEvent.m_lLife = GetLifePer();
			m_cEvent.m_iUnderAttackCount = 0;
			m_cEvent.m_iFellDown = 0;
		}
	}

	/// <summary>
	/// Plays the "clear" action and removes the character when it finishes. Type 3 characters with
	/// a camera also get m_bCheckCamera for the duration.
	/// </summary>
	private void ClearAction()
	{
		if (m_aActionControl != null)
		{
			m_aActionControl.PlayAction("clear", null, ClearEndHandler);
			if (m_Camera2D != null && Data != null)
			{
				if (Data.Type == 3)
				{
					m_aActionControl.m_bCheckCamera = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Restores normal time for Type 3 characters. It removes the character from its scene list
	/// only if it is still dead, so a revive before this point keeps it.
	/// </summary>
	private void ClearEndHandler()
	{
		m_aActionControl.m_bCheckCamera = false;
		if (Data != null && Data.Type == 3)
		{
			Time.timeScale = 1f;
		}

		if (m_aActionControl.CurrStatus == ActionStatus.Death)
		{
			if (Target == 2)
			{
				m_sSceneControl.RemoveFriend(SessionId,false);
			}
			else if (Target == 1)
			{
				m_sSceneControl.RemoveEnemy(SessionId);
			}
		}
	}

	/// <summary>
	/// Keeps the last ModelDeath so that repeated deaths with the same id skip the scene lookup.
	/// Ids of 0 or less return null.
	/// </summary>
	private ModelDeath GetMDeath(int deadId)
	{
		if (deadId > 0)
		{
			if (m_mDeath != null && m_mDeath.Id == deadId)
			{
				return m_mDeath;
			}

			m_mDeath = m_sSceneControl.GetMDeath(deadId);
			return m_mDeath;
		}
		
		return null;
	}

	/// <summary>
	/// Assigning data also resets current and old life to the new maximum.
	/// </summary>
	public ModelPlayer Data
	{
		get { return m_mData; }
		set
		{
			m_mData = value;
			if (m_mData != null)
			{
				m_lLife = (SafeInteger)Data.Life;
				m_lOldLife = m_lLife;
			}
		}
	}
	
	/// <summary>
	/// Raw access to life without clamping or UI refresh.
	/// </summary>
	public int Life
	{
		get { return (int)m_lLife; }
		set { m_lLife = (SafeInteger)value; }
	}

	/// <summary>
	/// Heals by a percentage of maximum life. For example, 10 of 1000 gives (int)(0.1 × 1000) =
	/// 100. Non-positive percents do nothing.
	/// </summary>
	public void AddLife(float percent, int effectId)
	{
		if (percent > 0 && Data != null)
		{
			AddLife((int) (percent / 100 * Data.Life), effectId);
		}
	}

	/// <summary>
	/// Shows the number as a positive value. E_OtherColor turns red on everyone except the local
	/// player, and nothing shows without a DamageEffect.
	/// </summary>
	public void playDamageEffect(int life,E_DamageColorTP type)
	{
		if (m_sSceneControl.DamageEffect == null)
		{
			return;
		}
        life = life < 0 ? -life : life;
        if (type == E_DamageColorTP.E_OtherColor)
        {
			if(SessionId != ClientRole.role_id)
            	type = E_DamageColorTP.E_RedColor;
        }

        m_sSceneControl.DamageEffect.Play(life,gameObject,type);
    }

	/// <summary>
	/// Heals by a fixed amount, clamped to maximum life, and saves the prior life for the bar
	/// animation. A negative amount is not clamped at zero.
	/// </summary>
	public void AddLife(int life, int effectId)
	{
		m_lOldLife = m_lLife;
		m_lLife = (SafeInteger)((int)m_lLife + life);
		if ((int)m_lLife > Data.Life)
		{
			m_lLife = (SafeInteger)Data.Life;
		}
		
		DisplayUIInfo();
		SaveSelfLife();
		
		// The heal effect follows the character in Update while visible. Its end callback drops
		// the reference.
		if (effectId > 0)
		{
			m_sSceneControl = SceneControl.mSelf;
			m_cAddLifeEffect = m_sSceneControl.GetEffect();
			if (m_cAddLifeEffect != null)
			{
				m_cAddLifeEffect.PlayEffect(effectId, 1, transform.position.x, transform.position.y, PlayAddLifeEffectHandler);
			}
		}
		playDamageEffect(life,E_DamageColorTP.E_GreenColor);
	}

	/// <summary>
	/// Tints the sprite fully red and starts the flash timer that Update uses to restore white
	/// after m_fMaxProtectTime.
	/// </summary>
	public void UnderAttackColor()
	{
		if(m_aActionControl != null)
		{
			// A scale of 0 leaves the blend at pure red. Raising it toward 1 would fade the tint
			// toward white.
			float scale = 0f;
            m_aActionControl.SpriteRender.color.a = Color.red.a + scale * (1f - Color.red.a);
            m_aActionControl.SpriteRender.color.r = Color.red.r + scale * (1f - Color.red.r);
            m_aActionControl.SpriteRender.color.g = Color.red.g + scale * (1f - Color.red.g);
            m_aActionControl.SpriteRender.color.b = Color.red.b + scale * (1f - Color.red.b);
			m_fBeginProtectTime = m_fCurrentTime;
			m_bUnderAttackColor = true;
		}
	}

	/// <summary>
	/// Clears the override so that a reused object starts with normal hit reactions.
	/// </summary>
	void OnDisable()
	{
		m_bUnderAttackNoEffect = false;
	}

	void OnDestroy()
	{
		m_bUnderAttackNoEffect = false;
		Time.timeScale = 1f;//这里不收回会导致corutin 的时间失效
		m_bTimeScale = false;
		StopAllCoroutines();
	}

	/// <summary>
	/// Completion callback for the heal effect. Update stops moving it once the reference is null.
	/// </summary>
	public void PlayAddLifeEffectHandler()
	{
		m_cAddLifeEffect = null;
	}

	/// <summary>
	/// Returns maximum life minus current life, that is the life missing: 1000 maximum with 700
	/// left gives 300.
	/// </summary>
	public long GetRemainLife()
	{
		return m_mData.Life - (int)m_lLife;
	}

	/// <summary>
	/// Zeroes every added stat on Data and the percent bonuses both here and on AttackControl, so a
	/// revived character starts from base stats.
	/// </summary>
	public void ClearAddedData()
	{
		Data.AddedBrokenArmour = (SafeInteger)0;
		Data.AddedCrt = (SafeInteger)0;
		Data.AddedDuck = (SafeInteger)0;
		Data.AddedHit = (SafeInteger)0;
		Data.AddedInt = (SafeInteger)0;
		Data.AddedMagic_Attack = (SafeInteger)0;
		Data.AddedMagic_Defence = (SafeInteger)0;
		Data.AddedPhysics_Attack = (SafeInteger)0;
		Data.AddedPhysics_Defence = (SafeInteger)0;
		Data.AddedStr = (SafeInteger)0;
		Data.AddedStunt = (SafeInteger)0;
		Data.AddedStunt_Attack = (SafeInteger)0;
		Data.AddedStunt_Defence = (SafeInteger)0;
		Data.AddedTenacity = (SafeInteger)0;
		Data.AddedWard = (SafeInteger)0;
		
		m_fPhysicsPer = 0f;
		m_fStuntPer = 0f;
		m_fMagicPer = 0f;
		AttackControl control = GetComponent<AttackControl>();
		if (control != null)
		{
			control.m_fMagicPer = 0f;
			control.m_fPhysicsPer = 0f;
			control.m_fStuntPer = 0f;
		}
	}

	/// <summary>
	/// Restores full life and clears Attacked. Nothing changes when there is no data or its maximum
	/// is not positive.
	/// </summary>
	public void InitLife()
	{
		if (Data != null && Data.Life > 0)
		{
			m_lLife = (SafeInteger)Data.Life;
			m_lOldLife = m_lLife;
		
			Attacked = false;
		}
	}

	/// <summary>
	/// Drops cached references and empties the dot-effect dictionary, leaving the field null.
	/// </summary>
	public void DestoryAll()
	{
		if (m_cBuffer != null)
		{
			m_cBuffer = null;
		}

		if (m_mDeath != null)
		{
			m_mDeath = null;
		}

		if (m_cUnderEffect != null)
		{
			m_cUnderEffect = null;
		}

		if (m_EffectRoot != null)
		{
			m_EffectRoot = null;
		}

		if (m_cComAttack != null)
		{
			m_cComAttack = null;
		}

		if (m_pStopPoint != null)
		{
			m_pStopPoint = null;
		}
		
		if(m_DotEffect != null)
		{
			m_DotEffect.Clear();
			m_DotEffect = null;
		}
	}

	/// <summary>
	/// Sets current and old life directly, with no clamping and no UI refresh.
	/// </summary>
	public void SetGangBattleLife(int life , int OldLife)
	{
		m_lLife = (SafeInteger)life;
		m_lOldLife = (SafeInteger)OldLife;
	}
}
