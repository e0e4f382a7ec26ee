/*
 * Tests ModuleInfo's point table, axis and IO lists, and ResourceRef's text form along with the
 * selection helpers. The point test takes a single module through adding, lookup by id and by
 * name, listing and renaming, checking the state each step leaves.
 */
using BRAVANIA.Core.Models;
using BRAVANIA.Core.Resources;

namespace BRAVANIA.Core.Tests;

public class ModuleAndResourceTests
{
    [Fact]
    public void Module_point_table_adds_finds_and_renames_points()
    {
        var module = new ModuleInfo();
        // The point comes in with an empty Id; AddPoint gives it a new id and stores the trimmed
        // name on it.
        var home = new PointItem { Id = Guid.Empty, Order = 2 };
        module.AddPoint("  Home ", home);
        module.AddPoint("Pick", new PointItem { Order = 1 });
        module.AddPoint("approach", new PointItem { Order = 2 });

        Assert.NotEqual(Guid.Empty, home.Id);
        Assert.Equal("Home", home.Name);
        Assert.True(module.TryGetPoint(home.Id, out var found));
        Assert.Same(home, found);
        Assert.False(module.TryGetPoint(Guid.Empty, out _));
        // Name lookup ignores case, and a blank name finds nothing.
        Assert.True(module.TryGetPointByName("HOME", out found));
        Assert.Same(home, found);
        Assert.False(module.TryGetPointByName(" ", out _));
        Assert.True(module.TryGetPointIdByName("home", out var id));
        Assert.Equal(home.Id, id);
        Assert.False(module.TryGetPointIdByName("missing", out _));
        // Points are listed by Order; approach comes before Home at equal Order although Home was
        // added first, so ties are not kept in insertion order.
        Assert.Equal(new[] { "Pick", "approach", "Home" }, module.EnumeratePointsByName().Select(p => p.Key));

        // Renaming fails when another point already has the name ignoring case, or when the id is
        // unknown; a successful new name is trimmed.
        Assert.False(module.RenamePoint(home.Id, "PICK"));
        Assert.False(module.RenamePoint(Guid.NewGuid(), "Free"));
        Assert.True(module.RenamePoint(home.Id, " Place "));
        Assert.Equal("Place", home.Name);
    }

    [Fact]
    public void Module_axes_and_io_lists()
    {
        var module = new ModuleInfo();

        var axis = module.GetAxis("X");
        Assert.Equal("X", axis.AxisName);
        // GetAxis creates the axis on first use and returns the same object afterwards.
        Assert.Same(axis, module.GetAxis("X"));
        Assert.Single(module.AxisList);

        module.AddInput(new IoItem { Name = "Door", CardNo = 0, IoNo = 3 });
        module.AddOutput(new IoItem { Name = "Lamp", IoNo = 1 });
        Assert.Equal("Door", Assert.Single(module.InputList).Name);
        Assert.Equal("Lamp", Assert.Single(module.OutputList).Name);
    }

    [Fact]
    public void ResourceRef_ToString_then_Parse_round_trips()
    {
        var reference = ResourceRef.Point(Guid.NewGuid());
        var text = reference.ToString();

        // The text is the kind name, a colon and the Guid in "N" form, 32 hex digits with no
        // hyphens.
        Assert.Equal($"Point:{reference.Id:N}", text);
        Assert.Equal(reference, ResourceRef.Parse(text));
        // Parse trims, ignores the kind's case and spaces around the colon, and accepts the
        // hyphenated "D" Guid form.
        Assert.Equal(reference, ResourceRef.Parse($" point : {reference.Id:D} "));
        Assert.True(ResourceRef.TryParse("SLOTMAP:" + reference.Id.ToString("N"), out var slot));
        Assert.Equal(ResourceKind.SlotMap, slot.Kind);
    }

    /// <summary>
    /// For every malformed case TryParse returns false with a default result and Parse throws
    /// FormatException.
    /// </summary>
    [Theory]
    [InlineData("")]
    [InlineData("Point")]
    [InlineData(":0123456789abcdef0123456789abcdef")]
    [InlineData("Point:")]
    [InlineData("Nothing:0123456789abcdef0123456789abcdef")]
    [InlineData("Point:not-a-guid")]
    public void ResourceRef_refuses_malformed_text(string text)
    {
        Assert.False(ResourceRef.TryParse(text, out var result));
        Assert.Equal(default, result);
        Assert.Throws<FormatException>(() => ResourceRef.Parse(text));
    }

    [Fact]
    public void Selection_item_clone_is_independent_and_result_picks_the_first()
    {
        var item = new ResourceSelectionItem { Path = "Lot.A", Unit = "mm", IsMissing = true };
        var copy = item.Clone();
        copy.Path = "Lot.B";

        Assert.Equal("Lot.A", item.Path);
        Assert.Equal(("mm", true), (copy.Unit, copy.IsMissing));
        Assert.Null(new ResourceSelectionResult().SelectedItem);
        // SelectedItem is the first of SelectedItems, or null when there are none.
        Assert.Same(item, new ResourceSelectionResult { SelectedItems = new[] { item, copy } }.SelectedItem);
    }
}
