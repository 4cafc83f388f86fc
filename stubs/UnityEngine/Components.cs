// Stand-in for the Unity engine: camera, colliders, audio and animation components; nothing is drawn or heard, they keep their values.
namespace UnityEngine
{
    /// <summary>An orthographic camera looking along its forward axis; screen points map onto its view.</summary>
    public class Camera : Behaviour
    {
        private float m_orthographicSize = 1f;

        public float orthographicSize
        {
            get { return m_orthographicSize; }
            set { m_orthographicSize = value; }
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            float halfHeight = Screen.height * 0.5f;
            Vector3 local = new Vector3((position.x - Screen.width * 0.5f) / halfHeight * m_orthographicSize, (position.y - halfHeight) / halfHeight * m_orthographicSize, position.z);
            return transform.position + transform.rotation * local;
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            return new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0f)), transform.rotation * Vector3.forward);
        }
    }

    public class Collider : Component
    {
        private bool m_enabled = true;

        public bool enabled
        {
            get { return m_enabled; }
            set { m_enabled = value; }
        }
    }

    public class BoxCollider : Collider
    {
        private Vector3 m_center = Vector3.zero;
        private Vector3 m_size = Vector3.one;

        public Vector3 center
        {
            get { return m_center; }
            set { m_center = value; }
        }

        public Vector3 size
        {
            get { return m_size; }
            set { m_size = value; }
        }
    }

    public class AudioSource : Behaviour
    {
        private AudioClip m_clip;
        private float m_volume = 1f;
        private bool m_mute;
        private bool m_isPlaying;

        public AudioClip clip
        {
            get { return m_clip; }
            set { m_clip = value; }
        }

        public float volume
        {
            get { return m_volume; }
            set { m_volume = Mathf.Clamp01(value); }
        }

        public bool mute
        {
            get { return m_mute; }
            set { m_mute = value; }
        }

        /// <summary>True from Play with a clip until Stop.</summary>
        public bool isPlaying
        {
            get { return m_isPlaying; }
        }

        public void Play()
        {
            m_isPlaying = m_clip != null;
        }

        public void Stop()
        {
            m_isPlaying = false;
        }

        /// <summary>Nothing is heard; a one-shot does not change what the source plays.</summary>
        public void PlayOneShot(AudioClip clip)
        {
        }
    }

    public class AudioListener : Behaviour
    {
        private static float s_volume = 1f;

        public static float volume
        {
            get { return s_volume; }
            set { s_volume = value; }
        }
    }

    public enum WrapMode
    {
        Default = 0,
        Once = 1,
        Loop = 2
    }

    public class Animation : Behaviour
    {
        private string m_playing;

        /// <summary>Starts the named clip; clips are not loaded, so any name plays.</summary>
        public bool Play(string animation)
        {
            m_playing = animation;
            return true;
        }
    }
}
