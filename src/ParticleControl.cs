/*
 * Drives a particle emitter through a timed cycle: an optional start delay with emission off, an
 * emitting phase of a set length, then a finish that turns emission off and can destroy the
 * object. Generate builds an instance from a Resources prefab, Emit sets the timing, and Update
 * advances the state each frame by frame time. Pause and Resume only switch emission and leave
 * state and timers as they are.
 */
using UnityEngine;

[RequireComponent(typeof(ParticleEmitter))]
public class ParticleControl : MonoBehaviour {
    public enum ParticleState {
        ParticleStateStart,
        ParticleStateEmitting,
        ParticleStateFinish,
    }
    
    public float DestoryDelay = 2f;
    public bool IsAutoDestroy = true;
    public float StartDelayTime;
    public float EmitTime;

    protected float mCurrentDelayTime;
    protected float mCurrentEmitTime;

    protected ParticleEmitter mEmiter;
    protected ParticleState mState;

    /// <summary>
    /// Loads the prefab at Particles/&lt;name&gt;/&lt;name&gt;, so name "Fire" gives
    /// "Particles/Fire/Fire". It parents the prefab with a reset local transform at offset and the
    /// parent's layer, and adds a ParticleControl if the prefab lacks one.
    /// </summary>
    public static ParticleControl Generate(GameObject parent, Vector3 offset, string particleName) {
        var particleGo = Instantiate(Resources.Load("Particles/" + particleName + "/" + particleName)) as GameObject;
        particleGo.transform.parent = parent.transform;
        particleGo.transform.localScale = Vector3.one;
        particleGo.transform.localRotation = Quaternion.identity;
        particleGo.transform.localPosition = offset;
        particleGo.layer = parent.layer;

        var ret = particleGo.GetComponent<ParticleControl>();
        if (ret == null) {
            ret = particleGo.AddComponent<ParticleControl>();
        }

        return ret;
    }
    
    void Awake() {
        mCurrentDelayTime = 0.0f;
        mCurrentEmitTime = 0.0f;
        mEmiter = GetComponent<ParticleEmitter>();
        mEmiter.emit = false;
        mState = ParticleState.ParticleStateStart;
    }
    
    public void Emit(float duration) {
        mCurrentEmitTime = 0f;
        EmitTime = duration;
        mEmiter.emit = true;
        mState = ParticleState.ParticleStateEmitting;
    }
   
    public void Pause() {
        mEmiter.emit = false;
    }

    public void Resume() {
        mEmiter.emit = true;
    }
    
    /// <summary>
    /// Goes through the Start state, so with delay 0.5 and duration 2 emission is off for about 0.5
    /// s, then on for about 2 s before Stop.
    /// </summary>
    public void Emit(float delay, float duration) {
        mCurrentEmitTime = 0f;
        EmitTime = duration;
        StartDelayTime = delay;
        mCurrentDelayTime = 0f;
        mState = ParticleState.ParticleStateStart;
    }

    public void Stop() {
        mState = ParticleState.ParticleStateFinish;
        mEmiter.emit = false;
        if (IsAutoDestroy) {
            Destroy(gameObject, DestoryDelay);
        }
    }

    void Update() {
        switch (mState) {
            case ParticleState.ParticleStateStart:
                if (mCurrentDelayTime < StartDelayTime) {
                    mCurrentDelayTime += Time.deltaTime;
                    mEmiter.emit = false;
                } else {
                    mEmiter.emit = true;
                    mState = ParticleState.ParticleStateEmitting;
                }
                break;
            case ParticleState.ParticleStateEmitting:
                // A duration under 0.01 means no time limit: the state stays Emitting until Stop
                // is called.
                if (EmitTime < 0.01f) return;
                if (mCurrentEmitTime < EmitTime) {
                    mCurrentEmitTime += Time.deltaTime;
                } else {
                    this.Stop();
                }
                break;
        }
    }
}
