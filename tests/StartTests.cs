using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using Xunit;
using static Harness;

public class StartTests
{
    /// <summary>
    /// Apple appears on both pages, so the combined page holds two apple rows told apart by page
    /// name.
    /// </summary>
    static readonly string[] Library = { "[Fruits]", "banana", "apple", "[Other]", "apple", "aardvark" };

    [DllImport("user32.dll")]
    static extern long GetKeyboardLayoutName(StringBuilder pwszKLID);

    static string ActiveLayout()
    {
        // Room for eight hex digits plus the terminating null that GetKeyboardLayoutName writes.
        var name = new StringBuilder(9);
        GetKeyboardLayoutName(name);
        return name.ToString();
    }

    [Fact]
    public void StartsAtTheSavedPlaceWithEveryPageAndTheSavedRow()
    {
        string settings = Files(1, "apple", Library);
        // Spaces in the path are passed as #_#_#, and the location check shows the form still
        // finds the settings file.
        Run(new[] { settings.Replace(" ", "#_#_#") }, form =>
        {
            Assert.Equal(new Point(30, 40), form.Location);
            Assert.Equal(600, form.Width);
            TabControl tabs = Tabs(form);
            Assert.Equal(new[] { "Fruits", "Other" }, new[] { tabs.TabPages[1].Text, tabs.TabPages[2].Text });
            Assert.Equal(new[] { "aardvark", "apple", "apple", "banana" }, Column(Grid(form, 0), 0));
            // The pairs are sorted before comparing, since the order of the two apple rows is not
            // fixed.
            Assert.Equal(new[] { "aardvark Other", "apple Fruits", "apple Other", "banana Fruits" },
                Grid(form, 0).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value).OrderBy(r => r));
            Assert.Equal(1, tabs.SelectedIndex);
            Assert.Equal(new[] { "apple" }, Selected(Grid(form, 1)));
        });
    }

    [Fact]
    public void MissingSettingsFileStartsWithDefaults()
    {
        // The path lies in a folder that was never created, and exiting must create the settings
        // file there.
        string missing = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "none.ltx");
        Run(new[] { missing }, form =>
        {
            Assert.Equal(FormStartPosition.CenterScreen, form.StartPosition);
            Assert.Equal(1, Tabs(form).TabCount);
            Click(form, "buttonExit");
        });
        Assert.True(File.Exists(missing));
    }

    [Fact]
    public void HebrewLayoutWhileOpenEnglishAfterClose()
    {
        Run(new[] { Files(1, "apple", Library) }, form => Assert.Equal("0000040D", ActiveLayout()));
        Assert.Equal("00000409", ActiveLayout());
    }

    [Fact]
    public void SearchSelectsTheFirstRowStartingWithTheText()
    {
        Run(new[] { Files(1, "banana", Library) }, form =>
        {
            TextBox search = Find<TextBox>(form, "textBoxSearch");
            // The text ap matches apple first in the sorted page, while zz matches nothing and
            // clears the selection.
            search.Text = "ap";
            Assert.Equal(new[] { "apple" }, Selected(Grid(form, 1)));
            search.Text = "zz";
            Assert.Empty(Selected(Grid(form, 1)));
        });
    }

    [Fact]
    public void SwitchingPagesSortsAndTurnsButtonsOnAndOff()
    {
        Run(new[] { Files(0, "", Library) }, form =>
        {
            Tabs(form).SelectedIndex = 1;
            // The file lists banana before apple, so this shows the page gets sorted when it is
            // shown.
            Assert.Equal(new[] { "apple", "banana" }, Column(Grid(form, 1), 0));
            Assert.Empty(Selected(Grid(form, 1)));
            Assert.True(Find<Button>(form, "buttonNewString").Enabled);
            Assert.True(Find<Button>(form, "buttonSelectFromDrawing").Enabled);
            Tabs(form).SelectedIndex = 0;
            Assert.False(Find<Button>(form, "buttonNewString").Enabled);
            Assert.False(Find<Button>(form, "buttonRemoveFromLibrary").Enabled);
            Assert.False(Find<Button>(form, "buttonSelectFromDrawing").Enabled);
        });
    }

    [Fact]
    public void SinglePageModeHidesNewPageAndKeepsTheSavedPage()
    {
        // The extra Single argument hides New Page and keeps the selection on the saved page.
        Run(new[] { Files(1, "apple", Library), "Single" }, form =>
        {
            Assert.False(Find<Button>(form, "buttonNewPage").Visible);
            Tabs(form).SelectedIndex = 2;
            Assert.Equal(1, Tabs(form).SelectedIndex);
        });
    }
}
