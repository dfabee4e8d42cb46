using NAudio.Wave;
using NAudio.Wave.SampleProviders;

namespace FlowApp.Audio;

/// <summary>
/// A pack's sounds decoded once and converted to the output format, so playing one needs no file
/// access or conversion at the moment of the key press.
/// </summary>
public sealed class SoundPack
{
    private SoundPack(WaveFormat format, IReadOnlyDictionary<string, byte[]> sounds)
    {
        Format = format;
        Sounds = sounds;
    }

    /// <summary>The format every buffer in <see cref="Sounds"/> is in.</summary>
    public WaveFormat Format { get; }

    /// <summary>Converted audio keyed by file name, such as <c>press.wav</c>.</summary>
    public IReadOnlyDictionary<string, byte[]> Sounds { get; }

    /// <summary>
    /// Reads every WAV file in the folder; one that can't be read or converted throws, so a broken
    /// pack fails as a whole instead of playing with gaps.
    /// </summary>
    public static SoundPack Load(string directoryPath, WaveFormat targetFormat)
    {
        // Any encoding other than IEEE float is delivered as 16-bit PCM, the two that outputs take.
        var format = targetFormat.Encoding == WaveFormatEncoding.IeeeFloat
            ? WaveFormat.CreateIeeeFloatWaveFormat(targetFormat.SampleRate, targetFormat.Channels)
            : new WaveFormat(targetFormat.SampleRate, 16, targetFormat.Channels);
        var sounds = new Dictionary<string, byte[]>(StringComparer.OrdinalIgnoreCase);
        foreach (var file in Directory.GetFiles(directoryPath, "*.wav"))
        {
            sounds[Path.GetFileName(file)] = Convert(file, format);
        }
        return new SoundPack(format, sounds);
    }

    private static byte[] Convert(string file, WaveFormat targetFormat)
    {
        using var reader = new WaveFileReader(file);
        ISampleProvider samples = reader.ToSampleProvider();
        if (samples.WaveFormat.SampleRate != targetFormat.SampleRate)
        {
            samples = new WdlResamplingSampleProvider(samples, targetFormat.SampleRate);
        }
        samples = (samples.WaveFormat.Channels, targetFormat.Channels) switch
        {
            (var from, var to) when from == to => samples,
            (1, 2) => new MonoToStereoSampleProvider(samples),
            (2, 1) => new StereoToMonoSampleProvider(samples),
            var (from, to) => throw new NotSupportedException($"Cannot convert {from} channels to {to}"),
        };
        IWaveProvider output = targetFormat.Encoding == WaveFormatEncoding.IeeeFloat
            ? new SampleToWaveProvider(samples)
            : new SampleToWaveProvider16(samples);

        using var buffer = new MemoryStream();
        var chunk = new byte[output.WaveFormat.AverageBytesPerSecond];
        int read;
        while ((read = output.Read(chunk, 0, chunk.Length)) > 0)
        {
            buffer.Write(chunk, 0, read);
        }
        return buffer.ToArray();
    }
}
