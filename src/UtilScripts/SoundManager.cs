/*
 * Plays all game audio from static state behind one SoundManager component found by GameObject
 * name. PrepareSoundManager must run first to fill the per-type volume and multiplier tables, and
 * PreloadSounds sets the ready flag that Play checks before doing anything. Play throttles repeats
 * of a name and reuses a cached AudioSource when one exists. Otherwise it starts a loader
 * coroutine whose result is cached in Sounds and then played. Effects play as one-shots, while
 * music and ambient tracks are kept in lists and crossfaded with DOTween tweens, and every
 * playback volume is the type's multiplier times the type's saved volume.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using NewAssets.Scripts.DataClasses.UserData;
using NewAssets.Scripts.UtilScripts;
using NortetiaClient;
using UnityEngine;

namespace UtilScripts
{
    public class SoundManager : MonoBehaviourExt
    {
        public enum SoundType
        {
            Music,
            Ambient,
            Sound,
        }

        private static SoundManager _instance;
        private static Dictionary<SoundType, float> _soundVolumes;
        private static Dictionary<SoundType, float> _soundVolumeMultipliers;
        private const int fightSoundNumbers = 5;
        private static Action _killMusicTweenAction;
        private static Action _killAmbientTweenAction;
        /// <summary>
        /// Looks up the GameObject named SoundManager once and caches its component; if no such
        /// object exists, GetComponent is called on null and throws.
        /// </summary>
        public static SoundManager Instance
        {
            get
            {
                return _instance ?? (_instance = GameObject.Find("SoundManager").GetComponent<SoundManager>());
            }
        }
        /// <summary>
        /// Returns 1 until PrepareSoundManager has filled the table.
        /// </summary>
        public static float GetSoundVolume(SoundType type)
        {
            if (_soundVolumes != null && _soundVolumes.ContainsKey(type))
                return _soundVolumes[type];
            return 1;
        }

        /// <summary>
        /// Ignored before PrepareSoundManager. The preference key is built from the enum name, e.g.
        /// BLITZ_Music_VOLUME. Playing music and ambient sources are rescaled at once, e.g. volume
        /// 0.5 with multiplier 0.7 gives 0.35. Sound volume only takes effect at the next
        /// PlaySound, which reads the table each time.
        /// </summary>
        public static void SetSoundVolume(SoundType type, float volume, bool saveToPrefs = true)
        {
            if (!_isInited) return;
            _soundVolumes[type] = volume;
            var key = "BLITZ_" + type + "_VOLUME";
            if (saveToPrefs)
            {
                EncryptedPlayerPrefs.SetFloat(key, volume);
            }
            if (type == SoundType.Music)
            {
                foreach (var sound in _curPlayingMusic)
                {
                    sound.volume = volume * _soundVolumeMultipliers[SoundType.Music];
                }
            }
            if (type == SoundType.Ambient)
            {
                foreach (var sound in _curPlayingAmbients)
                {
                    sound.volume = volume * _soundVolumeMultipliers[SoundType.Ambient];
                }
            }
        }

        /// <summary>
        /// Same rescaling as SetSoundVolume, but the multiplier is kept only in memory and never
        /// written to preferences.
        /// </summary>
        public static void SetSoundVolumeMultiplier(SoundType type, float volume)
        {
            if (!_isInited) return;
            _soundVolumeMultipliers[type] = volume;
            if (type == SoundType.Music)
            {
                foreach (var sound in _curPlayingMusic)
                {
                    sound.volume = volume * _soundVolumes[SoundType.Music];
                }
            }
            if (type == SoundType.Ambient)
            {
                foreach (var sound in _curPlayingAmbients)
                {
                    sound.volume = volume * _soundVolumes[SoundType.Ambient];
                }
            }
        }

        /// <summary>
        /// Minimum gap in seconds between two accepted Play requests for the same name. For
        /// example, after an accepted play at 5.00, a request at 5.05 is dropped, and one at 5.12
        /// plays and becomes the new reference time.
        /// </summary>
        private static float DOUBLE_SOUND_DELTA = 0.1f;
        /// <summary>
        /// Music names loaded from Resources even when GameSettings.loadFromAssets sends other
        /// music to static content.
        /// </summary>
        static List<string> MusicToLoadFromResources = new List<string>()
        {
            "mus_menu"
        };
        /// <summary>
        /// Set by PreloadSounds; Play does nothing while it is false.
        /// </summary>
        static bool ready = false;
        static bool _isInited = false;
        /// <summary>
        /// Cache of loaded sources keyed by clip name, each on its own child GameObject of
        /// Instance.
        /// </summary>
        private static readonly Dictionary<string, AudioSource> Sounds = new Dictionary<string, AudioSource>();
        /// <summary>
        /// Time of the last accepted Play request per sound name, used by the DOUBLE_SOUND_DELTA
        /// check.
        /// </summary>
        static readonly Dictionary<string, float> TimeDelay = new Dictionary<string, float>();

        /// <summary>
        /// Sources treated as the current music or ambient track; TweenChangeMusic and
        /// TweenChangeAmbient replace the contents with the one new source.
        /// </summary>
        static List<AudioSource> _curPlayingMusic = new List<AudioSource>();
        static List<AudioSource> _curPlayingAmbients = new List<AudioSource>();

        /// <summary>
        /// Runs only once. Every type gets multiplier 0.7. A missing preference is first written
        /// with 0.35 for music and 0.5 otherwise and then read back, so music starts at 0.7 × 0.35
        /// = 0.245.
        /// </summary>
        public static void PrepareSoundManager()
        {
            if (_isInited)
                return;

            _isInited = true;
            _soundVolumes = new Dictionary<SoundType, float>();
            _soundVolumeMultipliers = new Dictionary<SoundType, float>()
            {
                {SoundType.Ambient, 0.7f},
                {SoundType.Music, 0.7f},
                {SoundType.Sound, 0.7f}
            };
            var soundTypes = new[] { SoundType.Ambient, SoundType.Music, SoundType.Sound };
            foreach (var soundType in soundTypes)
            {
                var key = "BLITZ_" + soundType + "_VOLUME";

                if (!EncryptedPlayerPrefs.HasKey(key))
                {
                    var defaultValue = (soundType == SoundType.Music) ? 0.35f : 0.5f;
                    EncryptedPlayerPrefs.SetFloat(key, defaultValue);
                }
                _soundVolumes.Add(soundType, EncryptedPlayerPrefs.GetFloat(key));
            }
        }

        public static void PreloadSounds()
        {
            SoundLoader loader = null;
            // GetLoadType returns Resources for SoundType.Sound whatever the name, so this picks
            // ResourceSoundLoader.
            var loadType = GetLoadType(string.Empty, SoundType.Sound);
            switch (loadType)
            {
                case StaticContentHandler.LoadType.Local:
                    loader = new LocalSoundLoader();
                    break;
                case StaticContentHandler.LoadType.Resources:
                    loader = new ResourceSoundLoader();
                    break;
                case StaticContentHandler.LoadType.StaticContent:
                    loader = new StaticContentSoundLoader();
                    break;
            }

            var preloadSounds = loader.GetPreloadSounds();
            foreach (var sound in preloadSounds)
            {
                // The completion callback only caches the source; nothing plays.
                Instance.StartCoroutine(loader.LoadSound(sound, x => OnSoundLoaded(x, y => { })));
            }
            // Set right after the loads are started, not when they finish; a Play for a sound
            // still loading starts its own load.
            ready = true;
        }
        
        public static void Play(string soundName)
        {
            Play(soundName, SoundType.Sound);
        }
        
        public static void PlayWorldMusic()
        {
            Play("mus_menu", SoundType.Music);
        }

        public static void PlayBattleMusic()
        {
            // Music sources live on GameObjects named SOUND_ plus the clip name, and
            // AudioSource.name is that GameObject name, so a playing fight track matches here.
            bool isFound = false;
            foreach (var sound in _curPlayingMusic)
            {
                // The first fight track found keeps playing and every other music source is
                // stopped.
                if (!isFound && sound.name.Contains("mus_fight"))
                {
                    isFound = true;
                }
                else
                {
                    sound.Stop();
                }
            }
            if (isFound)
                return;
            
            // No fight track was playing and all music has been stopped, so the list is emptied
            // before the new track is added.
            _curPlayingMusic.Clear();

            // Random.Range with int bounds excludes the upper bound, giving 0 to 4, so the name is
            // mus_fight1 to mus_fight5.
            var index = UnityEngine.Random.Range(0, fightSoundNumbers) + 1;
            Play("mus_fight" + index, SoundType.Music);
        }

        /// <summary>
        /// Same keep-or-restart logic as PlayBattleMusic, but matches the clip name exactly against
        /// soundName.
        /// </summary>
        public static void PlayPitMusic(string soundName)
        {
            bool isFound = false;
            foreach (var sound in _curPlayingMusic)
            {
                if (!isFound && sound.clip.name == soundName)
                {
                    isFound = true;
                }
                else
                {
                    sound.Stop();
                }
            }
            if (isFound)
                return;
			
			_curPlayingMusic.Clear();

            Play(soundName, SoundType.Music);
        }

        /// <summary>
        /// Identical to PlayPitMusic.
        /// </summary>
        public static void PlayRaidsMusic(string soundName)
        {
            bool isFound = false;
            foreach (var sound in _curPlayingMusic)
            {
                if (!isFound && sound.clip.name == soundName)
                {
                    isFound = true;
                }
                else
                {
                    sound.Stop();
                }
            }
            if (isFound)
                return;

            _curPlayingMusic.Clear();

            Play(soundName, SoundType.Music);
        }
        
        public static void StopMusic()
        {
            foreach (var sound in _curPlayingMusic)
            {
                sound.Stop();
            }
            _curPlayingMusic.Clear();
        }

        public static void StopAmbient()
        {
            foreach (var sound in _curPlayingAmbients)
            {
                sound.Stop();
            }
            _curPlayingAmbients.Clear();
        }

        /// <summary>
        /// Entry point for every named sound. An ambient request, an empty name or a call before
        /// PreloadSounds returns without playing.
        /// </summary>
        public static void Play(string soundName, SoundType type)
        {
            if (type == SoundType.Ambient)
            {
                Debug.LogWarning("Wont play " + soundName + ". because " + type);
                return;
            }
            if (soundName == string.Empty || !ready)
            {
                Debug.Log("soundName == " + " || !ready");
                return;
            }

            // The timestamp is recorded before any load, so a repeat request within the gap is
            // dropped even while the first is still loading.
            if (TimeDelay.ContainsKey(soundName) && TimeDelay[soundName] + DOUBLE_SOUND_DELTA > Time.time)
            {
                Debug.Log("(TimeDelay.ContainsKey(soundName) && TimeDelay[soundName] + DOUBLE_SOUND_DELTA > Time.time");
                return;
            }
            if (TimeDelay.ContainsKey(soundName))
            {
                TimeDelay[soundName] = Time.time;
            }
            else
            {
                TimeDelay.Add(soundName, Time.time);
            }

            var isLoaded = IsSoundLoaded(soundName);
            if (isLoaded)
            {
                Play(Sounds[soundName], type);
                return;
            }

            // Not cached: GetLoadType chooses where to load from, and OnSoundLoaded caches the
            // loaded clip and then plays it with the same type.
            var loadType = GetLoadType(soundName, type);
            SoundLoader loader = null;
            switch (loadType)
            {
                case StaticContentHandler.LoadType.Local:
                    loader = new LocalSoundLoader();
                    break;
                case StaticContentHandler.LoadType.Resources:
                    loader = new ResourceSoundLoader();
                    break;
                case StaticContentHandler.LoadType.StaticContent:
                    loader = new StaticContentSoundLoader();
                    break;
                default:
                    loader = new ResourceSoundLoader();
                    break;
            }
            // A failed load never reaches this callback, since OnSoundLoaded returns on a null
            // clip.
            Instance.StartCoroutine(loader.LoadSound(soundName, x => OnSoundLoaded(x, y => { Play(y, type); })));
        }

        public bool IsMusicPlays()
        {
            return _curPlayingMusic.Count != 0;
        }

        private static bool IsSoundLoaded(string soundName)
        {
            return Sounds.ContainsKey(soundName);
        }

        /// <summary>
        /// Resources unless loadFromAssets is set and the request is music or ambient not named in
        /// MusicToLoadFromResources. For example, with loadFromAssets on, mus_fight2 as music goes
        /// to StaticContent and mus_menu to Resources.
        /// </summary>
        private static StaticContentHandler.LoadType GetLoadType(string soundName, SoundType soundType)
        {
            var type = StaticContentHandler.LoadType.Resources;
            var useResources = true;
            if (GameSettings.loadFromAssets)
            {
                useResources = (soundType != SoundType.Music && soundType != SoundType.Ambient) || MusicToLoadFromResources.Contains(soundName);
            }

            if (useResources)
            {
                type = StaticContentHandler.LoadType.Resources;
            }
            else
            {
                type = StaticContentHandler.LoadType.StaticContent;
            }
            return type;
        }

        /// <summary>
        /// The Local and Resource loaders set clip.name to the requested name, which becomes the
        /// cache key. A later load of the same name replaces the entry while its earlier GameObject
        /// stays under Instance.
        /// </summary>
        private static void OnSoundLoaded(AudioClip clip, Action<AudioSource> onCompleted)
        {
            if (clip == null) return;
            var gameObject = new GameObject("SOUND_" + clip.name);
            gameObject.transform.parent = Instance.transform;
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = clip;
            source.playOnAwake = false;
            if (Sounds.ContainsKey(clip.name))
            {
                Sounds.Remove(clip.name);
            }
            Sounds.Add(clip.name, source);
            onCompleted(source);
        }

        private static void Play(AudioSource source, SoundType type)
        {
            switch (type)
            {
                case SoundType.Ambient:
                    TweenChangeAmbient(source);
                    break;
                case SoundType.Music:
                    TweenChangeMusic(source);
                    break;
                case SoundType.Sound:
                    PlaySound(source);
                    break;
            }
        }

        /// <summary>
        /// Loads fight_win from Resources directly and plays it, skipping the ready flag,
        /// throttling and loaders, with the same caching steps as OnSoundLoaded.
        /// </summary>
        public static void PlayTestSound()
        {
            var clip = Resources.Load<AudioClip>("NewSounds/fight_win");

            var gameObject = new GameObject("SOUND_" + clip.name);
            gameObject.transform.parent = Instance.transform;
            AudioSource source = gameObject.AddComponent<AudioSource>();
            source.clip = clip;
            source.playOnAwake = false;
            if (Sounds.ContainsKey(clip.name))
            {
                Sounds.Remove(clip.name);
            }
            Sounds.Add(clip.name, source);

            PlaySound(source);
        }

        /// <summary>
        /// PlayOneShot lets repeated plays of the same source overlap; PrepareSoundManager must
        /// have run or the table lookups throw.
        /// </summary>
        private static void PlaySound(AudioSource source)
        {
            source.loop = false;
            source.volume = _soundVolumeMultipliers[SoundType.Sound] * _soundVolumes[SoundType.Sound];

            source.PlayOneShot(source.clip);
        }

        /// <summary>
        /// Starts the new source at volume 0 and fades it to multiplier × volume over one second.
        /// It reads both tables on every step, so volume changes during the fade apply. Only the
        /// previous fade-in is killed. Each earlier track gets an untracked fade to 0 and is then
        /// dropped from the list without being stopped. For example, multiplier 0.7 and volume 0.35
        /// end at 0.245.
        /// </summary>
        private static void TweenChangeMusic(AudioSource source)
        {
            source.loop = true;
            source.volume = 0;
            source.Play();

            float tweenVal = 0;
            if (_killMusicTweenAction != null)
            {
                _killMusicTweenAction();
                _killMusicTweenAction = null;
            }
            foreach (var elem in _curPlayingMusic)
            {
                float tweenVol = 1;
                DOTween.To(() => tweenVol, x =>
                {
                    tweenVol = x;
                    elem.volume = _soundVolumeMultipliers[SoundType.Music] * _soundVolumes[SoundType.Music] * x;
                }, 0, 1);
            }
            // The new source becomes the only tracked music, which is what IsMusicPlays and the
            // volume setters see.
            _curPlayingMusic.Clear();
            _curPlayingMusic.Add(source);
            var tween = DOTween.To(() => tweenVal, x =>
            {
                tweenVal = x;
                source.volume = _soundVolumeMultipliers[SoundType.Music] * _soundVolumes[SoundType.Music] * x;
            }, 1, 1);
            _killMusicTweenAction = () =>
            {
                tween.Kill();
            };
        }

        /// <summary>
        /// Same crossfade as TweenChangeMusic, using the ambient list, tables and kill action.
        /// </summary>
        private static void TweenChangeAmbient(AudioSource source)
        {
            source.loop = true;
            source.volume = 0;
            source.Play();

            float tweenVal = 0;
            if (_killAmbientTweenAction != null)
            {
                _killAmbientTweenAction();
                _killAmbientTweenAction = null;
            }
            foreach (var elem in _curPlayingAmbients)
            {
                float tweenVol = 1;
                DOTween.To(() => tweenVol, x =>
                {
                    tweenVol = x;
                    elem.volume = _soundVolumeMultipliers[SoundType.Ambient] * _soundVolumes[SoundType.Ambient] * x;
                }, 0, 1);
            }
            _curPlayingAmbients.Clear();
            _curPlayingAmbients.Add(source);
            var tween = DOTween.To(() => tweenVal, x =>
            {
                tweenVal = x;
                source.volume = _soundVolumeMultipliers[SoundType.Ambient] * _soundVolumes[SoundType.Ambient] * x;
            }, 1, 1);
            _killAmbientTweenAction = () =>
            {
                tween.Kill();
            };
        }

        public void UserLoaded()
        {
            PlayWorldMusic();
            Play("amb_world", SoundType.Ambient);
        }

        /// <summary>
        /// Each name goes through Play as music, so every track that loads starts and crossfades
        /// over the previous one, and the one handled last stays tracked as current music.
        /// </summary>
        public void LoadAllMusic()
        {
            var list = new List<string>()
            {
                "mus_fight1",
                "mus_fight2",
                "mus_fight3",
                "mus_fight4",
                "mus_fight5",
                "mus_menu",
            };
            foreach (var sound in list)
            {
                Play(sound, SoundType.Music);
            }
        }

        /// <summary>
        /// Empties the music list without stopping its sources, then destroys the clip, source and
        /// GameObject for each name. Every listed name must already be in Sounds, or the indexer
        /// throws KeyNotFoundException.
        /// </summary>
        public void UnloadAllMusic()
        {
            _curPlayingMusic.Clear();
            var list = new List<string>()
            {
                "mus_fight1",
                "mus_fight2",
                "mus_fight3",
                "mus_fight4",
                "mus_fight5",
                "mus_menu",
            };
            foreach (var sound in list)
            {
                var src = Sounds[sound];
                src.clip.UnloadAudioData();
                Destroy(src.clip);
                Destroy(src);
                Destroy(src.gameObject);

                Sounds.Remove(sound);
            }
        }
    }

    /// <summary>
    /// Hands the whole load to StaticContentLoader.LoadObject and returns its enumerator, so the
    /// coroutine that runs is StaticContentLoader's own.
    /// </summary>
    public class StaticContentSoundLoader : SoundLoader
    {
        public override IEnumerator LoadSound(string soundName, Action<AudioClip> onCompleted)
        {
            return StaticContentLoader.LoadObject<AudioClip>(soundName, soundName, false, onCompleted);
        }
    }
}
