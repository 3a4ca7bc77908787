/*
 * Moves one runner along a spline. Awake builds its colliders and helpers on the "Horse" model.
 * Lane changes become offset tweens on its SplineMotion. Collider events become speed tweens, prop
 * flags, particle effects and onChangeAttributes notifications. Both the body collider and the
 * magnet area report through TriggerRunnerCollider, so pickups, obstacles and prop timeouts share
 * one handler. Speed changes go through SplineMotion.ChangeSpeedTween, which keeps one speed tween
 * per object, so a newer change cancels an older one and its completion callback. Awake must run
 * before other members are used, since it creates the components they rely on.
 */
using UnityEngine;
using DG.Tweening;

public class RunnerEntity : MonoBehaviour
{
	/// <summary>
	/// Raised with the runner concerned. value carries the coin amount for eCoin and stays 0 for
	/// the other events raised here.
	/// </summary>
	public delegate void ChangeAttributes (RunnerEntity runnerEntity, E_RunnerColliderEvent eventType, float value = 0);
	public event ChangeAttributes onChangeAttributes;

	public delegate void RunnerColliderCallback (E_RunnerColliderEvent eventType, string value = "");
	
	public event IntelligentModule.IntelligentTip onIntelligentTip;

	public enum E_RunnerAnimation
	{
		eIdle,
		eRun,
		eJump,
	}

	/// <summary>
	/// Events reported by the colliders. Each Finish member arrives when a prop's effect ends and
	/// undoes what the matching prop event set.
	/// </summary>
	public enum E_RunnerColliderEvent
	{
		eCoin,		// 是否拿到金币
		ePower,		// 是否拿到力量药水
		eSurfaceObstacle,	// 是否触碰到路障（路面）
		eJumpObstacle,	// 是否触碰到路障（可跳跃）
		eHighObstacle ,	// 是否触碰到路障（高）
		
		eQuickProp,	// 获得疾跑道具
		eMagnetProp,	// 获得磁铁道具
		eShieldProp,	// 获得护盾道具
		eDevilProp,		// 获得蝎子道具

		eQuickFinish,	// 疾跑道具效果消失
		eMagnetFinish,	// 磁铁道具效果消失
		eShieldFinish,	// 护盾道具效果消失
		eDevilFinish,	// 蝎子道具效果消失
	}
	
	/// <summary>
	/// Targets for ChangeSpeedTween. An unshielded obstacle hit drops to slowSpeed, then climbs
	/// back to normalMaxSpeed.
	/// </summary>
	public float normalMaxSpeed = 25;	// 最大速度
	public float quickPropSpeed = 35;	// 疾跑速度
	public float slowSpeed = 5;			// 减速到起步速度
	
	/// <summary>
	/// Lateral distance between lanes. Lane i sits at RunnerSpace*(i-1), so with 3 the three lanes
	/// lie at -3, 0 and 3.
	/// </summary>
	float mRunnerSpace = 3;
	public float RunnerSpace
	{
		get {return mRunnerSpace;}
		set {mRunnerSpace = value;}
	}

	bool mIsNewbieTutorial;
	public bool isNewbieTutorial
	{
		get{return mIsNewbieTutorial;}
		set{mIsNewbieTutorial = value;}
	}
	
	RunnerAnimator mRunnerAnimator;

	SplineMotion mSplineMotion;
	/// <summary>
	/// Times this runner has finished its spline. RunnerEntityManager raises it by one per finish.
	/// </summary>
	int mSplineFinishCount;
	int mCurSplinePathIndex;				// 当前路径下标
	int mCurrentTrackSegmentIndex;

	GameObject mRunnerModel;		// 角色模型	 
	
	RunnerCollider mRunnerCollider;			// 角色碰撞器
	MagnetDistrictCollider mMagnetDistrictCollider;	// 磁铁区域碰撞器
	IntelligentModule mIntelligentModule;	// 绿色碰撞区域，判断附近是否有路障
	
	/// <summary>
	/// Parent for spawned obstacle and prop particles. Prop particles are found under it again by
	/// name to be replaced or removed.
	/// </summary>
	Transform mObstacleParticleBone;	// 碰撞路障时的骨骼
	GameObject mQuickEffect;

