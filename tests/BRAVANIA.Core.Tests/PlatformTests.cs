/*
 * Tests platform helpers: the JSON parameter diff, installed-version resolution, update contract
 * serialisation and rules, Deadline polling waits, telemetry activities and the fields of platform
 * events. Each test works on its own values or on a temporary directory it creates and then
 * deletes. The telemetry test registers an ActivityListener, because an ActivitySource hands out
 * no activity without one.
 */
using System.Diagnostics;
using BRAVANIA.Core.Abstractions;
using BRAVANIA.Core.Events;
using BRAVANIA.Core.Hosting;
using BRAVANIA.Core.Serialization;
using BRAVANIA.Core.Telemetry;
using BRAVANIA.Core.Timing;
using BRAVANIA.Core.Update;
using Newtonsoft.Json;

namespace BRAVANIA.Core.Tests;

public class PlatformTests
{
    [Fact]
    public void Json_diff_lists_changed_added_and_removed_paths()
    {
        // Trace: paths join keys with '/' under "Hardware", and array items are addressed by
        // index. "1" versus "1.0" counts as a change because the text differs, while unchanged tol
        // is left out. Bools are written "True" and "False". The expected list places changes in
        // both documents first, then keys only in the second, then keys only in the first; "gone"
        // appears with both sides null.
        var changes = JsonParameterDiff.Diff(
            "{\"a\":1,\"ro\":{\"tol\":0.5,\"on\":true},\"tags\":[\"x\",\"y\"],\"gone\":null}",
            "{\"a\":1.0,\"ro\":{\"tol\":0.5,\"on\":false},\"tags\":[\"x\",\"z\",\"w\"],\"new\":\"v\"}",
            "Hardware");

        Assert.Equal(new[]
        {
            new ParameterValueChange("Hardware/a", "1", "1.0"),
            new ParameterValueChange("Hardware/ro/on", "True", "False"),
            new ParameterValueChange("Hardware/tags/1", "y", "z"),
            new ParameterValueChange("Hardware/tags/2", null, "w"),
            new ParameterValueChange("Hardware/new", null, "v"),
            new ParameterValueChange("Hardware/gone", null, null)
        }, changes);
    }

    [Fact]
    public void Json_diff_reads_invalid_json_as_empty()
    {
        // Invalid JSON and null are both read as an empty object, so each key shows as added or
        // removed.
        Assert.Equal(new[] { new ParameterValueChange("k", null, "1") }, JsonParameterDiff.Diff("{not json", "{\"k\":1}"));
        Assert.Equal(new[] { new ParameterValueChange("k", "1", null) }, JsonParameterDiff.Diff("{\"k\":1}", null));
    }

    [Fact]
    public void Installed_version_comes_from_install_json_before_the_fallback()
    {
        var dir = Directory.CreateTempSubdirectory().FullName;
        var path = Path.Combine(dir, "install.json");
        try
        {
            // With no install.json the trimmed fallback is used. A trimmed appVersion from the
            // file wins over the fallback, and a blank one falls back. A broken file with a blank
            // fallback, or an empty directory and fallback, give "0.0.0".
            Assert.Equal("2.0.0", AppReleaseVersion.Resolve(dir, " 2.0.0 "));
            File.WriteAllText(path, JsonConvert.SerializeObject(new InstallDescriptor { AppVersion = " 3.1.4 " }));
            Assert.Equal("3.1.4", AppReleaseVersion.Resolve(dir, "2.0.0"));
            File.WriteAllText(path, "{\"appVersion\":\" \"}");
            Assert.Equal("2.0.0", AppReleaseVersion.Resolve(dir, "2.0.0"));
            File.WriteAllText(path, "{broken");
            Assert.Equal("0.0.0", AppReleaseVersion.Resolve(dir, " "));
            Assert.Equal("0.0.0", AppReleaseVersion.Resolve("", ""));
        }
        finally
        {
            Directory.Delete(dir, true);
        }

        // The application version string carries no '+'.
        Assert.DoesNotContain('+', AppInfo.Version);
    }

