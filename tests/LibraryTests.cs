/*
 * Checks the tab-separated config tables (comment and blank-line skipping, lookup by ID, append
 * and clear) and the three singleton helpers' one-instance rules.
 */
using UnityEngine;
using Xunit;

/// <summary>The config tables and the singletons.</summary>
public class LibraryTests
{
    private const string Header = "ID\tName\tType\tBonusPoint\tGameLevelContent\timageLevel\twinLevel\n";

    [Fact]
    public void TablesSkipHeaderCommentsAndBlankLinesFindRowsByIdAppendOnRequestAndClear()
    {
        ConfigManChoi table = new ConfigManChoi();
        // The comment line and the blank line are skipped, leaving two rows.
        table.LoadFromString(Header + "// levels\n\n0\tMan 0\t3\t1\t1;0;\tA\t0;1;\n7\tMan 7\t4\t2\t0;\tB\t0;\n");
        Assert.Equal(2, table.count);
        Assert.Equal("Man 7", table.GetManChoi(7).Name);
        Assert.Equal("1;0;", table.GetManChoi(0).GameLevelContent);
        Assert.Null(table.GetManChoi(1));
        table.BeginLoadAppend();
        table.LoadFromString(Header + "8\tMan 8\t5\t3\t0;\tC\t0;\n");
        table.EndLoadAppend();
        Assert.Equal(3, table.count);
        Assert.Equal(5, table.GetManChoi(8).Type);
        // A load outside BeginLoadAppend and EndLoadAppend replaces the table, so only row 9 is
        // left.
        table.LoadFromString(Header + "9\tMan 9\t5\t3\t0;\tD\t0;\n");
        Assert.Equal(1, table.count);
        Assert.Null(table.GetManChoi(0));
        table.Clear();
        Assert.Equal(0, table.count);
        Assert.Null(table.GetManChoi(9));

        ConfigCreateLevel contents = new ConfigCreateLevel();
        contents.LoadFromString("ID\tLvevelContent\n3\t2;0;1;\n");
        Assert.Equal("2;0;1;", contents.GetLevelContent(3).LvevelContent);
    }

    private class Plain { }
    private class InScene : MonoBehaviour { }
    private class NotInScene : MonoBehaviour { }
    private class Manual : ManualSingletonMono<Manual> { }

    [Fact]
    public void SingletonsKeepOneInstance()
    {
        Assert.Same(Singleton<Plain>.instance, Singleton<Plain>.instance);
        Play.Launch();
        InScene inScene = new GameObject().AddComponent<InScene>();
        Assert.Same(inScene, SingletonMono<InScene>.instance);
        // With no InScene-style instance present, SingletonMono makes its own object under this
        // name.
        Assert.Equal("[@NotInScene]", SingletonMono<NotInScene>.instance.name);
        Manual first = new GameObject().AddComponent<Manual>();
        new GameObject().AddComponent<Manual>();
        // The second Manual does not replace the first, and destroying the first leaves the
        // instance null.
        Assert.Same(first, ManualSingletonMono<Manual>.instance);
        Object.Destroy(first.gameObject);
        Assert.Null(ManualSingletonMono<Manual>.instance);
    }
}
