using System.Text.Json.Serialization;

namespace FlowApp.Audio;

/// <summary>
/// The contents of a pack's config.json; the keys are lower case, as pack authors write them.
/// </summary>
public sealed class SoundPackConfig
{
    [JsonPropertyName("id")]
    public string Id { get; set; } = "";

    [JsonPropertyName("name")]
    public string Name { get; set; } = "";
}