    [Fact]
    public void Update_contracts_keep_their_names_and_rules()
    {
        // FULL and Beta are accepted, while null and nightly are refused.
        Assert.True(UpdatePackageKinds.IsSupported("FULL"));
        Assert.False(UpdatePackageKinds.IsSupported(null));
        Assert.True(UpdateChannels.IsSupported("Beta"));
        Assert.False(UpdateChannels.IsSupported("nightly"));

        var envelope = JsonConvert.SerializeObject(new SignedUpdateEnvelope { Payload = "p" });
        // The envelope keeps the PascalCase "Payload" name, while the manifest below writes
        // camelCase names.
        Assert.Contains("\"Payload\":\"p\"", envelope);
        Assert.Equal("p", JsonConvert.DeserializeObject<SignedUpdateEnvelope>(envelope)!.Payload);

        var manifest = new UpdateManifestPayload();
        manifest.Latest.MinSupportedVersion = "1.2.0";
        manifest.Latest.ReleaseNotes["zh-CN"] = "说明";
        var json = JsonConvert.SerializeObject(manifest);
        Assert.Contains("\"minSupportedVersion\":\"1.2.0\"", json);
        var back = JsonConvert.DeserializeObject<UpdateManifestPayload>(json)!;
        // Writing the note under "zh-CN" and reading it as "zh-cn" after deserialising shows that
        // the release-notes keys compare without regard to case.
        Assert.Equal("说明", back.Latest.ReleaseNotes["zh-cn"]);

        var ok = UpdateManifestVerificationResult.Ok(manifest, true);
        var fail = UpdateManifestVerificationResult.Fail("bad signature");
        // Ok leaves Reason as an empty string; Fail sets UpdateAvailable false and Payload null.
        Assert.Equal((true, true, "", manifest), (ok.Success, ok.UpdateAvailable, ok.Reason, ok.Payload));
        Assert.Equal((false, false, "bad signature", null), (fail.Success, fail.UpdateAvailable, fail.Reason, fail.Payload));
    }

    [Fact]
    public async Task Deadline_waits_for_the_condition_or_the_timeout()
    {
        var calls = 0;
        // The counter makes the condition true on its third call, so the wait ends early; a
        // condition that stays false returns false once the 30 ms timeout passes.
        Assert.True(Deadline.WaitUntil(() => ++calls >= 3, TimeSpan.FromSeconds(5), 1));
        Assert.False(Deadline.WaitUntil(() => false, TimeSpan.FromMilliseconds(30), 5));
        calls = 0;
        Assert.True(await Deadline.WaitUntilAsync(() => ++calls >= 3, TimeSpan.FromSeconds(5), 1));
        Assert.False(await Deadline.WaitUntilAsync(() => false, TimeSpan.FromMilliseconds(30), 5));

        using var cts = new CancellationTokenSource();
        cts.Cancel();
        // A cancelled token throws OperationCanceledException instead of returning false; the
        // async check allows a derived exception type.
        Assert.Throws<OperationCanceledException>(() => Deadline.WaitUntil(() => false, TimeSpan.FromSeconds(5), 1, cts.Token));
        await Assert.ThrowsAnyAsync<OperationCanceledException>(() => Deadline.WaitUntilAsync(() => false, TimeSpan.FromSeconds(5), 1, cts.Token));
    }

    [Fact]
    public void Telemetry_activity_needs_a_listener_and_carries_the_tags()
    {
        // Without a listener no activity is created, so callers of StartActivity must handle null.
        Assert.Null(BRAVANIATelemetry.StartActivity("Flow.Run", ActivityKind.Internal, ("flow", "A")));

        using var listener = new ActivityListener
        {
            ShouldListenTo = source => source.Name == BRAVANIATelemetry.Namespace,
            Sample = (ref ActivityCreationOptions<ActivityContext> _) => ActivitySamplingResult.AllDataAndRecorded
        };
        ActivitySource.AddActivityListener(listener);
        using var activity = BRAVANIATelemetry.StartActivity("Flow.Run", ActivityKind.Internal, ("flow", "A"), ("step", 2));

        Assert.NotNull(activity);
        Assert.Equal("Flow.Run", activity.OperationName);
        Assert.Equal("A", activity.GetTagItem("flow"));
        // Tag values keep their type, so step stays the integer 2.
        Assert.Equal(2, activity.GetTagItem("step"));
    }

    [Fact]
    public void Platform_events_carry_their_data_id_time_and_source()
    {
        // The time is taken before the events are built, so each Timestamp must fall between this
        // value and the check.
        var before = DateTimeOffset.Now;
        var cleanup = new EmergencyCleanupRequestedEvent(StorageHealthLevel.Exhausted);
        var info = new StartupProgressInfo { Phase = "Plugins", Percent = 40 };
        var progress = new StartupProgressEvent(info);

        Assert.Equal(StorageHealthLevel.Exhausted, cleanup.Level);
        Assert.Same(info, progress.Info);
        // Each event gets its own non-empty id, and Source is the name of its runtime type.
        Assert.NotEqual(cleanup.EventId, progress.EventId);
        Assert.NotEqual(Guid.Empty, cleanup.EventId);
        Assert.InRange(progress.Timestamp, before, DateTimeOffset.Now);
        Assert.Equal("EmergencyCleanupRequestedEvent", cleanup.Source);
        Assert.Equal("StartupProgressEvent", progress.Source);
    }
}
