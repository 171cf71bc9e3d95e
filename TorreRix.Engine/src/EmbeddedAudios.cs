using System;

namespace TorreRix.Engine
{
    /// <summary>
    /// The sounds the engine carries (EmbeddedAudiosEnum), as raw mono PCM the platforms play:
    /// NotifySound and InvalidSound 8-bit unsigned at SampleRateHz, Click 16-bit little-endian at 44100 Hz.
    /// No sound data ships with the code, so the sounds are made here as plain tones.
    /// </summary>
    public static class EmbeddedAudios
    {
        public const int SampleRateHz = 22050;

        public static byte[] GetAudioBytes(EmbeddedAudiosEnum audio)
        {
            switch (audio)
            {
                case EmbeddedAudiosEnum.NotifySound:
                    // Two rising notes.
                    return Concat(Tone8(880, 0.15), Tone8(1320, 0.2));
                case EmbeddedAudiosEnum.InvalidSound:
                    // One low note.
                    return Tone8(220, 0.4);
                case EmbeddedAudiosEnum.Click:
                    return Click16(2000, 0.03);
                default:
                    return null;
            }
        }

        private static byte[] Tone8(int frequencyHz, double seconds)
        {
            var samples = new byte[(int)(SampleRateHz * seconds)];
            for (int i = 0; i < samples.Length; i++)
            {
                samples[i] = (byte)(128 + 100 * Math.Sin(2 * Math.PI * frequencyHz * i / SampleRateHz));
            }

            return samples;
        }

        private static byte[] Click16(int frequencyHz, double seconds)
        {
            const int rate = 44100;
            int count = (int)(rate * seconds);
            var bytes = new byte[count * 2];
            for (int i = 0; i < count; i++)
            {
                // Dies away over the click's length.
                var sample = (short)(short.MaxValue * 0.8 * (1 - (double)i / count) * Math.Sin(2 * Math.PI * frequencyHz * i / rate));
                bytes[2 * i] = (byte)sample;
                bytes[2 * i + 1] = (byte)(sample >> 8);
            }

            return bytes;
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            var result = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, result, 0, first.Length);
            Buffer.BlockCopy(second, 0, result, first.Length, second.Length);
            return result;
        }
    }
}
