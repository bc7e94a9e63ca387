using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Windows.Forms;
using WindowsApplication1;

/// <summary>
/// Drives Form1 as the program does: settings and library files in a temporary folder, the form
/// shown modally, controls found by name, grid events raised through the grid's own On… methods,
/// and message boxes and the file dialog answered by a timer.
/// </summary>
static class Harness
{
    /// <summary>Writes a library and a settings file for the saved page and text; returns the
    /// settings path.</summary>
    public static string Files(int page, string text, params string[] library)
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        Directory.CreateDirectory(dir);
        string lib = Path.Combine(dir, "lib.ltl");
        File.WriteAllLines(lib, library, Encoding.Default);
        string settings = Path.Combine(dir, "settings.ltx");
        File.WriteAllLines(settings, new[] { "30", "40", "600", "300", page.ToString(), "0", text, "0", lib }, Encoding.Default);
        return settings;
    }

    public static string[] Lines(string path)
    {
        return File.ReadAllLines(path, Encoding.Default);
    }

    public static string Library(string settings)
    {
        return Lines(settings)[8];
    }

    /// <summary>Shows the form modally, runs act once it is shown and closes it if act did
    /// not. Returns the DialogResult that closed it, read before Form1_FormClosed turns a close
    /// that Mono reports as UserClosing into Cancel.</summary>
    public static DialogResult Run(string[] args, Action<Form1> act)
    {
        Program.ExitValue = 0;
        var form = new Form1(args);
        Exception failure = null;
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            timer.Stop();
            try { act(form); }
            catch (Exception ex) { failure = ex; }
            if (form.DialogResult == DialogResult.None) form.Close();
        };
        DialogResult result = DialogResult.None;
        form.Shown += (s, e) => timer.Start();
        form.FormClosing += (s, e) => result = form.DialogResult;
        form.ShowDialog();
        if (failure != null) ExceptionDispatchInfo.Capture(failure).Throw();
        return result;
    }

    /// <summary>Answers the next message box or file dialog with the button of that text, after
    /// typing fileName into the file dialog's name box.</summary>
    public static void Answer(string button, string fileName = null)
    {
        var timer = new Timer { Interval = 50 };
        timer.Tick += (s, e) =>
        {
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !(f is Form1));
            if (box == null) return;
            timer.Stop();
            if (fileName != null)
                box.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
            box.Controls.OfType<Button>().First(b => b.Text == button).PerformClick();
        };
        timer.Start();
    }

    public static T Find<T>(Form form, string name) where T : Control
    {
        return (T)form.Controls.Find(name, true)[0];
    }

    public static void Click(Form form, string button)
    {
        Find<Button>(form, button).PerformClick();
    }

    public static TabControl Tabs(Form form)
    {
        return Find<TabControl>(form, "tabControl1");
    }

    public static DataGridView Grid(Form form, int page)
    {
        return (DataGridView)Tabs(form).TabPages[page].Controls[0];
    }

    public static string[] Column(DataGridView grid, int column)
    {
        return grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[column].Value).ToArray();
    }

    public static string[] Selected(DataGridView grid)
    {
        return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => (string)r.Cells[0].Value).ToArray();
    }

    /// <summary>Raises a protected On… method of a control, as a click or key press does.</summary>
    public static void Raise(object control, string method, EventArgs args)
    {
        control.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { args.GetType() }, null)
            .Invoke(control, new object[] { args });
    }

    public static void ClickRow(DataGridView grid, int row)
    {
        Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(0, row));
    }

    /// <summary>Opens the current cell for editing, types text into it and ends the edit.</summary>
    public static void Type(DataGridView grid, string text)
    {
        if (!grid.IsCurrentCellInEditMode) grid.BeginEdit(true);
        grid.EditingControl.Text = text;
        grid.EndEdit();
    }
}
