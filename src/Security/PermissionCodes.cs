/*
 * Permission codes grouped by functional area in nested static classes. Each value is a string of
 * the form Area.Action, and the string, not the member name, is the code itself. Because these are
 * const fields, their values are copied into calling assemblies at compile time, so changing a
 * value means rebuilding every assembly that uses it. Member names and values do not always match
 * word for word.
 */
namespace BRAVANIA.Core.Security;

public static class PermissionCodes
{

    #region System

    /// <summary>
    /// Inside PermissionCodes, this nested class named System hides the System namespace, so code
    /// added here must write global::System to reach the namespace.
    /// </summary>
    public static class System
    {
        public const string UserMgmt = "System.UserMgmt";

        /// <summary>
        /// The member Cfg maps to the word Config in the value; the same pattern repeats in Motion,
        /// Variable, Comm, Alarm and Safety.
        /// </summary>
        public const string Cfg = "System.Config";

        public const string Plugin = "System.Plugin";

        public const string Log = "System.Log";

        public const string Export = "System.Export";

        public const string Backup = "System.Backup";

        public const string Restore = "System.Restore";

        public const string Diagnose = "System.Diagnose";

        public const string Update = "System.Update";

        public const string Vendor = "System.Vendor";

        public const string TimeSync = "System.TimeSync";
    }

    #endregion

    #region Flow

    /// <summary>
    /// Flow codes cover viewing, editing, creating and deleting flows, plus run control, stepping
    /// and tracing.
    /// </summary>
    public static class Flow
    {
        public const string View = "Flow.View";

        public const string Run = "Flow.Run";

        public const string Stop = "Flow.Stop";

        public const string Edit = "Flow.Edit";

        public const string Create = "Flow.Create";

        public const string Delete = "Flow.Delete";

        public const string Deploy = "Flow.Deploy";

        public const string Pause = "Flow.Pause";

        public const string Resume = "Flow.Resume";

        public const string Abort = "Flow.Abort";

        public const string StepInto = "Flow.StepInto";

        public const string Trace = "Flow.Trace";
    }

    #endregion

    #region Motion

    /// <summary>
    /// Motion codes range from viewing and manual jogging to homing, enabling, calibration and
    /// emergency stop.
    /// </summary>
    public static class Motion
    {
        public const string View = "Motion.View";

        public const string Jog = "Motion.Jog";

        public const string Home = "Motion.Home";

        public const string Move = "Motion.Move";

        public const string Enable = "Motion.Enable";

        public const string Zero = "Motion.Zero";

        public const string ClearError = "Motion.ClearError";

        public const string EStop = "Motion.EStop";

        public const string Cfg = "Motion.Config";

        /// <summary>
        /// CardCfg likewise maps to CardConfig in the value.
        /// </summary>
        public const string CardCfg = "Motion.CardConfig";

        public const string Override = "Motion.Override";

        public const string Maintenance = "Motion.Maintenance";

        public const string Calibrate = "Motion.Calibrate";
    }

    #endregion

    #region IO

    /// <summary>
    /// ForceWrite is a separate code from Write, so the two can be granted independently.
    /// </summary>
    public static class IO
    {
        public const string View = "IO.View";

        public const string Write = "IO.Write";

        public const string ForceWrite = "IO.ForceWrite";
    }

    #endregion

    #region Variable

    /// <summary>
    /// Variable codes separate viewing and editing values from configuring, injecting and patching
    /// them.
    /// </summary>
    public static class Variable
    {
        public const string View = "Variable.View";

        public const string Edit = "Variable.Edit";

        public const string Cfg = "Variable.Config";

        public const string Inject = "Variable.Inject";

        public const string Patch = "Variable.Patch";
    }

    #endregion

    #region Comm

    public static class Comm
    {
        public const string View = "Comm.View";

        public const string Cfg = "Comm.Config";

        public const string Debug = "Comm.Debug";
    }

    #endregion

    #region Alarm

    /// <summary>
    /// Alarm codes make acknowledging, clearing, handling, inhibiting and suppressing separate
    /// grants.
    /// </summary>
    public static class Alarm
    {
        public const string View = "Alarm.View";

        public const string Ack = "Alarm.Ack";

        public const string Clear = "Alarm.Clear";

        public const string Cfg = "Alarm.Config";

        public const string Handle = "Alarm.Handle";

        public const string Inhibit = "Alarm.Inhibit";

        public const string Suppress = "Alarm.Suppress";
    }

    #endregion

    #region Recipe

    /// <summary>
    /// Recipe codes include approval, locking and activation, as well as a separate
    /// OverrideBoundary code.
    /// </summary>
    public static class Recipe
    {
        public const string View = "Recipe.View";

        public const string Edit = "Recipe.Edit";

        public const string Create = "Recipe.Create";

        public const string Delete = "Recipe.Delete";

        public const string Switch = "Recipe.Switch";

        public const string Activate = "Recipe.Activate";

        public const string Approve = "Recipe.Approve";

        public const string Lock = "Recipe.Lock";

        public const string Export = "Recipe.Export";

        public const string Import = "Recipe.Import";

        public const string OverrideBoundary = "Recipe.OverrideBoundary";
    }

    #endregion

    #region Safety

    /// <summary>
    /// Safety codes keep Override and Bypass distinct from Reset and Acknowledge.
    /// </summary>
    public static class Safety
    {
        public const string View = "Safety.View";

        public const string Cfg = "Safety.Config";

        public const string Override = "Safety.Override";

        public const string Bypass = "Safety.Bypass";

        public const string Acknowledge = "Safety.Acknowledge";

        public const string Reset = "Safety.Reset";

        public const string Maintenance = "Safety.Maintenance";
    }

    #endregion
}
