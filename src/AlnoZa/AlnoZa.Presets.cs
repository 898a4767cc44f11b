using System.Collections.Generic;

namespace AlnoZa.Presets
{
    // What the converter makes of each track.
    public class Preset
    {
        public string Name;
        public string Extension;
        public string AudioCodec;
        public int SampleRate;
        public int Channels;
    }

    public class PresetCollection
    {
        // The one preset: CD audio, WAV, 44100 Hz, 16 bit, stereo.
        public List<Preset> Presets = new List<Preset>
        {
            new Preset { Name = "CD audio", Extension = ".wav", AudioCodec = "pcm_s16le", SampleRate = 44100, Channels = 2 }
        };
    }
}
