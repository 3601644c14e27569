// Stand-in for Unity 4's built-in components that the scripts use: Collider, BoxCollider, Camera, AudioSource,
// AudioListener, ParticleSystem, GUIText, and the AudioClip asset. Sound is silent and runs on the simulated clock.
using System;
using System.IO;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool m_ColliderEnabled = true;

        public bool enabled
        {
            get { return m_ColliderEnabled; }
            set { m_ColliderEnabled = value; }
        }
    }

    public class BoxCollider : Collider
    {
        Vector3 m_Center = Vector3.zero;
        Vector3 m_Size = Vector3.one;

        public Vector3 center { get { return m_Center; } set { m_Center = value; } }
        public Vector3 size { get { return m_Size; } set { m_Size = value; } }
    }

    public class Camera : Behaviour
    {
        Rect m_Rect = new Rect(0f, 0f, 1f, 1f);

        // Normalised viewport rectangle.
        public Rect rect { get { return m_Rect; } set { m_Rect = value; } }

        public float pixelHeight { get { return m_Rect.height * Screen.height; } }
    }

    public class AudioListener : Behaviour { }

    public class GUIText : Behaviour { }

    // No particles are simulated: nothing is drawn, so playing and clearing change nothing.
    public class ParticleSystem : Component
    {
        public void Play() { }

        public void Clear() { }
    }

    // Plays silently: time advances with the simulated clock while playing, holds while paused, and a non-looping
    // clip that reaches its end stops with time back at 0.
    public class AudioSource : Behaviour
    {
        enum State { Stopped, Playing, Paused }

        AudioClip m_Clip;
        bool m_Loop;
        bool m_Mute;
        float m_Volume = 1f;
        float m_Pitch = 1f;
        [NonSerialized] State m_State;
        [NonSerialized] float m_Time;
        [NonSerialized] double m_Delay;

        public AudioClip clip
        {
            get { return m_Clip; }
            set
            {
                if (ReferenceEquals(value, m_Clip)) return;
                m_Clip = value;
                m_State = State.Stopped;
                m_Time = 0f;
                m_Delay = 0;
            }
        }

        public bool loop { get { return m_Loop; } set { m_Loop = value; } }
        public bool mute { get { return m_Mute; } set { m_Mute = value; } }
        public float volume { get { return m_Volume; } set { m_Volume = Mathf.Clamp01(value); } }
        public float pitch { get { return m_Pitch; } set { m_Pitch = value; } }

        // Still true while a Play(delay) waits to start.
        public bool isPlaying { get { return m_State == State.Playing; } }

        public float time
        {
            get { return m_Time; }
            set
            {
                if (m_Clip == null) return;
                m_Time = Mathf.Clamp(value, 0f, m_Clip.length);
            }
        }

        // Resumes after Pause; otherwise plays from the current time (0 unless set).
        public void Play()
        {
            if (m_Clip == null) return;
            if (m_State != State.Paused) m_Delay = 0;
            m_State = State.Playing;
        }

        // The delay is in samples at 44100 Hz.
        public void Play(ulong delay)
        {
            if (m_Clip == null) return;
            m_State = State.Playing;
            m_Delay = delay / 44100.0;
        }

        public void Pause()
        {
            if (m_State == State.Playing) m_State = State.Paused;
        }

        public void Stop()
        {
            m_State = State.Stopped;
            m_Time = 0f;
            m_Delay = 0;
        }

        // A one-shot mixes over the source without changing its clip, time or state.
        public void PlayOneShot(AudioClip clip) { }

        internal void Advance(float dt)
        {
            if (m_State != State.Playing || m_Clip == null) return;
            double step = dt;
            if (m_Delay > 0)
            {
                m_Delay -= step;
                if (m_Delay > 0) return;
                step = -m_Delay;
                m_Delay = 0;
            }
            float length = m_Clip.length;
            double t = m_Time + step * m_Pitch;
            if (t >= length)
            {
                if (m_Loop && length > 0f) t %= length;
                else
                {
                    m_State = State.Stopped;
                    t = 0;
                }
            }
            m_Time = (float)t;
        }
    }

    // A sound read from a WAV file's header.
    public sealed class AudioClip : Object
    {
        float m_Length;

        AudioClip() { }

        public float length { get { return m_Length; } }

        // Length = data bytes / byte rate, from the RIFF header (the data size it declares).
        internal static AudioClip FromWav(string file, string name)
        {
            AudioClip clip = new AudioClip();
            clip.m_Name = name;
            using (FileStream fs = File.OpenRead(file))
            using (BinaryReader br = new BinaryReader(fs))
            {
                if (fs.Length < 12 || new string(br.ReadChars(4)) != "RIFF")
                {
                    Debug.LogError("AudioClip " + file + " is not a WAV file");
                    return clip;
                }
                br.ReadUInt32();
                br.ReadChars(4);
                long byteRate = 0, dataSize = 0;
                while (fs.Position + 8 <= fs.Length)
                {
                    string id = new string(br.ReadChars(4));
                    long size = br.ReadUInt32();
                    long next = fs.Position + size + (size & 1);
                    if (id == "fmt ")
                    {
                        br.ReadBytes(8);               // format, channels, sample rate
                        byteRate = br.ReadUInt32();
                    }
                    else if (id == "data")
                    {
                        dataSize = size == 0 || size == 0xFFFFFFFF ? fs.Length - fs.Position : size;
                        break;
                    }
                    fs.Position = next;
                }
                clip.m_Length = byteRate > 0 ? (float)((double)dataSize / byteRate) : 0f;
            }
            return clip;
        }
    }
}
