/*
 * Exposes OEE figures and their inputs: device state, good and defect counts, and cycle start and
 * end calls.
 */
namespace BRAVANIA.Core.Abstractions;

public interface IOeeService
{
    double OeeValue     { get; }
    double Availability { get; }
    double Performance  { get; }
    double Quality      { get; }

    double RunTimeSec   { get; }
    double WaitTimeSec  { get; }
    double StopTimeSec  { get; }
    double AlarmTimeSec { get; }

    /// <summary>
    /// Units differ by member: planned time is in minutes, state durations are in seconds, and
    /// cycle times are in milliseconds, so convert before combining them.
    /// </summary>
    double PlannedTimeMin  { get; set; }
    double IdealCycleTimeSec { get; set; }

    double GoodCount   { get; }
    double DefectCount { get; }
    double TotalCount  { get; }

    double CurrentCtMs { get; }
    double AverageCtMs { get; }
    double MinCtMs     { get; }
    double MaxCtMs     { get; }
    long   CycleCount  { get; }

    void SetDeviceState(OeeDeviceState state);
    void RecordGood(double count = 1);
    void RecordDefect(double count = 1);
    void Reset();
    void StartCycle();
    void EndCycle();
    void ResetCycleStatistics();
    double GetUph();
}
