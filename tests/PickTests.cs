using System.IO;
using System.Windows.Forms;
using WindowsApplication1;
using Xunit;
using static Harness;

public class PickTests
{
    // SaveLibrary drops a page without rows, so its absence shows that the library was saved.
    static readonly string[] Library = { "[Fruits]", "banana", "apple", "[Empty]" };

    [Fact]
    public void DoubleClickOrSelectPicksTheClickedRow()
    {
        string settings = Files(1, "", Library);
        DialogResult picked = Run(new[] { settings }, form =>
        {
            // The page is sorted to apple, banana, so row 1 is banana even though the file lists
            // it first.
            ClickRow(Grid(form, 1), 1);
            Raise(Grid(form, 1), "OnDoubleClick", System.EventArgs.Empty);
        });
        Assert.Equal(new[] { "banana", "1" }, new[] { Lines(settings)[6], Lines(settings)[7] });
        Assert.Equal(new[] { "[Fruits]", "apple", "banana" }, Lines(Library(settings)));
        Assert.Equal(1, Program.ExitValue);
        Assert.Equal(DialogResult.OK, picked);

        // Fresh files, since the first run rewrote both.
        settings = Files(1, "", Library);
        Run(new[] { settings }, form =>
        {
            ClickRow(Grid(form, 1), 0);
            Click(form, "buttonSelect");
        });
        Assert.Equal(new[] { "apple", "1" }, new[] { Lines(settings)[6], Lines(settings)[7] });
        Assert.Equal(new[] { "[Fruits]", "apple", "banana" }, Lines(Library(settings)));
        Assert.Equal(1, Program.ExitValue);
    }

    [Fact]
    public void AnEmptyPageHasNothingToPickOrRemove()
    {
        // Page 2 is [Empty], so there is no row to remove or pick.
        Run(new[] { Files(2, "", Library) }, form =>
        {
            Assert.False(Find<Button>(form, "buttonRemoveFromLibrary").Enabled);
            Raise(Grid(form, 2), "OnDoubleClick", System.EventArgs.Empty);
            // No DialogResult means the form stays open, and Run closes it afterwards.
            Assert.Equal(DialogResult.None, form.DialogResult);
        });
    }

    [Fact]
    public void FromDrawingWritesCodeTwo()
    {
        string settings = Files(1, "apple", Library);
        DialogResult closed = Run(new[] { settings }, form => Click(form, "buttonSelectFromDrawing"));
        Assert.Equal("2", Lines(settings)[7]);
        Assert.Equal(2, Program.ExitValue);
        Assert.Equal(DialogResult.OK, closed);
    }

    [Theory]
    [InlineData("Yes")]
    [InlineData("No")]
    public void ExitAsksToSaveEditsAndWritesCodeZero(string answer)
    {
        string settings = Files(1, "apple", Library);
        // Kept to show that answering No leaves the file untouched.
        string[] before = Lines(Library(settings));
        Run(new[] { settings }, form =>
        {
            Click(form, "buttonNewString");
            Type(Grid(form, 1), "cherry");
            // Scheduled before the click, as the save prompt is modal.
            Answer(answer);
            Click(form, "buttonExit");
        });
        // The exit code is 0 whichever answer is given.
        Assert.Equal("0", Lines(settings)[7]);
        Assert.Equal(0, Program.ExitValue);
        if (answer == "Yes") Assert.Equal(new[] { "[Fruits]", "apple", "banana", "cherry" }, Lines(Library(settings)));
        else Assert.Equal(before, Lines(Library(settings)));
    }
}
