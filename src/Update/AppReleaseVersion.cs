/*
 * Determines the release version. The trimmed appVersion from install.json in the given base
 * directory wins; otherwise the fallback is used, and "0.0.0" when that is blank. Current resolves
 * this against the app base directory and AppInfo.Version. TryReadInstalledAppVersion reports
 * false for a missing file, missing or blank property, and I/O, access, JSON or argument errors.
 */
using System;
using System.IO;
using System.Text.Json;

namespace BRAVANIA.Core.Update;

public static class AppReleaseVersion
{
    /// <summary>
    /// Lazy&lt;T&gt; is thread-safe by default, so install.json is read at most once per process;
    /// later edits are seen only after a restart.
    /// </summary>
    private static readonly Lazy<string> CurrentLazy = new(() =>
        Resolve(AppContext.BaseDirectory, AppInfo.Version));

    public static string Current => CurrentLazy.Value;

    public static string Resolve(string baseDirectory, string fallbackVersion)
    {
        if (TryReadInstalledAppVersion(baseDirectory, out var installedVersion) &&
            !string.IsNullOrWhiteSpace(installedVersion))
        {
            return installedVersion.Trim();
        }

        return string.IsNullOrWhiteSpace(fallbackVersion)
            ? "0.0.0"
            : fallbackVersion.Trim();
    }

    public static bool TryReadInstalledAppVersion(string baseDirectory, out string appVersion)
    {
        appVersion = string.Empty;
        if (string.IsNullOrWhiteSpace(baseDirectory))
            return false;

        try
        {
            var descriptorPath = Path.Combine(baseDirectory, "install.json");
            if (!File.Exists(descriptorPath))
                return false;

            using var stream = File.OpenRead(descriptorPath);
            using var json = JsonDocument.Parse(stream);
            if (!json.RootElement.TryGetProperty("appVersion", out var versionElement))
                return false;

            var value = versionElement.GetString();
            if (string.IsNullOrWhiteSpace(value))
                return false;

            appVersion = value.Trim();
            return true;
        }
        catch (Exception ex) when (
            ex is IOException or
            UnauthorizedAccessException or
            JsonException or
            ArgumentException)
        {
            return false;
        }
    }
}
