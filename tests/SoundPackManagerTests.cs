/*
 * Tests pack discovery and loading against temporary pack folders. Discovery orders packs per
 * device and skips configs it cannot parse. LoadPackAsync converts sounds to a requested wave
 * format and caches the pack per device and id. LoadPackAndSeedCache returns null instead of
 * failing and fills the same cache that ClearCache empties.
 */
using FlowApp.Audio;
using NAudio.Wave;

namespace FlowApp.Tests;

public class SoundPackManagerTests
{
    /// <summary>
    /// A 32-bit float stereo target, so each frame takes 2 × 4 = 8 bytes.
    /// </summary>
    private static readonly WaveFormat Float44Stereo = WaveFormat.CreateIeeeFloatWaveFormat(44100, 2);

    [Fact]
    public void DiscoverPacks_OrdersCuratedFirstThenByName_AndSkipsBrokenConfigs()
    {
        using var temp = new TempPacks();
        temp.Add(temp.Keyboard, "zebra", "Zebra");
        temp.Add(temp.Keyboard, "keyboard-kf52", "KF52");
        temp.Add(temp.Keyboard, "apple", "Apple");
        temp.Add(temp.Keyboard, "keyboard-kf51", "KF51");
        var broken = temp.Add(temp.Keyboard, "broken", "Broken");
        // Overwriting config.json with invalid JSON must drop this pack from the list rather than
        // make discovery throw.
        File.WriteAllText(Path.Combine(broken, "config.json"), "{ not json");
        temp.Add(temp.Mouse, "mouse-cl51", "CL51");

        var manager = temp.Discover();

        // The curated ids kf51 and kf52 come first, then the rest alphabetically: apple before
        // zebra. The broken pack is absent.
        Assert.Equal(["keyboard-kf51", "keyboard-kf52", "apple", "zebra"], manager.Packs(SoundDevice.Keyboard).Select(p => p.Id));
        Assert.Equal(["mouse-cl51"], manager.Packs(SoundDevice.Mouse).Select(p => p.Id));
        // DirectoryPath is the pack's own folder under the device root.
        Assert.Equal(Path.Combine(temp.Mouse, "mouse-cl51"), manager.MousePacks[0].DirectoryPath);
    }

    [Fact]
    public async Task LoadPackAsync_ConvertsToTheTargetFormat_AndCachesThePack()
    {
        using var temp = new TempPacks();
        temp.Add(temp.Keyboard, "keyboard-kf51", "KF51", "press.wav", "release.wav");
        var manager = temp.Discover();

        var pack = await manager.LoadPackAsync(SoundDevice.Keyboard, "keyboard-kf51", Float44Stereo);

        Assert.Equal(WaveFormatEncoding.IeeeFloat, pack.Format.Encoding);
        Assert.Equal((44100, 2, 32), (pack.Format.SampleRate, pack.Format.Channels, pack.Format.BitsPerSample));
        // Sounds are keyed by file name. The keys are sorted before comparing because dictionary
        // order is not relied on.
        Assert.Equal(["press.wav", "release.wav"], pack.Sounds.Keys.Order());
        // 2205 mono frames at 22050 Hz are 4410 stereo float frames at 44100 Hz, 8 bytes each.
        Assert.InRange(pack.Sounds["press.wav"].Length, 4400 * 8, 4410 * 8);
        // Getting back the same instance shows the second call is served from the cache.
        Assert.Same(pack, await manager.LoadPackAsync(SoundDevice.Keyboard, "keyboard-kf51", Float44Stereo));
        // The device is part of the cache key, so the same id under Mouse is a missing pack.
        await Assert.ThrowsAsync<FileNotFoundException>(() => manager.LoadPackAsync(SoundDevice.Mouse, "keyboard-kf51", Float44Stereo));
    }

    [Fact]
    public async Task LoadPackAndSeedCache_ReturnsNullForMissingOrBrokenPacks_AndSeedsTheCache()
    {
        using var temp = new TempPacks();
        temp.Add(temp.Mouse, "mouse-cl51", "CL51", "click.wav");
        var broken = temp.Add(temp.Mouse, "mouse-cl52", "CL52");
        File.WriteAllText(Path.Combine(broken, "click.wav"), "not a wav");
        var manager = temp.Discover();
        // 16-bit mono PCM at 48 kHz, a different target from the float format used elsewhere.
        var pcm = new WaveFormat(48000, 16, 1);

        // An unknown id yields null here, while LoadPackAsync throws for a missing pack.
        Assert.Null(manager.LoadPackAndSeedCache(SoundDevice.Mouse, "missing", pcm));
        // A pack whose WAV cannot be read also yields null rather than an exception.
        Assert.Null(manager.LoadPackAndSeedCache(SoundDevice.Mouse, "mouse-cl52", pcm));

        var seeded = manager.LoadPackAndSeedCache(SoundDevice.Mouse, "mouse-cl51", pcm);
        Assert.NotNull(seeded);
        Assert.Equal((48000, 1, 16), (seeded.Format.SampleRate, seeded.Format.Channels, seeded.Format.BitsPerSample));
        // LoadPackAsync returns the seeded instance, so the synchronous load wrote into the shared
        // cache.
        Assert.Same(seeded, await manager.LoadPackAsync(SoundDevice.Mouse, "mouse-cl51", pcm));

        manager.ClearCache();
        // After ClearCache the pack is read again, which produces a new instance.
        Assert.NotSame(seeded, await manager.LoadPackAsync(SoundDevice.Mouse, "mouse-cl51", pcm));
    }
}
