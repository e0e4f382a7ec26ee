/*
 * Defines the JSON shapes used by updating: a signed envelope whose Payload and Signature strings
 * wrap a manifest, and the manifest with its latest release, package and per-file hashes. It also
 * defines the install descriptor, the installed file list, and the plan and result passed to the
 * process that applies an update. Newtonsoft attributes fix every JSON property name, so renaming
 * a C# property leaves the format unchanged, while changing an attribute changes what existing
 * files contain. Small static classes validate package kinds and channels, and
 * UpdateManifestVerificationResult carries the outcome of checking a manifest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace BRAVANIA.Core.Update;

public sealed class SignedUpdateEnvelope
{
    /// <summary>
    /// Envelope keys are PascalCase while the other contracts use camelCase; both follow only the
    /// attribute names.
    /// </summary>
    [JsonProperty("Version")]
    public int Version { get; set; } = UpdateContractVersions.Envelope;

    [JsonProperty("Algorithm")]
    public string Algorithm { get; set; } = UpdateAlgorithms.RsaSha256;

    /// <summary>
    /// Payload and Signature are opaque strings at this level; nothing here decodes or checks them.
    /// </summary>
    [JsonProperty("Payload")]
    public string Payload { get; set; } = string.Empty;

    [JsonProperty("Signature")]
    public string Signature { get; set; } = string.Empty;
}

/// <summary>
/// Version, product and channel default to shared constants, so an empty manifest object still
/// carries them.
/// </summary>
public sealed class UpdateManifestPayload
{
    [JsonProperty("manifestVersion")]
    public int ManifestVersion { get; set; } = UpdateContractVersions.Manifest;

    [JsonProperty("product")]
    public string Product { get; set; } = UpdateProduct.ProductId;

    [JsonProperty("channel")]
    public string Channel { get; set; } = UpdateChannels.Stable;

    [JsonProperty("latest")]
    public UpdateRelease Latest { get; set; } = new();
}

/// <summary>
/// A property absent from the JSON keeps its initializer, e.g. minSupportedVersion stays "0.0.0"
/// and minRuntimeVersion stays "10.0.0". Unset publishedUtc and notAfterUtc stay
/// default(DateTimeOffset), and version fields are plain strings not parsed here.
/// </summary>
public sealed class UpdateRelease
{
    [JsonProperty("version")]
    public string Version { get; set; } = string.Empty;

    [JsonProperty("minSupportedVersion")]
    public string MinSupportedVersion { get; set; } = "0.0.0";

    [JsonProperty("minMonotonicFloor")]
    public string MinMonotonicFloor { get; set; } = "0.0.0";

    [JsonProperty("minRuntimeVersion")]
    public string MinRuntimeVersion { get; set; } = "10.0.0";

    [JsonProperty("mandatory")]
    public bool Mandatory { get; set; }

    [JsonProperty("publishedUtc")]
    public DateTimeOffset PublishedUtc { get; set; }

    [JsonProperty("notAfterUtc")]
    public DateTimeOffset NotAfterUtc { get; set; }

    [JsonProperty("package")]
    public UpdatePackage Package { get; set; } = new();

    [JsonProperty("files")]
    public List<UpdateFileEntry> Files { get; set; } = new();

    /// <summary>
    /// The initializer supplies a case-insensitive comparer. It survives deserialization only when
    /// the serializer fills the existing dictionary, as Newtonsoft does by default.
    /// </summary>
    [JsonProperty("releaseNotes")]
    public Dictionary<string, string> ReleaseNotes { get; set; } =
        new(StringComparer.OrdinalIgnoreCase);

    [JsonProperty("releaseNotesUrl")]
    public string? ReleaseNotesUrl { get; set; }

    [JsonProperty("packages")]
    public Dictionary<string, string> Packages { get; set; } =
        new(StringComparer.OrdinalIgnoreCase);

    [JsonProperty("plugins")]
    public List<UpdatePluginInfo> Plugins { get; set; } = new();
}

public sealed class UpdatePluginInfo
{
    [JsonProperty("id")]
    public string Id { get; set; } = string.Empty;

    [JsonProperty("version")]
    public string Version { get; set; } = string.Empty;

    [JsonProperty("changed")]
    public bool Changed { get; set; }
}

public sealed class UpdatePackage
{
    [JsonProperty("url")]
    public string Url { get; set; } = string.Empty;

    [JsonProperty("fileName")]
    public string FileName { get; set; } = string.Empty;

    [JsonProperty("sha256")]
    public string Sha256 { get; set; } = string.Empty;

    [JsonProperty("entryExe")]
    public string EntryExe { get; set; } = "BRAVANIA.exe";

    [JsonProperty("sizeBytes")]
    public long SizeBytes { get; set; }

    /// <summary>
    /// Kind defaults to full; UpdatePackageKinds.IsSupported accepts only full or delta.
    /// </summary>
    [JsonProperty("kind")]
    public string Kind { get; set; } = UpdatePackageKinds.Full;

    [JsonProperty("basedOnVersion")]
    public string? BasedOnVersion { get; set; }
}

/// <summary>
/// Shared by UpdateRelease.Files and InstalledFileManifest.Files, so both lists describe files with
/// the same path, size and hash fields.
/// </summary>
public sealed class UpdateFileEntry
{
    [JsonProperty("path")]
    public string Path { get; set; } = string.Empty;

    [JsonProperty("size")]
    public long Size { get; set; }

    [JsonProperty("sha256")]
    public string Sha256 { get; set; } = string.Empty;
}

public sealed class InstallDescriptor
{
    [JsonProperty("schemaVersion")]
    public int SchemaVersion { get; set; } = UpdateContractVersions.InstallDescriptor;

    [JsonProperty("productId")]
    public string ProductId { get; set; } = UpdateProduct.ProductId;

    [JsonProperty("installRoot")]
    public string InstallRoot { get; set; } = string.Empty;

    /// <summary>
    /// Serialized as "appVersion", the key AppReleaseVersion reads from install.json.
    /// </summary>
    [JsonProperty("appVersion")]
    public string AppVersion { get; set; } = string.Empty;

    [JsonProperty("channel")]
    public string Channel { get; set; } = UpdateChannels.Stable;

    [JsonProperty("layoutVersion")]
    public int LayoutVersion { get; set; } = UpdateContractVersions.Layout;

    [JsonProperty("installedManifestSha256")]
    public string InstalledManifestSha256 { get; set; } = string.Empty;

    [JsonProperty("monotonicVersionFloor")]
    public string MonotonicVersionFloor { get; set; } = "0.0.0";
}

public sealed class InstalledFileManifest
{
    /// <summary>
    /// The schema version is the literal 1 rather than a shared constant.
    /// </summary>
    [JsonProperty("schemaVersion")]
    public int SchemaVersion { get; set; } = 1;

    [JsonProperty("product")]
    public string Product { get; set; } = UpdateProduct.ProductId;

    [JsonProperty("version")]
    public string Version { get; set; } = string.Empty;

    [JsonProperty("files")]
    public List<UpdateFileEntry> Files { get; set; } = new();
}

public sealed class UpdateApplicationPlan
{
    [JsonProperty("hostProcessId")]
    public int HostProcessId { get; set; }

    [JsonProperty("transactionId")]
    public string TransactionId { get; set; } = string.Empty;

    [JsonProperty("installRoot")]
    public string InstallRoot { get; set; } = string.Empty;

    [JsonProperty("packagePath")]
    public string PackagePath { get; set; } = string.Empty;

    [JsonProperty("envelopePath")]
    public string EnvelopePath { get; set; } = string.Empty;

    [JsonProperty("expectedChannel")]
    public string ExpectedChannel { get; set; } = UpdateChannels.Stable;

    [JsonProperty("backupRoot")]
    public string BackupRoot { get; set; } = string.Empty;

    [JsonProperty("workRoot")]
    public string WorkRoot { get; set; } = string.Empty;

    [JsonProperty("resultPath")]
    public string ResultPath { get; set; } = string.Empty;

    [JsonProperty("healthMarkerPath")]
    public string HealthMarkerPath { get; set; } = string.Empty;

    [JsonProperty("publicKeyPath")]
    public string PublicKeyPath { get; set; } = string.Empty;
}

public sealed class UpdateApplicationResult
{
    [JsonProperty("success")]
    public bool Success { get; set; }

    [JsonProperty("rolledBack")]
    public bool RolledBack { get; set; }

    [JsonProperty("transactionId")]
    public string TransactionId { get; set; } = string.Empty;

    [JsonProperty("version")]
    public string? Version { get; set; }

    [JsonProperty("message")]
    public string Message { get; set; } = string.Empty;

    /// <summary>
    /// Defaults to construction time, so a result deserialized without completedUtc reports when it
    /// was read, not when it finished.
    /// </summary>
    [JsonProperty("completedUtc")]
    public DateTimeOffset CompletedUtc { get; set; } = DateTimeOffset.UtcNow;
}

public static class UpdatePackageKinds
{
    public const string Full = "full";
    public const string Delta = "delta";

    /// <summary>
    /// The comparison is case-insensitive, e.g. "Delta" passes; null or any other text returns
    /// false.
    /// </summary>
    public static bool IsSupported(string? kind) =>
        string.Equals(kind, Full, StringComparison.OrdinalIgnoreCase) ||
        string.Equals(kind, Delta, StringComparison.OrdinalIgnoreCase);
}

public static class UpdateChannels
{
    public const string Stable = "stable";
    public const string Beta = "beta";

    /// <summary>
    /// Channels follow the same rule: "Beta" passes and null fails.
    /// </summary>
    public static bool IsSupported(string? channel) =>
        string.Equals(channel, Stable, StringComparison.OrdinalIgnoreCase) ||
        string.Equals(channel, Beta, StringComparison.OrdinalIgnoreCase);
}

public sealed class UpdateManifestVerificationResult
{
    /// <summary>
    /// The constructor is private, so instances come only from Ok, which leaves Reason empty, and
    /// Fail, which leaves Payload null and UpdateAvailable false. Check Success before using
    /// Payload.
    /// </summary>
    private UpdateManifestVerificationResult(
        bool success,
        string reason,
        UpdateManifestPayload? payload,
        bool updateAvailable)
    {
        Success = success;
        Reason = reason;
        Payload = payload;
        UpdateAvailable = updateAvailable;
    }

    public bool Success { get; }
    public string Reason { get; }
    public UpdateManifestPayload? Payload { get; }
    public bool UpdateAvailable { get; }

    public static UpdateManifestVerificationResult Ok(UpdateManifestPayload payload, bool updateAvailable) =>
        new(true, string.Empty, payload, updateAvailable);

    public static UpdateManifestVerificationResult Fail(string reason) =>
        new(false, reason, null, false);
}
