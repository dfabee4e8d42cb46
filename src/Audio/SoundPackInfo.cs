namespace FlowApp.Audio;

/// <summary>
/// One discovered pack: the id and name from its config.json, and the folder its sounds are loaded
/// from later, so discovery never reads audio.
/// </summary>
public sealed record SoundPackInfo(string Id, string Name, string DirectoryPath);
