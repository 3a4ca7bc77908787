// Stand-ins for Unity's legacy Animation (with AnimationState, AnimationClip, WrapMode) and
// Mecanim's Animator (with AnimatorStateInfo). Nothing is animated: they keep the states and
// parameters that code sets or plays, and the state times run with the frame loop. Every state
// lasts 1 s.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2
    }

    public class AnimationClip : Object
    {
        internal float length = 1f;
    }

    public class AnimationState
    {
        public bool enabled;
        public float time;
        public float speed = 1f;
        public float length { get; internal set; } = 1f;
        public WrapMode wrapMode;

        public static implicit operator bool(AnimationState s)
        {
            return s != null;
        }
    }

    public class Animation : Behaviour
    {
        private readonly Dictionary<string, AnimationState> mStates = new Dictionary<string, AnimationState>();
        private AnimationClip mClip;
        private bool mClipSet;

        public WrapMode wrapMode;

        // The default clip. One on a placeholder (a prefab's Animation) starts as a blank clip
        // named after its object, as the prefab would have carried one.
        public AnimationClip clip
        {
            get
            {
                if (!mClipSet && Engine.IsPlaceholder(gameObject))
                {
                    mClipSet = true;
                    mClip = new AnimationClip();
                    mClip.name = gameObject.name;
                }
                return mClip;
            }
            set
            {
                mClipSet = true;
                mClip = value;
            }
        }

        // Any asked name has a state (made on demand); no name has none.
        public AnimationState this[string name]
        {
            get
            {
                if (string.IsNullOrEmpty(name))
                {
                    return null;
                }
                AnimationState s;
                if (!mStates.TryGetValue(name, out s))
                {
                    s = new AnimationState();
                    mStates[name] = s;
                }
                return s;
            }
        }

        public bool isPlaying
        {
            get
            {
                foreach (AnimationState s in mStates.Values)
                {
                    if (s.enabled)
                    {
                        return true;
                    }
                }
                return false;
            }
        }

        public bool IsPlaying(string name)
        {
            AnimationState s;
            return name != null && mStates.TryGetValue(name, out s) && s.enabled;
        }

        public void AddClip(AnimationClip newClip, string newName)
        {
            this[newName].length = newClip != null ? newClip.length : 1f;
        }

        public void Play()
        {
            if (clip != null)
            {
                Play(clip.name);
            }
        }

        // Stops the other states and plays this one on from its current time.
        public void Play(string name)
        {
            AnimationState target = this[name];
            if (target == null)
            {
                return;
            }
            foreach (AnimationState s in mStates.Values)
            {
                if (s != target)
                {
                    s.enabled = false;
                    s.time = 0f;
                }
            }
            target.enabled = true;
        }

        public void CrossFade(string name)
        {
            Play(name);
        }

        public void CrossFade(string name, float fadeLength)
        {
            Play(name);
        }

        public void Stop()
        {
            foreach (AnimationState s in mStates.Values)
            {
                s.enabled = false;
                s.time = 0f;
            }
        }

        private void Update()
        {
            foreach (AnimationState s in mStates.Values)
            {
                if (!s.enabled)
                {
                    continue;
                }
                s.time += Time.deltaTime * s.speed;
                WrapMode mode = s.wrapMode != WrapMode.Default ? s.wrapMode : wrapMode;
                // A looping state's time keeps growing; any other one ends past either end.
                if (mode != WrapMode.Loop && (s.time > s.length || s.time < 0f))
                {
                    s.enabled = false;
                    s.time = 0f;
                }
            }
        }
    }

    public struct AnimatorStateInfo
    {
        internal string mName;
        internal float mTime;

        // True for the state's own name or "Layer.State".
        public bool IsName(string name)
        {
            return mName != null && name != null && (name == mName || name.EndsWith("." + mName));
        }

        public float normalizedTime { get { return mTime; } }

        // The state's name as a number; 0 for no state.
        public int shortNameHash { get { return mName == null ? 0 : mName.GetHashCode(); } }

        // The state's name, for the start's show command.
        public override string ToString() { return mName ?? ""; }
    }

    public class Animator : Behaviour
    {
        private readonly Dictionary<string, int> mIntegers = new Dictionary<string, int>();
        private readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
        private readonly Dictionary<int, float> mWeights = new Dictionary<int, float>();
        private readonly Dictionary<int, AnimatorStateInfo> mLayers = new Dictionary<int, AnimatorStateInfo>();
        // Layers in a transition: the state they go to and the seconds left.
        private readonly Dictionary<int, AnimatorStateInfo> mNext = new Dictionary<int, AnimatorStateInfo>();
        private readonly Dictionary<int, float> mTransitionLeft = new Dictionary<int, float>();

        public float speed = 1f;

        public int layerCount { get { return 1; } }

        public void SetInteger(string name, int value)
        {
            mIntegers[name] = value;
        }

        public int GetInteger(string name)
        {
            int v;
            mIntegers.TryGetValue(name, out v);
            return v;
        }

        public void SetFloat(string name, float value)
        {
            mFloats[name] = value;
        }

        public float GetLayerWeight(int layerIndex)
        {
            float w;
            return mWeights.TryGetValue(layerIndex, out w) ? w : (layerIndex == 0 ? 1f : 0f);
        }

        public void SetLayerWeight(int layerIndex, float weight)
        {
            mWeights[layerIndex] = weight;
        }

        // Sets the layer's state at once, ending a transition. A time given in
        // normalized units is used; otherwise a new state starts at 0 and the current one goes on.
        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            int l = layer < 0 ? 0 : layer;
            AnimatorStateInfo info = GetCurrentAnimatorStateInfo(l);
            if (!float.IsNegativeInfinity(normalizedTime))
            {
                info.mTime = normalizedTime;
            }
            else if (info.mName != stateName)
            {
                info.mTime = 0f;
            }
            info.mName = stateName;
            mLayers[l] = info;
            mTransitionLeft.Remove(l);
        }

        public void CrossFade(string stateName, float transitionDuration, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            Play(stateName, layer, normalizedTime);
        }

        // A transition as a controller makes one: for the seconds given the layer is in transition
        // to the state (its next state, whose time runs), then that state is current.
        public void CrossFadeInFixedTime(string stateName, float fixedTransitionDuration, int layer = -1)
        {
            int l = layer < 0 ? 0 : layer;
            mNext[l] = new AnimatorStateInfo { mName = stateName };
            mTransitionLeft[l] = fixedTransitionDuration;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            AnimatorStateInfo info;
            mLayers.TryGetValue(layerIndex, out info);
            return info;
        }

        public AnimatorStateInfo GetNextAnimatorStateInfo(int layerIndex)
        {
            return IsInTransition(layerIndex) ? mNext[layerIndex] : new AnimatorStateInfo();
        }

        public bool IsInTransition(int layerIndex)
        {
            return mTransitionLeft.ContainsKey(layerIndex);
        }

        private void Update()
        {
            foreach (int l in new List<int>(mLayers.Keys))
            {
                AnimatorStateInfo info = mLayers[l];
                info.mTime += Time.deltaTime * speed;
                mLayers[l] = info;
            }
            foreach (int l in new List<int>(mTransitionLeft.Keys))
            {
                AnimatorStateInfo next = mNext[l];
                next.mTime += Time.deltaTime * speed;
                mNext[l] = next;
                mTransitionLeft[l] -= Time.deltaTime * speed;
                if (mTransitionLeft[l] <= 0f)
                {
                    mTransitionLeft.Remove(l);
                    mLayers[l] = next;
                }
            }
        }
    }
}