	void Awake()
	{
		mSplineMotion = gameObject.AddComponent<SplineMotion>();
		mSplineFinishCount = 0;
		mCurSplinePathIndex = 0;
		mCurrentTrackSegmentIndex = 0;
		
		mRunnerModel = WJUtils.FindGameObjectByName(gameObject, "Horse");

		mRunnerModel.AddComponent<HorseRole>();			// 现在让角色自己动态挂脚本

		// 通过预设生成角色碰撞器
		WJUtils.InstantiatePrefab("Entities/RaceScene/Prefab/HorseCollider_1", 
		                          WJUtils.FindGameObjectByNameInAllChildren(mRunnerModel, "Bip001 L Foot"),
		                          false);
		WJUtils.InstantiatePrefab("Entities/RaceScene/Prefab/HorseCollider_1", 
		                          WJUtils.FindGameObjectByNameInAllChildren(mRunnerModel, "Bip001 R Foot"),
		                          false);
		WJUtils.InstantiatePrefab("Entities/RaceScene/Prefab/HorseCollider_1", 
		                          WJUtils.FindGameObjectByNameInAllChildren(mRunnerModel, "Bip001 L Finger0"),
		                          false);
		WJUtils.InstantiatePrefab("Entities/RaceScene/Prefab/HorseCollider_1", 
		                          WJUtils.FindGameObjectByNameInAllChildren(mRunnerModel, "Bip001 R Finger0"),
		                          false);

		WJUtils.InstantiatePrefab("Entities/RaceScene/Prefab/HorseCollider_0",
		                          WJUtils.FindGameObjectByNameInAllChildren(mRunnerModel, "Bip001 Spine1"),
		                          false);
		WJUtils.InstantiatePrefab("Entities/RaceScene/Prefab/HorseCollider_2",
		                          WJUtils.FindGameObjectByNameInAllChildren(mRunnerModel, "Bip001 Head"),
		                          false);

		mRunnerAnimator = mRunnerModel.AddComponent<RunnerAnimator>();
		
		mRunnerCollider = mRunnerModel.AddComponent<RunnerCollider>();
		// The body collider and the magnet area both feed TriggerRunnerCollider, so all collision
		// logic lives in that one handler.
		mRunnerCollider.onRunnerColliderCallback += TriggerRunnerCollider;
		mObstacleParticleBone = WJUtils.FindGameObjectByNameInAllChildren(mRunnerModel, "Particles").transform;

		GameObject gameObjArt = GameObject.Find("Art");
		// QuickEffect is looked up under the scene-wide "Art" object, not under this runner, so
		// runners built this way share one effect object.
		mQuickEffect = WJUtils.FindGameObjectByNameInAllChildren(gameObjArt, "QuickEffect");

		GameObject additionModel = WJUtils.FindGameObjectByNameInAllChildren(mRunnerModel, "Addition");

		mMagnetDistrictCollider = WJUtils.FindGameObjectByName(additionModel, "MagnetDistrict").GetComponent<MagnetDistrictCollider>();
		mMagnetDistrictCollider.onRunnerColliderCallback += TriggerRunnerCollider;
		
		mIntelligentModule = WJUtils.FindGameObjectByName(gameObject, "IntelligenceCollider").GetComponent<IntelligentModule>();
		// The module gets this runner through Init. Its tips are then passed on to
		// onIntelligentTip through OnIntelligentTip.
		mIntelligentModule.Init(this);
		mIntelligentModule.onIntelligentTip+=OnIntelligentTip;
	}

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// Feeding the live spline speed each frame lets the animator follow speed tweens, such as
		// the drop to slowSpeed after a hit.
		mRunnerAnimator.SetAnimatorByParam("Speed", mSplineMotion.speed);
	}
	
	// 转换路径
	protected void TurnSplinePath(int turnSplinePathIndex, Vector3 positionOffset)
	{
		mCurSplinePathIndex = turnSplinePathIndex;
		
		// Only the lateral offset is tweened, over 0.5s. The distance run along the spline is
		// untouched, so a lane change never alters progress.
		mSplineMotion.ChangePositionOffsetTween(positionOffset, 0.5f);
	}

	// 转弯时的身体动作，左右倾斜
	protected void TurnBody(float yDegrees)
	{
		// Killing the earlier lean by its per-object id lets a quick second turn restart the lean.
		// The lean takes 0.3s and the return to upright 0.2s.
		DOTween.Kill(gameObject.name + "Turn");

		Sequence turnSeq = DOTween.Sequence();

		turnSeq.Append(mRunnerModel.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, yDegrees, 0), 0.3f));
		turnSeq.Append(mRunnerModel.transform.DOLocalRotateQuaternion(Quaternion.Euler(0, 0, 0), 0.2f));
		
		turnSeq.SetId(gameObject.name + "Turn");
	}
	
	// 角色碰撞事件处理
	protected void TriggerRunnerCollider(RunnerEntity.E_RunnerColliderEvent eventType, string value)
	{
		// The coin amount arrives as a string and is parsed as a float for listeners.
		if (eventType == E_RunnerColliderEvent.eCoin)
		{
			if (onChangeAttributes != null)
				onChangeAttributes(this, eventType, float.Parse(value));		// 金币增加
		}
		else if (eventType == E_RunnerColliderEvent.ePower)
		{
			if (onChangeAttributes != null)
				onChangeAttributes(this, eventType);							// 力量值增加
		}
		else if (eventType == E_RunnerColliderEvent.eSurfaceObstacle)
		{
			// Obstacle hits always play their particle and sound. Only without the shield does the
			// runner slow to slowSpeed in 0.5s, climb back to normalMaxSpeed and notify listeners.
			// If another speed tween starts during the slowdown, the killed slowdown never runs
			// its callback, so the climb back is skipped.
			PlayObstacleParticleAndSound(value);

			if (!mRunnerCollider.GetShieldEnable())
			{
				SpeedDownToStartup(()=>
				{
					SpeedUpToNormalMax();
				});
				
				if (onChangeAttributes != null)
					onChangeAttributes(this, eventType);						// 不持续时间
			}
		}
		else if (eventType == E_RunnerColliderEvent.eJumpObstacle)
		{
			PlayObstacleParticleAndSound(value);
			
			if (!mRunnerCollider.GetShieldEnable())
			{
				SpeedDownToStartup(()=>
				{
					SpeedUpToNormalMax();
				});
				
				if (onChangeAttributes != null)
					onChangeAttributes(this, eventType);						// 不需要需、持续时间
			}
		}
		else if (eventType == E_RunnerColliderEvent.eHighObstacle)
		{
			PlayObstacleParticleAndSound(value);
			
			if (!mRunnerCollider.GetShieldEnable())
			{
				SpeedDownToStartup(()=>
				{
					SpeedUpToNormalMax();
				});
				
				if (onChangeAttributes != null)
					onChangeAttributes(this, eventType);						// 不需要需、持续时间
			}			
		}   
		else if (eventType == E_RunnerColliderEvent.eQuickProp)
		{
			// The quick prop replaces any running speed tween, heading for quickPropSpeed in 0.5s,
			// and shows the shared QuickEffect with its particle.
			SpeedUpToQuickProp();
		
			mRunnerCollider.SetQuickEnable(true);
		
			mQuickEffect.SetActive(true);
			WJUtils.FindGameObjectByName(mQuickEffect, "QuickParticle").GetComponent<ParticleSystem>().Play();
		}   
		else if (eventType == E_RunnerColliderEvent.eMagnetProp)
		{
			mMagnetDistrictCollider.SetMagnetEnable(true);
			
			PlayEffectParticle("MagnetParticle");
		}   
		else if (eventType == E_RunnerColliderEvent.eShieldProp)
		{
			mRunnerCollider.SetShieldEnable(true);
			
			PlayEffectParticle("ShieldParticle");
		}   
		else if (eventType == E_RunnerColliderEvent.eDevilProp)
		{
			// While this flag is set, TurnLeft and TurnRight swap directions, until eDevilFinish
			// clears it.
			mRunnerCollider.SetDevilEnable(true);
			
			if (onChangeAttributes != null)
				onChangeAttributes(this, eventType);							// 方向键生效
			
			PlayEffectParticle("DevilParticle");
		}
		else if (eventType == E_RunnerColliderEvent.eQuickFinish)
		{
			// Ending the quick prop climbs back to normalMaxSpeed over 1.5s, from whatever the
			// speed is at that moment.
			SpeedUpToNormalMax();
			
			mRunnerCollider.SetQuickEnable(false);
			
			WJUtils.FindGameObjectByName(mQuickEffect, "QuickParticle").GetComponent<ParticleSystem>().Stop();
			mQuickEffect.SetActive(false);
		}   
		else if (eventType == E_RunnerColliderEvent.eMagnetFinish)
		{
			mMagnetDistrictCollider.SetMagnetEnable(false);
			
			StopEffectParticle("MagnetParticle");
		}   
		else if (eventType == E_RunnerColliderEvent.eShieldFinish)
		{
			mRunnerCollider.SetShieldEnable(false);
			
			StopEffectParticle("ShieldParticle");
		}   
		else if (eventType == E_RunnerColliderEvent.eDevilFinish)
		{
			mRunnerCollider.SetDevilEnable(false);
			
			StopEffectParticle("DevilParticle");
		}   
	}

	protected void OnIntelligentTip(RunnerEntity runnerEntity,RaceController.E_ControllerType tipDirection)
	{
		if (onIntelligentTip != null)
			onIntelligentTip(runnerEntity, tipDirection);
	}

	public SplineMotion GetSplineMotion()	{return mSplineMotion;}
	public void SetSplineMotion(SplineMotion splineMotion)	{mSplineMotion = splineMotion;}

	public int GetSplineFinishCount()	{return mSplineFinishCount;}
	public void SetSplineFinishCount(int count)	{mSplineFinishCount = count;}
	
	public int GetCurSplinePathIndex()	{return mCurSplinePathIndex;}
	public void SetCurSplinePathIndex(int index)	{mCurSplinePathIndex = index;}
	
	public void SetCurrentTrackSegmentIndex(int index)	{mCurrentTrackSegmentIndex = index;}

	/* 设置角色碰撞器是否有触发功能 */
	public void SetRunnerColliderTrigger(bool isTrigger)
	{
		mRunnerCollider.gameObject.GetComponent<BoxCollider>().isTrigger = isTrigger;
	}

	public void SetIntelligentModuleEnable(bool enable)
	{
		mIntelligentModule.gameObject.SetActive(enable);
	}

	/* 左转 */
	public void TurnLeft()
	{
		if (mRunnerCollider.GetDevilEnable())
			Turn(false);
		else
			Turn(true);
	}
	
	/* 右转 */
	public void TurnRight()
	{
		if (mRunnerCollider.GetDevilEnable())
			Turn(true);
		else
			Turn(false);
	}
	
	/* 转弯 */
	public void Turn(bool isLeft)
	{
		if (isLeft)
		{
			// Left lowers the lane index, but not below 0. On lane 0 the call does nothing, so no
			// offset tween or lean plays.
			int turnSplineIndex = mCurSplinePathIndex-1;

			turnSplineIndex = Mathf.Max(turnSplineIndex, 0);

			if (turnSplineIndex != mCurSplinePathIndex)
			{
				// The lane offset is RunnerSpace*(index-1). Going from lane 1 to 0 with
				// RunnerSpace 3 tweens the offset to (-3,0,0) and leans the model to -20 degrees.
				TurnSplinePath(turnSplineIndex, new Vector3(mRunnerSpace * (turnSplineIndex-1), 0, 0));

				TurnBody(-20);
			}
		}
		else
		{
			int turnSplineIndex = mCurSplinePathIndex+1;

			turnSplineIndex = Mathf.Min(turnSplineIndex, 2);
			
			if (turnSplineIndex != mCurSplinePathIndex)
			{
				TurnSplinePath(turnSplineIndex, new Vector3(mRunnerSpace * (turnSplineIndex-1), 0, 0));

				TurnBody(20);
			}
		}
	}

	/* 起跳 */
	public void Jump()
	{
		PlayAnimation(E_RunnerAnimation.eJump);
	}

	/* 加速到最大速度 */
	public void SpeedUpToNormalMax(DG.Tweening.TweenCallback action = null)
	{
		mSplineMotion.ChangeSpeedTween(normalMaxSpeed, 1.5f, action);	// 1.5秒内加速完成
	}
	
	/* 加速到疾跑速度 */
	public void SpeedUpToQuickProp(DG.Tweening.TweenCallback action = null)
	{
		mSplineMotion.ChangeSpeedTween(quickPropSpeed, 0.5f, action);	// 0.5秒内加速完成
	}
	
	/* 减速到起步速度 */
	public void SpeedDownToStartup(DG.Tweening.TweenCallback action = null)
	{
		mSplineMotion.ChangeSpeedTween(slowSpeed, 0.5f, action);		// 0.5秒内减速完成
	}
	
	/* 播放动画 */
	public void PlayAnimation(E_RunnerAnimation aniType)
	{
		// State takes the enum's integer value: eIdle 0, eRun 1, eJump 2.
		mRunnerAnimator.SetAnimatorByParam("State", (int)aniType, true);
	}
	
	// 设置角色动画速度
	public void SetAnimatorSpeed(float speed)
	{
		mRunnerAnimator.mAnimator.speed = speed;
	}
	
	// 开始跑动
	public void StartRun()
	{
		// SplineMotion.Update advances only while isRun is true. The speed tweens from its current
		// value to normalMaxSpeed over 1.5s.
		mSplineMotion.isRun = true;	// 将可以运动

		SpeedUpToNormalMax();	// 加速到最大速度，需求从10变为25
		
		PlayAnimation(RunnerEntity.E_RunnerAnimation.eRun);	// 开始跑动动画
	}
	
	// 停止跑动
	public void PauseRun()
	{
		// ResumeRun undoes each step here. It sets the animator speed back to 1, not to a value
		// given earlier through SetAnimatorSpeed.
		mSplineMotion.isRun = false;
		mRunnerAnimator.mAnimator.speed = 0;

		mRunnerCollider.Pause();
		mMagnetDistrictCollider.Pause();
	}
	
	// 恢复跑动
	public void ResumeRun()
	{
		mSplineMotion.isRun = true;
		mRunnerAnimator.mAnimator.speed = 1;
		
		mRunnerCollider.Resume();
		mMagnetDistrictCollider.Resume();
	}

	/* 碰撞障碍物时播放粒子效果和音效 */
	public void PlayObstacleParticleAndSound(string obstacleParticleSet)
	{
		// An empty set means no effect and no sound. Otherwise the value is split on '|': first a
		// Resources path for the particle prefab, then a sound name. Either part left empty skips
		// its step.
		if (obstacleParticleSet == string.Empty)
			return;

		string[] obstacleArr = obstacleParticleSet.Split('|');

		string obstacleParticle = obstacleArr[0];
		string obstacleSound = obstacleArr[1];

		if (obstacleParticle != string.Empty)
		{
			GameObject particle = Instantiate(Resources.Load(obstacleParticle)) as GameObject;
			
			if (particle != null)
			{
				particle.transform.parent = mObstacleParticleBone;
				particle.transform.localPosition = Vector3.zero;
				
				ParticleSystem particleSys = particle.GetComponent<ParticleSystem>();               
				if (particleSys != null)
				{
					particleSys.Play();     
					// The spawned particle object is removed from the bone after 3 seconds.
					Destroy(particleSys.gameObject, 3);
				}
			}
		}

		if (obstacleSound != string.Empty)
			Common.PlaySoundEffect(obstacleSound);
	}

	/* 播放粒子效果 */
	public void PlayEffectParticle(string name)
	{
		// Destroy the one that already exists
		GameObject particleObj = WJUtils.FindGameObjectByName(mObstacleParticleBone.gameObject, name);        
		// Removing the earlier copy first keeps a repeat pickup from stacking two effects.
		if (particleObj != null)
			Destroy(particleObj);

		GameObject particle = Instantiate(Resources.Load("Particles/p007/" + name)) as GameObject;
		
		if (particle != null)
		{
			// The clone gets the plain name so that StopEffectParticle and the next call can find
			// it under the bone.
			particle.name = name;
			particle.transform.parent = mObstacleParticleBone;
			particle.transform.localPosition = Vector3.zero;
			
			ParticleSystem particleSys = particle.GetComponent<ParticleSystem>();               
			if (particleSys != null)
				particleSys.Play();
		}
	}

	/* 停止粒子效果 */
	public void StopEffectParticle(string name)
	{
		// Destroy the one that already exists
		GameObject particleObj = WJUtils.FindGameObjectByName(mObstacleParticleBone.gameObject, name);        
		if (particleObj != null)
			Destroy(particleObj);
	}

	/* 停止播放所有持续使用道具的特效 */
	public void StopAllEffectParticle()
	{
		// Only visuals are touched. The prop flags on the colliders and the current speed stay as
		// they are.
		mQuickEffect.SetActive(false);
		StopEffectParticle("MagnetParticle");
		StopEffectParticle("ShieldParticle");
		StopEffectParticle("DevilParticle");
	}
}
