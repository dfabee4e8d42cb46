/*
 * Finds keyboard and mouse sound packs by scanning each search directory for subfolders that hold
 * a config.json, then loads them on demand and caches the results. DiscoverPacks has to run before
 * any load, because both load methods look ids up in KeyboardPacks or MousePacks, and those start
 * empty. The async path stores one Task per device and id, and later requests reuse that stored
 * task even if it faulted. The synchronous path overwrites that entry with a completed task.
 * ClearCache drops every entry so the next request loads again.
 */
using System.Collections.Concurrent;
using System.Text.Json;
using NAudio.Wave;

namespace FlowApp.Audio;

/// <summary>
/// Discovery and lazy loading of sound packs, with a cache keyed by <c>device:id</c> so switching back
/// to a previously used pack is instant. Scans the bundled pack directory first, then the user one.
/// </summary>
public sealed class SoundPackManager
{
    public SoundPackManager(IEnumerable<string> keyboardSearchDirectories, IEnumerable<string> mouseSearchDirectories)
    {
        // The sequences are copied once, and their order is the scan order, so bundled directories
        // come before user directories.
        _keyboardSearchDirectories = keyboardSearchDirectories.ToList();
        _mouseSearchDirectories = mouseSearchDirectories.ToList();
    }

    private readonly List<string> _keyboardSearchDirectories;
    private readonly List<string> _mouseSearchDirectories;
    /// <summary>
    /// Keys come from CacheKey, so the same id under Keyboard and under Mouse is cached separately.
    /// </summary>
    private readonly ConcurrentDictionary<string, Task<SoundPack>> _cache = new();

    /// <summary>Fixed curated order of pack ids; packs not listed here go last.</summary>
    private static readonly string[] KeyboardPackOrder =
        ["keyboard-kf51", "keyboard-kf52", "keyboard-kf53", "keyboard-kf54", "keyboard-kf55",
            "gentle-water", "water-drop", "crackling-fire", "horse-walking", "walking-in-heels"];

    /// <summary>
    /// Ids such as gentle-water appear in both lists, and each list orders only its own device's
    /// packs.
    /// </summary>
    private static readonly string[] MousePackOrder =
        ["mouse-cl51", "mouse-cl52", "mouse-cl53", "mouse-cl54", "mouse-cl55",
            "finger-snap", "gentle-water", "water-drop", "bubble-pop", "mouse-cl56"];

    public IReadOnlyList<SoundPackInfo> KeyboardPacks { get; private set; } = Array.Empty<SoundPackInfo>();
    public IReadOnlyList<SoundPackInfo> MousePacks { get; private set; } = Array.Empty<SoundPackInfo>();

    public static SoundPackManager CreateDefault()
    {
        var appDir = AppContext.BaseDirectory;
        // Directories that do not exist are skipped by Scan, so a missing user folder is harmless.
        var userDir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "caldeto-flow", "packs");
        return new SoundPackManager(
            keyboardSearchDirectories:
            [
                Path.Combine(appDir, "Resources", "Packs", "Keyboard"),
                Path.Combine(userDir, "keyboard"),
            ],
            mouseSearchDirectories:
            [
                Path.Combine(appDir, "Resources", "Packs", "Mouse"),
                Path.Combine(userDir, "mouse"),
            ]);
    }

    public void DiscoverPacks()
    {
        // Both lists are replaced wholesale; the load cache is left untouched. For example,
        // keyboard-kf52 sorts at index 1, and any unlisted pack gets int.MaxValue, so unlisted
        // packs follow every listed one, ordered among themselves by ordinal name.
        KeyboardPacks = Scan(_keyboardSearchDirectories, KeyboardPackOrder);
        MousePacks = Scan(_mouseSearchDirectories, MousePackOrder);
    }

    /// <summary>
    /// Orders by the curated list (unlisted packs go last, ordered by name).
    /// </summary>
    private static List<SoundPackInfo> Scan(IEnumerable<string> directories, string[] order) =>
        directories
            .Where(Directory.Exists)
            .SelectMany(dir => Directory.GetDirectories(dir)
                .Where(d => File.Exists(Path.Combine(d, "config.json")))
                .Select(d =>
                {
                    // A config that fails to read or parse, or that deserializes to null, drops
                    // only that pack.
                    try
                    {
                        var cfg = JsonSerializer.Deserialize<SoundPackConfig>(File.ReadAllText(Path.Combine(d, "config.json")));
                        return cfg == null ? null : new SoundPackInfo(cfg.Id, cfg.Name, d);
                    }
                    catch { return null; }
                })
                .Where(p => p != null)
                .Cast<SoundPackInfo>())
            .OrderBy(p => { int i = Array.IndexOf(order, p.Id); return i < 0 ? int.MaxValue : i; })
            .ThenBy(p => p.Name, StringComparer.Ordinal)
            .ToList();

    public IReadOnlyList<SoundPackInfo> Packs(SoundDevice device) =>
        device == SoundDevice.Keyboard ? KeyboardPacks : MousePacks;

    /// <summary>Loads (and caches) a pack in the given output format.</summary>
    public Task<SoundPack> LoadPackAsync(SoundDevice device, string id, WaveFormat targetFormat)
    {
        // For example, Keyboard and water-drop give the key Keyboard:water-drop.
        var key = CacheKey(device, id);
        return _cache.GetOrAdd(key, _ => Task.Run(() =>
        {
            // The lookup runs inside the task, against whichever list is current at that moment.
            var info = Packs(device).FirstOrDefault(p => p.Id == id)
                       ?? throw new FileNotFoundException($"Pack '{id}' not found for {device}");
            return SoundPack.Load(info.DirectoryPath, targetFormat);
        }));
    }

    /// <summary>Synchronously loads a pack and caches it.</summary>
    public SoundPack? LoadPackAndSeedCache(SoundDevice device, string id, WaveFormat targetFormat)
    {
        var info = Packs(device).FirstOrDefault(p => p.Id == id);
        if (info == null) return null;

        try
        {
            var pack = SoundPack.Load(info.DirectoryPath, targetFormat);
            // The indexer replaces any existing entry, including a pending or faulted async load.
            _cache[CacheKey(device, id)] = Task.FromResult(pack);
            return pack;
        }
        catch
        {
            // On failure the cache is not changed and the caller gets null.
            return null;
        }
    }

    public void ClearCache() => _cache.Clear();

    private static string CacheKey(SoundDevice device, string id) => $"{device}:{id}";
}
