/*
 * Defines five built-in role names, a fixed role inheritance map and per-role permission code
 * sets, all built once when the class is first used. ExpandRoles walks the inheritance map
 * recursively to collect each role plus every role below it, and HasRole tests membership in that
 * expanded set. GetEffectivePermissions and HasPermission read only the listed roles' own sets,
 * with no inheritance. Both dictionaries use case-sensitive keys, so a role name in other casing
 * finds no children or permissions.
 */
namespace BRAVANIA.Core.Security;

public static class RoleDefaults
{
    public static class RoleNames
    {
        public const string Admin = "Admin";
        public const string EE = "EE";
        public const string PE = "PE";
        public const string Operator = "Operator";
        public const string Inspector = "Inspector";

        public static readonly IReadOnlyList<string> All = new[]
        {
            Admin, EE, PE, Operator, Inspector
        };
    }

    /// <summary>
    /// Direct children of each role: Admin lists the other four, EE and PE list Operator and
    /// Inspector, Operator lists Inspector, and Inspector lists none.
    /// </summary>
    private static readonly Dictionary<string, string[]> _inheritance = new()
    {
        [RoleNames.Admin] = new[] { RoleNames.EE, RoleNames.PE, RoleNames.Operator, RoleNames.Inspector },
        [RoleNames.EE] = new[] { RoleNames.Operator, RoleNames.Inspector },
        [RoleNames.PE] = new[] { RoleNames.Operator, RoleNames.Inspector },
        [RoleNames.Operator] = new[] { RoleNames.Inspector },
        [RoleNames.Inspector] = Array.Empty<string>()
    };

    /// <summary>
    /// Filled once by the static initializer; the inner sets are never handed out, since the public
    /// methods only read them or copy them into new sets.
    /// </summary>
    private static readonly Dictionary<string, HashSet<string>> _rolePermissions = BuildAllRolePermissions();

    private static Dictionary<string, HashSet<string>> BuildAllRolePermissions()
    {
        var eeCodes = new[]
        {
            "Motion.View",   "Motion.EStop",
            "Flow.View",     "Recipe.View",
            "Variable.View", "Alarm.View",
            "Safety.View",   "IO.View",
            "Comm.View",     "Motion.Jog",
            "Motion.Home",   "Motion.Move",
            "Motion.Enable", "Motion.Zero",
            "Motion.ClearError", "Motion.Config",
            "Motion.CardConfig",
            "IO.Write",      "IO.ForceWrite",
            "Safety.Config", "Safety.Override",
            "Alarm.Ack",     "Alarm.Config",
            "Alarm.Clear",   "Alarm.Handle",
            "Comm.Config",   "Comm.Debug",
            "Variable.Edit", "Variable.Config",
            "Flow.Run",      "Flow.Stop",
            "System.Log",    "System.Export"
        };

        var peCodes = new[]
        {
            "Motion.View",   "Motion.EStop",
            "Flow.View",     "Recipe.View",
            "Variable.View", "Alarm.View",
            "Safety.View",   "IO.View",
            "Comm.View",     "Flow.Run",
            "Flow.Stop",     "Flow.Edit",
            "Flow.Create",   "Flow.Delete",
            "Recipe.Edit",   "Recipe.Create",
            "Recipe.Delete", "Recipe.Switch",
            "Recipe.OverrideBoundary",
            "Alarm.Ack",     "Alarm.Clear",
            "Alarm.Handle",
            "Variable.Edit", "Variable.Config",
            "System.Log",    "System.Export"
        };

        var operatorCodes = new[]
        {
            "Motion.View",   "Motion.EStop",
            "Flow.View",     "Recipe.View",
            "Variable.View", "Alarm.View",
            "Safety.View",   "IO.View",
            "Comm.View",     "Motion.Jog",
            "Motion.Enable", "Motion.ClearError",
            "Flow.Run",      "Flow.Stop",
            "Recipe.Switch",
            "Alarm.Ack",     "Alarm.Handle",
            "System.Log"
        };

        var inspectorCodes = new[]
        {
            "Motion.View",   "Motion.EStop",
            "Flow.View",     "Recipe.View",
            "Variable.View", "Alarm.View",
            "Safety.View",   "IO.View",
            "Comm.View"
        };

        // Admin 权限动态取全部，避免维护两份列表
        var rolePerms = new Dictionary<string, HashSet<string>>
        {
            [RoleNames.EE] = new(eeCodes),
            [RoleNames.PE] = new(peCodes),
            [RoleNames.Operator] = new(operatorCodes),
            [RoleNames.Inspector] = new(inspectorCodes)
        };

        // Admin gets the union of every other role's codes plus three System codes that no other
        // role holds, so a code added to any role list reaches Admin too.
        var allPerms = new HashSet<string>();
        foreach (var perms in rolePerms.Values)
            allPerms.UnionWith(perms);
        allPerms.Add("System.UserMgmt");
        allPerms.Add("System.Config");
        allPerms.Add("System.Plugin");
        rolePerms[RoleNames.Admin] = allPerms;

        return rolePerms;
    }

    public static HashSet<string> ExpandRoles(IEnumerable<string> roles)
    {
        // The result ignores case but inheritance lookup does not: expanding "Admin" yields all
        // five roles, while "admin" yields only "admin" itself. Null role entries are not handled.
        var result = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        foreach (var role in roles)
            ExpandRole(role, result);
        return result;
    }

    public static HashSet<string> GetEffectivePermissions(IEnumerable<string> roles)
    {
        var perms = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        // Only each role's own set is merged, without inheritance; unknown names are skipped, and
        // the returned set compares codes ignoring case.
        foreach (var role in roles)
            if (_rolePermissions.TryGetValue(role, out var rolePerms))
                perms.UnionWith(rolePerms);
        return perms;
    }

    /// <summary>
    /// Returns true at the first listed role whose own set holds the code, which is compared
    /// case-sensitively here: Operator with "Recipe.Switch" is true, with "recipe.switch" false. No
    /// roles gives false.
    /// </summary>
    public static bool HasPermission(IEnumerable<string> roles, string permissionCode)
    {
        foreach (var role in roles)
            if (_rolePermissions.TryGetValue(role, out var perms) && perms.Contains(permissionCode))
                return true;
        return false;
    }

    public static bool HasRole(IEnumerable<string> roles, string targetRole)
    {
        // The expanded set ignores case, so roles { "EE" } with target "inspector" gives true via
        // EE, Operator, Inspector.
        return ExpandRoles(roles).Contains(targetRole);
    }

    private static void ExpandRole(string role, HashSet<string> result)
    {
        // Add returns false for a role already collected, so shared children such as Inspector are
        // expanded once; unknown roles are still added, just without children.
        if (!result.Add(role)) return;

        if (_inheritance.TryGetValue(role, out var children))
            foreach (var child in children)
                ExpandRole(child, result);
    }
}
