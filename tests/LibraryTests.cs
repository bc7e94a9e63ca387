/*
 * Exercises library editing on a running form: adding pages and strings, editing through the
 * combined page, removing, saving, renaming a page and opening another library. Page 0 is the
 * combined page, which pairs each string with its page name, and the library pages follow in file
 * order.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Harness;

public class LibraryTests
{
    /// <summary>
    /// Two pages with rows and one without, so a save shows which pages get written.
    /// </summary>
    static readonly string[] Library = { "[Fruits]", "apple", "banana", "[Names]", "anna", "[Empty]" };

    [Fact]
    public void NewPageIsNumberedAfterTheLibraryPages()
    {
        // With two library pages, tabs 1 and 2 are taken, so the new page lands at index 3 and is
        // named Page 3.
        Run(new[] { Files(1, "apple", "[Fruits]", "apple", "[Names]", "anna") }, form =>
        {
            Click(form, "buttonNewPage");
            TabControl tabs = Tabs(form);
            Assert.Equal("Page 3", tabs.SelectedTab.Text);
            Assert.Equal(3, tabs.SelectedIndex);
            Assert.Equal(0, Grid(form, 3).RowCount);
        });
    }

    [Fact]
    public void NewStringGoesOnItsPageAndTheCombinedPageOnce()
    {
        Run(new[] { Files(1, "apple", Library) }, form =>
        {
            Click(form, "buttonNewString");
            Type(Grid(form, 1), "cherry");
            Assert.Equal(new[] { "apple", "banana", "cherry" }, Column(Grid(form, 1), 0));
            // The combined page must gain the string paired with its page name, Fruits.
            Assert.Contains("cherry Fruits", Grid(form, 0).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
            Click(form, "buttonNewString");
            Type(Grid(form, 1), "apple");
            // Adding apple a second time must not create a duplicate row on the page.
            Assert.Single(Column(Grid(form, 1), 0), "apple");
        });
    }

    [Fact]
    public void EditOnTheCombinedPageRenamesOnItsOwnPage()
    {
        Run(new[] { Files(0, "", Library) }, form =>
        {
            DataGridView all = Grid(form, 0);
            // The row is looked up by its text because the combined page's order is not assumed
            // here.
            all.CurrentCell = all.Rows[Column(all, 0).ToList().IndexOf("banana")].Cells[0];
            Type(all, "blueberry");
            Assert.Equal(new[] { "apple", "blueberry" }, Column(Grid(form, 1), 0));
        });
    }

    [Theory]
    [InlineData("Yes")]
    [InlineData("No")]
    public void RemoveTakesTheRowOffItsPageAndTheCombinedPage(string answer)
    {
        Run(new[] { Files(1, "apple", Library) }, form =>
        {
            ClickRow(Grid(form, 1), 0);
            // The answer is scheduled before the click, since the confirmation box is modal and
            // blocks until answered.
            Answer(answer);
            Click(form, "buttonRemoveFromLibrary");
            bool kept = answer == "No";
            Assert.Equal(kept, Column(Grid(form, 1), 0).Contains("apple"));
            Assert.Equal(kept, Column(Grid(form, 0), 0).Contains("apple"));
        });
    }

    [Fact]
    public void SaveWritesABlockForEachPageWithRows()
    {
        string settings = Files(1, "apple", Library);
        Run(new[] { settings }, form =>
        {
            Answer("Yes");
            Click(form, "buttonSave");
        });
        // The [Empty] page has no rows, so it is left out of the saved file.
        Assert.Equal(new[] { "[Fruits]", "apple", "banana", "[Names]", "anna" }, Lines(Library(settings)));
    }

    [Fact]
    public void RenamedPageIsSavedAndAHebrewNameRunsRightToLeft()
    {
        string settings = Files(1, "apple", Library);
        Run(new[] { settings }, form =>
        {
            ToolStripTextBox name = (ToolStripTextBox)Tabs(form).ContextMenuStrip.Items["toolStripTextBox2"];
            Assert.Equal("Fruits", name.Text);
            name.Text = "Fruit";
            // A carriage-return key press commits the rename, and by then the library file is
            // already rewritten with the new page name.
            Raise(name, "OnKeyPress", new KeyPressEventArgs('\r'));
            Assert.Equal("Fruit", Tabs(form).TabPages[1].Text);
            Assert.Equal("[Fruit]", Lines(Library(settings))[0]);
            name.Text = "פירות";
            // Hebrew text in the name box is expected to switch it to right-to-left.
            Assert.Equal(RightToLeft.Yes, name.RightToLeft);
        });
    }

    [Fact]
    public void OpenLibraryReadsTheChosenFile()
    {
        string other = Library(Files(0, "", "[Tools]", "hammer"));
        Run(new[] { Files(0, "", Library) }, form =>
        {
            // The combined page's current row lies beyond the rows of the library opened.
            Grid(form, 0).CurrentCell = Grid(form, 0).Rows[2].Cells[0];
            Answer("Open", other);
            Click(form, "buttonOpenLibrary");
            Assert.Equal(new[] { "All", "Tools" }, Tabs(form).TabPages.Cast<TabPage>().Select(p => p.Text));
            Assert.Equal(new[] { "hammer" }, Column(Grid(form, 1), 0));
            Assert.Equal(other, form.Text);
        });
    }
}
