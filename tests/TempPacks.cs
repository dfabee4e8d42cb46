using FlowApp.Audio;
using NAudio.Wave;

namespace FlowApp.Tests;

/// <summary>Keyboard and mouse pack folders under a temp folder, removed on dispose.</summary>
internal sealed class TempPacks : IDisposable
{
    public string Root { get; } = Directory.CreateTempSubdirectory("eltaTix-").FullName;
    public string Keyboard => Path.Combine(Root, "keyboard");
    public string Mouse => Path.Combine(Root, "mouse");

    /// <summary>Writes a pack whose sounds are 0.1 s of mono 22050 Hz 16-bit noise each.</summary>
    public string Add(string parent, string id, string name, params string[] sounds)
    {
        var dir = Directory.CreateDirectory(Path.Combine(parent, id)).FullName;
        File.WriteAllText(Path.Combine(dir, "config.json"), $$"""{ "id": "{{id}}", "name": "{{name}}" }""");
        foreach (var sound in sounds)
        {
            using var writer = new WaveFileWriter(Path.Combine(dir, sound), new WaveFormat(22050, 16, 1));
            var samples = new byte[2205 * 2];
            Random.Shared.NextBytes(samples);
            writer.Write(samples, 0, samples.Length);
        }
        return dir;
    }

    public SoundPackManager Discover()
    {
        var manager = new SoundPackManager([Keyboard], [Mouse]);
        manager.DiscoverPacks();
        return manager;
    }

    public void Dispose() => Directory.Delete(Root, recursive: true);
}
