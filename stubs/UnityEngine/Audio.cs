// Stand-in for the Unity engine's sound (UnityEngine.AudioClip, AudioSource) and WWW. A clip read from
// a WAV file knows its length from the header; any other sound file is a blank clip of no length. A
// source plays a clip until Stop, or, when not looping, until the clip's length has passed.
using System;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        internal AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }

        public float length { get; private set; }

        public void UnloadAudioData()
        {
        }

        /// <summary>
        /// A clip from a sound file's bytes: a WAV file's length is its data size over its byte rate.
        /// </summary>
        internal static AudioClip FromBytes(string name, byte[] bytes)
        {
            float length = 0f;
            if (bytes.Length >= 44 && Encoding.ASCII.GetString(bytes, 0, 4) == "RIFF")
            {
                int byteRate = BitConverter.ToInt32(bytes, 28);
                for (int i = 12; i + 8 <= bytes.Length; i += 8 + BitConverter.ToInt32(bytes, i + 4))
                {
                    if (Encoding.ASCII.GetString(bytes, i, 4) == "data" && byteRate > 0)
                    {
                        length = BitConverter.ToInt32(bytes, i + 4) / (float)byteRate;
                        break;
                    }
                }
            }
            return new AudioClip(name, length);
        }
    }

    public sealed class AudioSource : Behaviour
    {
        private bool _playing;
        private float _playEnd;
        private float _oneShotEnd = -1f;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool playOnAwake { get; set; } = true;

        public bool isPlaying
        {
            get { return _playing && (loop || Time.time < _playEnd) || Time.time < _oneShotEnd; }
        }

        public void Play()
        {
            _playing = clip != null;
            _playEnd = Time.time + (clip != null ? clip.length : 0f);
        }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot != null)
                _oneShotEnd = Math.Max(_oneShotEnd, Time.time + oneShot.length);
        }

        public void Stop()
        {
            _playing = false;
            _oneShotEnd = -1f;
        }
    }

    /// <summary>
    /// Reads a file:// URL; the download is done on the next frame. A missing file gives no clip.
    /// </summary>
    public sealed class WWW : CustomYieldInstruction
    {
        private readonly string _path;
        private readonly int _startFrame;

        public WWW(string url)
        {
            _path = url.StartsWith("file://") ? url.Substring("file://".Length) : url;
            _startFrame = EngineHost.FrameCount;
        }

        public override bool keepWaiting
        {
            get { return EngineHost.FrameCount <= _startFrame; }
        }

        public AudioClip audioClip
        {
            get { return File.Exists(_path) ? AudioClip.FromBytes(Path.GetFileNameWithoutExtension(_path), File.ReadAllBytes(_path)) : null; }
        }
    }
}
