using GameLibrary.Core.Utils;
using UnityEngine;

namespace DRATAVIO.ECDS2017.Audio.ManagerAudio
{
    /// <summary>
    /// The game's sound: the sources of the effects, the music and the car effects, whose
    /// volumes the settings set.
    /// </summary>
    public class ManagerAudio : Singleton<ManagerAudio>
    {
        public AudioSource FxSource;
        public AudioSource MusicSource;
        public AudioSource CarFxSource;

        public void SetFxVolume(float _volume)
        {
            FxSource.volume = _volume;
        }

        public void SetMusicVolume(float _volume)
        {
            MusicSource.volume = _volume;
        }

        public void SetCarFxVolume(float _volume)
        {
            CarFxSource.volume = _volume;
        }
    }
}
