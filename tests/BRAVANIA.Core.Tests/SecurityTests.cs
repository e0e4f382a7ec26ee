/*
 * Tests RoleDefaults role expansion and permission sets, the PermissionMatrix JSON shape, and the
 * message EnsureHasPermission throws. A private RoleSecurity answers checks straight from
 * RoleDefaults for a given user, and that user may be null to cover the logged-out case.
 */
using BRAVANIA.Core.Abstractions;
using BRAVANIA.Core.Security;
using Newtonsoft.Json;

namespace BRAVANIA.Core.Tests;

public class SecurityTests
{
    private sealed class RoleSecurity(UserInfo? user, params string[] roles) : ISecurityService
    {
        public UserInfo? CurrentUser => user;
        public bool HasPermission(string permissionCode) => RoleDefaults.HasPermission(roles, permissionCode);
    }

    [Fact]
    public void Roles_expand_through_inheritance()
    {
        // Admin expands to five roles and Operator to itself plus Inspector. The lower-case
        // "admin" is returned as given without expansion. HasRole uses the expanded set, so EE
        // counts as Inspector, and the asked-for "inspector" still matches.
        Assert.Equal(5, RoleDefaults.ExpandRoles(new[] { "Admin" }).Count);
        Assert.Equal(new[] { "Inspector", "Operator" }, RoleDefaults.ExpandRoles(new[] { "Operator" }).Order());
        Assert.Equal(new[] { "admin" }, RoleDefaults.ExpandRoles(new[] { "admin" }));
        Assert.True(RoleDefaults.HasRole(new[] { "EE" }, "inspector"));
        Assert.False(RoleDefaults.HasRole(new[] { "Operator" }, "PE"));
    }

    [Fact]
    public void Permissions_come_from_each_role_without_inheritance()
    {
        // Permissions are not inherited: Inspector lacks Jog even though Operator inherits
        // Inspector, and role names match by case, so "operator" gets nothing.
        Assert.True(RoleDefaults.HasPermission(new[] { "Operator" }, PermissionCodes.Motion.Jog));
        Assert.False(RoleDefaults.HasPermission(new[] { "Inspector" }, PermissionCodes.Motion.Jog));
        Assert.False(RoleDefaults.HasPermission(new[] { "PE" }, PermissionCodes.Motion.Jog));
        Assert.False(RoleDefaults.HasPermission(new[] { "operator" }, PermissionCodes.Motion.Jog));

        var operatorPerms = RoleDefaults.GetEffectivePermissions(new[] { "Operator" });
        Assert.Equal(18, operatorPerms.Count);
        // PE and Operator together give 29, their union. Admin holds every permission of the other
        // four roles plus three System codes.
        Assert.Equal(29, RoleDefaults.GetEffectivePermissions(new[] { "PE", "Operator" }).Count);

        var admin = RoleDefaults.GetEffectivePermissions(new[] { "Admin" });
        var others = RoleDefaults.GetEffectivePermissions(new[] { "EE", "PE", "Operator", "Inspector" });
        Assert.True(admin.IsSupersetOf(others));
        Assert.Equal(new[] { "System.Config", "System.Plugin", "System.UserMgmt" }, admin.Except(others).Order());
    }

    [Fact]
    public void Matrix_user_aliases_write_into_user_overrides()
    {
        var matrix = new PermissionMatrix();
        // UserPermissions and UserDeniedPermissions are written under userOverrides as "allow" and
        // "deny", as the JSON below shows.
        matrix.UserPermissions["op1"] = new List<string> { PermissionCodes.IO.Write };
        matrix.UserDeniedPermissions = new Dictionary<string, List<string>> { ["op2"] = new() { PermissionCodes.Motion.Jog } };

        var json = JsonConvert.SerializeObject(matrix);

        Assert.Equal("{\"rolePermissions\":{},\"userOverrides\":{\"allow\":{\"op1\":[\"IO.Write\"]},\"deny\":{\"op2\":[\"Motion.Jog\"]}}}", json);
        var back = JsonConvert.DeserializeObject<PermissionMatrix>(json)!;
        Assert.Equal("Motion.Jog", Assert.Single(back.UserDeniedPermissions["op2"]));
    }

    [Fact]
    public void EnsureHasPermission_passes_or_names_the_user()
    {
        var op = new RoleSecurity(new UserInfo { Username = "op1" }, "Operator");
        op.EnsureHasPermission(PermissionCodes.Motion.Jog);

        // The message names both the user and the permission; with no user it shows the "<未登录>"
        // placeholder instead.
        var ex = Assert.Throws<UnauthorizedAccessException>(() => op.EnsureHasPermission(PermissionCodes.System.UserMgmt));
        Assert.Contains("op1", ex.Message);
        Assert.Contains("System.UserMgmt", ex.Message);
        ex = Assert.Throws<UnauthorizedAccessException>(() => new RoleSecurity(null).EnsureHasPermission("Motion.Jog"));
        Assert.Contains("<未登录>", ex.Message);
    }
}
