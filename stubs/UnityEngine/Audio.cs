// Stand-ins for Unity's AudioSource, AudioClip and AudioRolloffMode. Nothing sounds: a source
// keeps its settings and reports playing from Play until its clip's length (1 s) has passed in
// real time, or Stop.
namespace UnityEngine
{
    public enum AudioRolloffMode
    {
        Logarithmic,
        Linear
    }

    public class AudioClip : Object
    {
        public float length { get; internal set; } = 1f;
    }

    public class AudioSource : Behaviour
    {
        private float mDelay;
        private bool mPlaying;
        private bool mPaused;
        private float mOneShot;

        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool mute;
        /// <summary>
        /// This class only keeps the flag and has no Awake or OnEnable that plays, unlike Unity,
        /// where a source with a clip and this flag set starts playing when it is enabled.
        /// </summary>
        public bool playOnAwake = true;
        public float minDistance = 1f;
        public float maxDistance = 500f;
        public AudioRolloffMode rolloffMode;
        public float time;

        public bool isPlaying { get { return (mPlaying && !mPaused) || mOneShot > 0f; } }

        public void Play()
        {
            PlayDelayed(0f);
        }

        public void PlayDelayed(float delay)
        {
            mDelay = delay;
            mPlaying = clip != null;
            mPaused = false;
            time = 0f;
        }

        public void PlayOneShot(AudioClip oneShot, float volumeScale = 1f)
        {
            if (oneShot != null)
            {
                mOneShot = System.Math.Max(mOneShot, oneShot.length);
            }
        }

        public void Stop()
        {
            mPlaying = false;
            mPaused = false;
            mOneShot = 0f;
            time = 0f;
        }

        public void Pause()
        {
            mPaused = true;
        }

        public void UnPause()
        {
            mPaused = false;
        }

        private void Update()
        {
            float dt = Time.unscaledDeltaTime;
            mOneShot -= dt;
            if (!mPlaying || mPaused)
            {
                return;
            }
            if (mDelay > 0f)
            {
                mDelay -= dt;
                return;
            }
            time += dt * pitch;
            float length = clip != null ? clip.length : 0f;
            if (time >= length)
            {
                if (loop && length > 0f)
                {
                    time %= length;
                }
                else
                {
                    Stop();
                }
            }
        }
    }
}
