/*
 * Shows a library of text strings grouped into named pages (tabs), lets the user pick, add, edit,
 * remove or search strings, and reports the outcome through Program.ExitValue and a settings file.
 * The constructor reads the window geometry, last page, row, text and library path from the
 * settings file. ReadLibrary then builds one grid per "[name]" section, and FillPageAll merges
 * every page into the first grid, which also carries each string's page name in its second column.
 * ListDGV[i] holds the grid on tab i, and IndexTabPage and indSelectedItem carry the current page
 * and row between handlers. Finishing actions write settings with SaveParam and pages with
 * SaveLibrary, storing code 0, 1 or 2. The keyboard layout active at start is remembered while the
 * form switches to Hebrew, and is put back on close or on a double-click pick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Runtime.InteropServices;

namespace WindowsApplication1
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// These three user32 imports read the active layout's name, load a layout by name and
        /// activate a layout by handle; every caller here ignores their return values.
        /// </summary>
        [DllImport("user32.dll")]
        private static extern Int64 GetKeyboardLayoutName(System.Text.StringBuilder pwszKLID);
        [DllImport("user32.dll")]
        private static extern Int64 LoadKeyboardLayout(string pwszKLID, uint Flags);
        [DllImport("user32.dll")]
        public static extern int ActivateKeyboardLayout(int HKL, int flags);

        private const uint KLF_ACTIVATE = 0x00000001;
        /// <summary>
        /// Eight hex digits plus the terminating null, which is the buffer size
        /// GetKeyboardLayoutName fills.
        /// </summary>
        private const int KL_NAMELENGTH = 9;
        private const string LANG_EN_US = "00000409";
        private const string LANG_HE_IL = "0000040d";

        /// <summary>
        /// Path of the library file: read from the ninth settings line, replaced through the
        /// open-library dialog and shown as the window title.
        /// </summary>
        private string UMLibrary;
        /// <summary>
        /// Path of the settings file: args[0] when an argument is given, otherwise a fixed default.
        /// </summary>
        private string PathCommon;
        /// <summary>
        /// Outcome code kept as the eighth settings line: "0" for exit, "1" for a pick, "2" for
        /// select-from-drawing, set together with the same number in Program.ExitValue.
        /// </summary>
        private string Code;

        // Функции переключения
        void English_Click()
        {
            // The layout is loaded on the first switch only; after that it is just activated.
            if (LoadKeyboardLayout_Loaded == 0) LoadKeyboardLayout(LANG_EN_US, KLF_ACTIVATE);
            LoadKeyboardLayout_Loaded = 1;
            // The handle passed here is a fixed number, not the value LoadKeyboardLayout returned.
            ActivateKeyboardLayout(1033, 0);
        }
        /// <summary>
        /// Same as English_Click but with the Hebrew layout; LoadKeyboardLayout_Loaded is shared,
        /// so whichever switch runs first is the only one that loads a layout.
        /// </summary>
        void Hebrew_Click()
        {
            if (LoadKeyboardLayout_Loaded == 0) LoadKeyboardLayout(LANG_HE_IL, KLF_ACTIVATE);
            LoadKeyboardLayout_Loaded = 1;
            ActivateKeyboardLayout(1037, 0);
        }
        /// <summary>
        /// Stores the active layout in HebrewEnglish and also returns it, so the constructor's
        /// assignment of the result writes the same value again.
        /// </summary>
        string LangID()
        {
            HebrewEnglish = DefineLangID();
            return HebrewEnglish;
        }
        /// <summary>
        /// Maps the active layout name to "English" or "Hebrew"; any other layout gives an empty
        /// string, which FormClosed and DGV1_DoubleClick treat like Hebrew.
        /// </summary>
        string DefineLangID()
        {
            System.Text.StringBuilder pwszKLID = new StringBuilder(KL_NAMELENGTH);
            GetKeyboardLayoutName(pwszKLID);
            string lang = "";
            // Lower-cased so that an upper-case reply such as "0000040D" still matches LANG_HE_IL.
            switch (pwszKLID.ToString().ToLower())
            {
                case LANG_EN_US:
                    lang = "English";
                    break;
                case LANG_HE_IL:
                    lang = "Hebrew";
                    break;
            }
            return lang;
        }

        public Form1(string[] args)
        {
            InitializeComponent();
            // With no arguments the default settings path is used and the exit value starts at 0.
            if (args.Length == 0)
            {
                PathCommon = @"C:\0_acad\PSPanel\JALREVANLibrary.ltx";
                SinglePage = 0;
                Program.ExitValue = 0;
            }
            else
            {
                // Spaces arrive encoded as "#_#_#", so "a#_#_#b.ltx" becomes "a b.ltx".
                PathCommon = args[0].Replace("#_#_#", " ");
                // Single mode hides the new-page button and, through
                // tabControl1_SelectedIndexChanged, keeps the tab fixed at IndexTabPage.
                if (args.Length == 2 && args[1] == "Single")
                {
                    buttonNewPage.Visible = false;
                    SinglePage = 1;
                }
            }
            // Settings must be read first: they supply UMLibrary for ReadLibrary and the saved
            // page, row and text used to reselect.
            RestoreFromFile();
            // The layout active at start is kept in HebrewEnglish so it can be restored later; the
            // form then works in Hebrew.
            HebrewEnglish = LangID();
            Hebrew_Click();
            // Selects the saved page, falling back to page 0 when the library now has fewer pages.
            CheckLibrary(indSelectedItem);
        }

        /// <summary>
        /// Text of the last clicked, searched, edited or picked row; saved as the seventh settings
        /// line and used by ReadLibrary to find the row again.
        /// </summary>
        private string TextCurrent = "";
        /// <summary>
        /// Text of a combined-view cell before editing, which DGV1_CellEndEdit uses to find the
        /// matching row on the source page.
        /// </summary>
        private string OldString = "";
        private string HebrewEnglish = "";
        /// <summary>
        /// Row index on the current page; Form1_Shown resets it to 0 when it is past the end of the
        /// page.
        /// </summary>
        private int indSelectedItem = 0;
        /// <summary>
        /// Set to 1 by any edit, added row or removal; buttonExit_Click asks to save only when it
        /// is 1.
        /// </summary>
        private int pr_ChangeData = 0;
        /// <summary>
        /// Index of the current tab and so of its grid in ListDGV; 0 is the combined view.
        /// </summary>
        private int IndexTabPage = 0;
        /// <summary>
        /// 1 when started with the "Single" argument.
        /// </summary>
        private int SinglePage = 0;
        /// <summary>
        /// Geometry read from the settings file; an X location of 0 means open centred, and a width
        /// of 0 means keep the designer size.
        /// </summary>
        private int XLocation = 0;
        private int YLocation = 0;
        private int XSize = 0;
        private int YSize = 0;
        /// <summary>
        /// ListDGV[0] is DGV1, the combined view; the rest are built by NewTabPage in tab order.
        /// </summary>
        private List<DataGridView> ListDGV = new List<DataGridView>();
        /// <summary>
        /// -1 until the first GetScreenDPIx or GetScreenDPIy call caches a scale factor.
        /// </summary>
        private double DPIx = -1;
        private double DPIy = -1;
        /// <summary>
        /// Starts at 0, so the first switch loads its layout with LoadKeyboardLayout; later switches
        /// only activate.
        /// </summary>
        private int LoadKeyboardLayout_Loaded = 0;

        private void Form1_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Overwrites the library with pages 1 onward, each as a "[name]" header followed by one
        /// line per row. Page 0 is skipped because FillPageAll rebuilds it, and a page with no rows
        /// writes nothing, so it is gone after the next ReadLibrary. The encoding matches the one
        /// ReadLibrary reads with.
        /// </summary>
        private void SaveLibrary()
        {
            System.Text.Encoding encoding = System.Text.Encoding.Default;
            StreamWriter SW = new StreamWriter(UMLibrary, false, encoding);
            for (int i = 1; i < ListDGV.Count; i++)
            {
                if (ListDGV[i].RowCount > 0)
                {
                    SW.WriteLine("[" + tabControl1.TabPages[i].Text + "]");
                    for (int j = 0; j < ListDGV[i].RowCount; j++)
                    {
                        // Convert.ToString turns a null cell into an empty line, which ReadLibrary
                        // reads back as an empty row.
                        SW.WriteLine(Convert.ToString(ListDGV[i].Rows[j].Cells[0].Value));
                    }
                }
            }
            SW.Close();
        }

        /// <summary>
        /// Writes the nine settings lines in exactly the order RestoreFromFile parses them, so
        /// changing one side means changing the other.
        /// </summary>
        private void SaveParam()
        {
            System.Text.Encoding encoding = System.Text.Encoding.Default;
            StreamWriter SW = new StreamWriter(PathCommon, false, encoding);
            SW.WriteLine(Convert.ToString(Location.X));
            SW.WriteLine(Convert.ToString(Location.Y));
            SW.WriteLine(Convert.ToString(Size.Width));
            SW.WriteLine(Convert.ToString(Size.Height));
            SW.WriteLine(Convert.ToString(IndexTabPage));
            SW.WriteLine(Convert.ToString(indSelectedItem));
            SW.WriteLine(TextCurrent);
            SW.WriteLine(Code);
            SW.WriteLine(UMLibrary);
            SW.Close();
        }

        /// <summary>
        /// Restores the layout that was active at start; if it was neither English nor Hebrew,
        /// Hebrew stays active.
        /// </summary>
        private void Form1_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (HebrewEnglish == "English") English_Click();
            else Hebrew_Click();
            // A close by the user reports Cancel; settings are not written on this path.
            if (e.CloseReason == CloseReason.UserClosing)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Loads settings, falls back to defaults and creates the settings and default library
        /// folders when the file is missing, then applies the window geometry and reads the library.
        /// </summary>
        private void RestoreFromFile()
        {
            // The file must start with six integer lines before the three text lines; a shorter or
            // non-numeric file makes int.Parse throw.
            if (File.Exists(PathCommon))
            {
                System.Text.Encoding encoding = System.Text.Encoding.Default;
                StreamReader SR = new StreamReader(PathCommon, encoding);
                XLocation = int.Parse(SR.ReadLine());
                YLocation = int.Parse(SR.ReadLine());
                XSize = int.Parse(SR.ReadLine());
                YSize = int.Parse(SR.ReadLine());
                IndexTabPage = int.Parse(SR.ReadLine());
                indSelectedItem = int.Parse(SR.ReadLine());
                TextCurrent = SR.ReadLine();
                Code = SR.ReadLine();
                UMLibrary = SR.ReadLine();
                SR.Close();
            }
            else
            {
                // Defaults: centred, designer minimum size, page 0, row 0, no text and code "0".
                XLocation = 0; YLocation = 0; XSize = this.MinimumSize.Width; YSize = this.MinimumSize.Height; IndexTabPage = 0; indSelectedItem = 0;
                TextCurrent = "";
                Code = "0";
                // Creates the folder of the settings path so that a later SaveParam can create the
                // file.
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(PathCommon)));
                if (!Directory.Exists("C:\\JALREVAN")) Directory.CreateDirectory("C:\\JALREVAN");
                if (!Directory.Exists("C:\\JALREVAN\\Common\\")) Directory.CreateDirectory("C:\\JALREVAN\\Common\\");
                // Only the folder exists at this point; the library file itself is first written
                // by SaveLibrary.
                UMLibrary = "C:\\JALREVAN\\Common\\JALREVANLibrary.ltl";
            }

            // A saved size larger than the primary screen is dropped, so a width of 2500 on a
            // 1920-pixel screen becomes 0 and the designer width is kept.
            if (XSize > Screen.PrimaryScreen.Bounds.Width) XSize = 0;
            if (YSize > Screen.PrimaryScreen.Bounds.Height) YSize = 0;
            // X = 0 doubles as "no saved position", so a window saved at the left edge reopens
            // centred.
            if (XLocation != 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(XLocation, YLocation);
            }
            else
            {
                StartPosition = FormStartPosition.CenterScreen;
            }
            if (XSize != 0)
            {
                Size = new Size(XSize, YSize);
            }
            // Runs last because ReadLibrary relies on IndexTabPage and TextCurrent being loaded to
            // reselect the saved row.
            ReadLibrary();
        }
        /// <summary>
        /// Returns 1 if any character of str is one of the 22 Hebrew letters or their five final
        /// forms, and 0 otherwise, including for spaces-only input.
        /// </summary>
        private int CheckTextHebrew_old(string str)
        {
            int contain = 0;
            if (str.Replace(" ", "") != "")
            {
                for (int i = 0; i < str.Length; i++)
                {
                    if (str.Substring(i, 1) == "א" || str.Substring(i, 1) == "ב" || str.Substring(i, 1) == "ג" || str.Substring(i, 1) == "ד" || str.Substring(i, 1) == "ה" || str.Substring(i, 1) == "ו" || str.Substring(i, 1) == "ז" || str.Substring(i, 1) == "ח" || str.Substring(i, 1) == "ט" || str.Substring(i, 1) == "י" || str.Substring(i, 1) == "כ" || str.Substring(i, 1) == "ך" || str.Substring(i, 1) == "ל" || str.Substring(i, 1) == "מ" || str.Substring(i, 1) == "ם" || str.Substring(i, 1) == "נ" || str.Substring(i, 1) == "ן" || str.Substring(i, 1) == "ס" || str.Substring(i, 1) == "ע" || str.Substring(i, 1) == "פ" || str.Substring(i, 1) == "ף" || str.Substring(i, 1) == "צ" || str.Substring(i, 1) == "ץ" || str.Substring(i, 1) == "ק" || str.Substring(i, 1) == "ש" || str.Substring(i, 1) == "ר" || str.Substring(i, 1) == "ת")
                        contain = 1;
                }
            }
            return contain;
        }

        /// <summary>
        /// Callers use a result of 1 to right-align the cell, so "שלום 1" is right-aligned while "1
        /// שלום" is left-aligned.
        /// </summary>
        private int CheckTextHebrew(string str)
        {
            int contain = 0;
            if (str.Replace(" ", "") != "")
            {
                // Only str[0] is tested; a string of spaces only is skipped by the check above.
                if (str.Substring(0, 1) == "א" || str.Substring(0, 1) == "ב" || str.Substring(0, 1) == "ג" || str.Substring(0, 1) == "ד" || str.Substring(0, 1) == "ה" || str.Substring(0, 1) == "ו" || str.Substring(0, 1) == "ז" || str.Substring(0, 1) == "ח" || str.Substring(0, 1) == "ט" || str.Substring(0, 1) == "י" || str.Substring(0, 1) == "כ" || str.Substring(0, 1) == "ך" || str.Substring(0, 1) == "ל" || str.Substring(0, 1) == "מ" || str.Substring(0, 1) == "ם" || str.Substring(0, 1) == "נ" || str.Substring(0, 1) == "ן" || str.Substring(0, 1) == "ס" || str.Substring(0, 1) == "ע" || str.Substring(0, 1) == "פ" || str.Substring(0, 1) == "ף" || str.Substring(0, 1) == "צ" || str.Substring(0, 1) == "ץ" || str.Substring(0, 1) == "ק" || str.Substring(0, 1) == "ש" || str.Substring(0, 1) == "ר" || str.Substring(0, 1) == "ת")
                    contain = 1;
            }
            return contain;
        }

        /// <summary>
        /// Picks a row and closes. It is attached to every page grid but reads from
        /// ListDGV[IndexTabPage] at indSelectedItem, not from the clicked grid.
        /// </summary>
        private void DGV1_DoubleClick(object sender, EventArgs e)
        {
            // An empty page has no row to pick.
            if (indSelectedItem >= ListDGV[IndexTabPage].RowCount) return;
            // Puts the start layout back before the form closes.
            if (HebrewEnglish == "English") English_Click();
            else Hebrew_Click();
            TextCurrent = Convert.ToString(ListDGV[IndexTabPage].Rows[indSelectedItem].Cells[0].Value);
            Code = "1";
            Program.ExitValue = 1;
            // Settings and library are both written before DialogResult ends the dialog.
            SaveParam();
            SaveLibrary();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Sets the rename box's reading direction: right-to-left when its text holds any Hebrew
        /// letter, left-to-right otherwise. Blank or spaces-only text leaves the direction
        /// unchanged, and the property is assigned only when it would change.
        /// </summary>
        private void CheckTextHebrew2(string str)
        {
            if (str.Replace(" ", "") != "")
            {
                int contain = 0;
                for (int i = 0; i < str.Length; i++)
                {
                    if (str.Substring(i, 1) == "א" || str.Substring(i, 1) == "ב" || str.Substring(i, 1) == "ג" || str.Substring(i, 1) == "ד" || str.Substring(i, 1) == "ה" || str.Substring(i, 1) == "ו" || str.Substring(i, 1) == "ז" || str.Substring(i, 1) == "ח" || str.Substring(i, 1) == "ט" || str.Substring(i, 1) == "י" || str.Substring(i, 1) == "כ" || str.Substring(i, 1) == "ך" || str.Substring(i, 1) == "ל" || str.Substring(i, 1) == "מ" || str.Substring(i, 1) == "ם" || str.Substring(i, 1) == "נ" || str.Substring(i, 1) == "ן" || str.Substring(i, 1) == "ס" || str.Substring(i, 1) == "ע" || str.Substring(i, 1) == "פ" || str.Substring(i, 1) == "ף" || str.Substring(i, 1) == "צ" || str.Substring(i, 1) == "ץ" || str.Substring(i, 1) == "ק" || str.Substring(i, 1) == "ש" || str.Substring(i, 1) == "ר" || str.Substring(i, 1) == "ת")
                        contain = 1;
                }
                if (contain == 1 && toolStripTextBox2.RightToLeft == RightToLeft.No)
                {
                    toolStripTextBox2.RightToLeft = RightToLeft.Yes;
                }
                if (contain == 0 && toolStripTextBox2.RightToLeft == RightToLeft.Yes)
                {
                    toolStripTextBox2.RightToLeft = RightToLeft.No;
                }
            }
        }

        /// <summary>
        /// Once the form is visible, sizes it to the current page, restores the saved page and row,
        /// and sets which buttons are usable.
        /// </summary>
        private void Form1_Shown(object sender, EventArgs e)
        {
            ResizeDGV();
            if (IndexTabPage >= tabControl1.TabPages.Count) IndexTabPage = 0;
            tabControl1.SelectedTab = tabControl1.TabPages[IndexTabPage];
            TabCurrent = tabControl1.SelectedTab;
            toolStripTextBox2.Text = TabCurrent.Text;
            IndexTabPage = tabControl1.SelectedIndex;

            for (int i = 0; i < ListDGV.Count; i++)
            {
                ListDGV[i].Dock = DockStyle.Fill;
            }
            tabControl1.SelectedTab.Select();
            // A saved row past the end of the page, such as row 12 on a 5-row page, falls back to
            // row 0.
            if (indSelectedItem >= ListDGV[IndexTabPage].RowCount) indSelectedItem = 0;
            ListDGV[IndexTabPage].ClearSelection();
            if (ListDGV[IndexTabPage].RowCount != 0)
            {
                ListDGV[IndexTabPage].Rows[indSelectedItem].Selected = true;
                ListDGV[IndexTabPage].FirstDisplayedScrollingRowIndex = indSelectedItem;
            }
            buttonRemoveFromLibrary.Enabled = true;
            // On the combined view strings can be neither added nor removed; in Single mode page 0
            // is treated like any other page.
            if (IndexTabPage == 0 && SinglePage == 0)
            {
                buttonNewString.Enabled = false;
                buttonRemoveFromLibrary.Enabled = false;
            }
            else
            {
                buttonNewString.Enabled = true;
                buttonRemoveFromLibrary.Enabled = ListDGV[IndexTabPage].RowCount != 0;
            }
            label1.Text = tabControl1.TabPages[IndexTabPage].Text;
            this.Text = UMLibrary;
        }
        /// <summary>
        /// Sets the form height so the grid shows every row, up to 31, counting RowTemplate.Height
        /// + 1 per row. With a template height of 22, 5 rows give 5*23+2 = 117 and 40 rows give
        /// 31*23 = 713. Home_height keeps the space outside the grid unchanged.
        /// </summary>
        private void ResizeDGV()
        {
            this.AutoSize = false;
            int pr_rowheight = ListDGV[IndexTabPage].RowTemplate.Height + 1;
            int new_height = 0;
            if (ListDGV[IndexTabPage].Rows.Count < 31)
                new_height = ListDGV[IndexTabPage].Rows.Count * pr_rowheight + 2;
            else
                new_height = 31 * pr_rowheight;
            int Home_height = Size.Height - ListDGV[IndexTabPage].Size.Height; 
            Size = new System.Drawing.Size(this.Size.Width, new_height + Home_height); 
        }
        /// <summary>
        /// Rebuilds all pages from the library file. Lines before the first "[name]" header go to
        /// page 0, and those are later overwritten by FillPageAll. Each header opens a new tab.
        /// </summary>
        private void ReadLibrary()
        {
            // Удаляем добавленные странички библиотек // 
            // Removes every tab except the first, from the end backwards so the indices stay
            // valid.
            for (int i = ListDGV.Count - 1; i > 0; i--)
            {
                tabControl1.TabPages.RemoveAt(i);
            }
            // DGV1 stays as page 0; its rows are replaced later by FillPageAll.
            ListDGV.Clear();
            ListDGV.Add(DGV1);
            if (File.Exists(UMLibrary))
            {
                System.Text.Encoding encoding = System.Text.Encoding.Default;
                StreamReader SR = new StreamReader(UMLibrary, encoding);
                int libraryindex = 0;
                // Rows gather in listvalue until the next header, or the end of the file, flushes
                // them to the page being read.
                string textstring = SR.ReadLine();
                List<string> listvalue = new List<string>();
                string pagename = "";
                while (textstring != null)
                {
                    // Empty lines are kept as empty rows rather than dropped.
                    if (textstring != "")
                    {
                        // A header starts with "[" and ends with "]", so "[Doors]" opens a page
                        // named "Doors", while a lone "[" is an ordinary row.
                        if (textstring.Substring(0, 1) == "[" && textstring.Substring(textstring.Length - 1, 1) == "]")
                        {
                            if (listvalue.Count != 0)
                            {
                                // The gathered rows belong to the page before this header;
                                // libraryindex moves on to the new page only after NewTabPage.
                                ListDGV[libraryindex].RowCount = listvalue.Count;
                                for (int i = 0; i < listvalue.Count; i++)
                                {
                                    ListDGV[libraryindex].Rows[i].Cells[0].Value = listvalue[i];
                                    if (CheckTextHebrew(listvalue[i]) == 1) ListDGV[libraryindex].Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                                    else ListDGV[libraryindex].Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                }
                                listvalue.Clear();
                            }
                            pagename = textstring.Substring(1, textstring.Length - 2);
                            NewTabPage(pagename, tabControl1, ListDGV);
                            libraryindex++;

                            // The new page is still empty here; its rows are filled in at the next
                            // header or after the loop.
                            ListDGV[libraryindex].Sort(ListDGV[libraryindex].Columns[0], ListSortDirection.Ascending);
                        }
                        else
                        {
                            listvalue.Add(textstring);
                        }
                    }
                    else
                    {
                        listvalue.Add(textstring);
                    }
                    textstring = SR.ReadLine();
                }
                SR.Close();
                // Rows after the last header have no header following them, so they are flushed
                // here.
                if (listvalue.Count != 0)
                {
                    ListDGV[libraryindex].RowCount = listvalue.Count;
                    for (int i = 0; i < listvalue.Count; i++)
                    {
                        ListDGV[libraryindex].Rows[i].Cells[0].Value = listvalue[i];
                        if (CheckTextHebrew(listvalue[i]) == 1) ListDGV[libraryindex].Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                        else ListDGV[libraryindex].Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                    }
                }
                // Rebuilds the combined view from the pages just read; this also turns null cells
                // into empty strings, so the ToString calls below never meet null.
                FillPageAll();
                if (IndexTabPage > tabControl1.TabPages.Count) IndexTabPage = 0;
                // Pages are sorted here only when the saved page is not the combined view;
                // otherwise a page is sorted when its tab is selected.
                if (IndexTabPage > 0)
                {
                    for (int t = 1; t < tabControl1.TabCount; t++)
                    {
                        ListDGV[t].Sort(ListDGV[t].Columns[0], ListSortDirection.Ascending);
                        // The saved text is looked for on the saved page only.
                        for (int j = 0; t == IndexTabPage && j < ListDGV[t].RowCount; j++)
                        {
                            // With duplicates the last match wins: sorted rows "A", "A", "B" with
                            // TextCurrent "A" give indSelectedItem = 1.
                            if (ListDGV[t].Rows[j].Cells[0].Value.ToString() == TextCurrent) indSelectedItem = j;
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Rebuilds page 0 from pages 1 onward: each row gets a string in column 0 and its page
        /// name in column 1, aligned by its first letter, and the view is sorted by text. Page
        /// names are copied at this moment, so a renamed tab shows in column 1 only after the next
        /// rebuild.
        /// </summary>
        private void FillPageAll()
        {
            List<string> templist = new List<string>();
            List<string> templist_page = new List<string>();
            for (int k = 1; k < tabControl1.TabCount; k++)
            {
                for (int j = 0; j < ListDGV[k].RowCount; j++)
                {
                    // Null cells, such as rows created by raising RowCount, become empty strings
                    // in the page itself, not only in the copy.
                    if (ListDGV[k].Rows[j].Cells[0].Value == null) ListDGV[k].Rows[j].Cells[0].Value = "";
                    if (ListDGV[k].Rows[j].Cells[0].Value != null)
                    {
                        templist.Add(ListDGV[k].Rows[j].Cells[0].Value.ToString());
                        templist_page.Add(tabControl1.TabPages[k].Text);
                    }
                }
            }
            // Mono's grid fails to move its current cell out of the rows that RowCount removes.
            DGV1.CurrentCell = null;
            DGV1.RowCount = templist.Count;
            for (int i = 0; i < DGV1.RowCount; i++)
            {
                DGV1.Rows[i].Cells[0].Value = templist[i];
                if (CheckTextHebrew(templist[i]) == 1) DGV1.Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                else DGV1.Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                DGV1.Rows[i].Cells[1].Value = templist_page[i];
            }
            // Column 1 moves with its row during the sort, so each text keeps its page name.
            DGV1.Sort(DGV1.Columns[0], ListSortDirection.Ascending);
        }

        /// <summary>
        /// Selects the saved tab, resetting an out-of-range index to 0, focuses its grid and puts
        /// the tab's name in the rename box.
        /// </summary>
        private void CheckLibrary(int indSelectedItem)
        {
            if (IndexTabPage >= tabControl1.TabPages.Count) IndexTabPage = 0;
            tabControl1.SelectedTab = tabControl1.TabPages[IndexTabPage];
            ListDGV[IndexTabPage].Focus();
            TabCurrent = tabControl1.SelectedTab;
            toolStripTextBox2.Text = TabCurrent.Text;
            // Read back from the control so IndexTabPage matches the tab the control actually
            // selected.
            IndexTabPage = tabControl1.SelectedIndex;
        }

        /// <summary>
        /// Adds a page named after the current page count and makes it current, as
        /// buttonNewPage_Click does.
        /// </summary>
        private void toolStripTextBox1_DoubleClick(object sender, EventArgs e)
        {
            NewTabPage("Page " + Convert.ToString(tabControl1.TabPages.Count), tabControl1, ListDGV);
            IndexTabPage = ListDGV.Count - 1;
            contextMenuStrip1.Close();
        }

        /// <summary>
        /// Enter adds a page, like the double-click handler above.
        /// </summary>
        private void toolStripTextBox1_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                NewTabPage("Page " + Convert.ToString(tabControl1.TabPages.Count), tabControl1, ListDGV);
                IndexTabPage = ListDGV.Count - 1;
                contextMenuStrip1.Close();
            }
        }

        private void toolStripMenuItem1_Click_1(object sender, EventArgs e)
        {
            NewTabPage("Page " + Convert.ToString(tabControl1.TabPages.Count), tabControl1, ListDGV);
            IndexTabPage = ListDGV.Count - 1;
            contextMenuStrip1.Close();
        }

        /// <summary>
        /// Builds a grid styled like DGV1 with one text column, puts it on a new tab, adds it to
        /// ListDGV, selects the tab and attaches the shared double-click, cell-click and end-edit
        /// handlers. CellBeginEdit is not attached, since only the combined view needs OldString.
        /// </summary>
        private void NewTabPage(string name, TabControl tabControl1, List<DataGridView> ListDGV)
        {
            DataGridView DGV = new DataGridView();
            DataGridViewColumn clmn = new DataGridViewColumn();
            // NotSortable only removes sorting by header click; the code's own Sort calls still
            // order this column.
            clmn.SortMode = DataGridViewColumnSortMode.NotSortable;
            clmn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            clmn.CellTemplate = new DataGridViewTextBoxCell();
            DGV.Columns.Add(clmn);
            DGV.AllowUserToAddRows = false;
            DGV.AllowUserToDeleteRows = false;
            DGV.AllowUserToOrderColumns = false;
            DGV.AllowUserToResizeColumns = false;
            DGV.AllowUserToResizeRows = false;
            DGV.ColumnHeadersVisible = false;
            DGV.RowHeadersVisible = false;
            DGV.Dock = DockStyle.Fill;
            DGV.Location = DGV1.Location;
            DGV.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.AliceBlue;
            DGV.ForeColor = System.Drawing.Color.Black;
            DGV.BackgroundColor = System.Drawing.Color.FromName("ScrollBar");
            DGV.BorderStyle = BorderStyle.None;
            DGV.MultiSelect = false;
            TabPage tabPage = new TabPage(name);
            tabControl1.TabPages.Add(tabPage);
            tabPage.Controls.Add(DGV);
            // Added to ListDGV before the tab is selected, so a selection handler that indexes
            // ListDGV by the new tab index finds this grid.
            ListDGV.Add(DGV);
            tabControl1.SelectedTab = tabPage;
            DGV.DoubleClick += new EventHandler(DGV1_DoubleClick);
            DGV.CellClick += new DataGridViewCellEventHandler(DGV1_CellClick);
            DGV.CellEndEdit += new DataGridViewCellEventHandler(DGV1_CellEndEdit);
        }

        private void toolStripTextBox1_TextChanged(object sender, EventArgs e)
        {
            CheckTextHebrew2("Page " + Convert.ToString(tabControl1.TabPages.Count));
        }

        private void toolStripTextBox2_TextChanged(object sender, EventArgs e)
        {
            CheckTextHebrew2(toolStripTextBox2.Text);
        }

        /// <summary>
        /// Applies the typed name to the current tab and saves the library at once; the name of
        /// page 0 is never kept, because SaveLibrary starts at page 1.
        /// </summary>
        private void toolStripTextBox2_DoubleClick(object sender, EventArgs e)
        {
            if (TabCurrent != null)
            {
                TabCurrent.Text = toolStripTextBox2.Text;
                contextMenuStrip1.Close();
                SaveLibrary();
            }
        }

        /// <summary>
        /// Enter does the same as a double-click, but only when a tab is current.
        /// </summary>
        private void toolStripTextBox2_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r" && TabCurrent != null)
            {
                TabCurrent.Text = toolStripTextBox2.Text;
                contextMenuStrip1.Close();
                SaveLibrary();
            }
        }

        private void toolStripMenuItem2_Click(object sender, EventArgs e)
        {
            if (TabCurrent != null)
            {
                TabCurrent.Text = toolStripTextBox2.Text;
                contextMenuStrip1.Close();
                SaveLibrary();
            }
        }

        /// <summary>
        /// In Single mode any tab change is undone by reselecting IndexTabPage; the nested event
        /// this raises selects the same tab and changes nothing more.
        /// </summary>
        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (SinglePage == 1)
            {
                tabControl1.SelectedTab = tabControl1.TabPages[IndexTabPage];
                ListDGV[IndexTabPage].Focus();
                TabCurrent = tabControl1.SelectedTab;
                toolStripTextBox2.Text = TabCurrent.Text;
                IndexTabPage = tabControl1.SelectedIndex;
                return;
            }
            // Skips tabs whose grid is not yet in ListDGV.
            if (ListDGV.Count > tabControl1.SelectedIndex)
            {
                TabCurrent = tabControl1.SelectedTab;
                IndexTabPage = tabControl1.SelectedIndex;
                toolStripTextBox2.Text = TabCurrent.Text;
                toolStripTextBox2.Visible = true;
                buttonNewPage.Enabled = true;
                buttonRemoveFromLibrary.Enabled = false;
                label1.Text = TabCurrent.Text;
                ListDGV[IndexTabPage].Sort(ListDGV[IndexTabPage].Columns[0], ListSortDirection.Ascending);
                ListDGV[IndexTabPage].ClearSelection();
                // Row 0 becomes the working row, but no row is shown selected until a click or a
                // search.
                indSelectedItem = 0;
                // The combined view allows no adding, removing or select-from-drawing.
                if (IndexTabPage == 0)
                {
                    buttonNewString.Enabled = false;
                    buttonRemoveFromLibrary.Enabled = false;
                    buttonSelectFromDrawing.Enabled = false;
                }
                else
                {
                    buttonNewString.Enabled = true;
                    buttonSelectFromDrawing.Enabled = true;
                }
            }
            // Select stays disabled until a row is clicked, found by search or added.
            buttonSelect.Enabled = false;
            ResizeDGV();
        }

        /// <summary>
        /// Removes the current page; its index is taken before the tab goes, so ListDGV and
        /// TabPages stay aligned.
        /// </summary>
        private void toolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (TabCurrent != null)
            {
                ListDGV.RemoveAt(tabControl1.TabPages.IndexOf(TabCurrent));
                tabControl1.TabPages.Remove(TabCurrent);
            }
        }

        /// <summary>
        /// Adds an empty page and makes it current; it reaches the file only once it has rows.
        /// </summary>
        private void buttonNewPage_Click(object sender, EventArgs e)
        {
            // Numbered from the page count, because page 0 is the combined view.
            NewTabPage("Page " + Convert.ToString(tabControl1.TabPages.Count), tabControl1, ListDGV);
            IndexTabPage = ListDGV.Count - 1;
            contextMenuStrip1.Close();
        }

        /// <summary>
        /// Enter applies the typed name to the current tab, closes the menu and saves the library;
        /// this is the key handler the designer attaches to the rename box.
        /// </summary>
        private void toolStripTextBox2_KeyPress_1(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar.ToString() == "\r")
            {
                TabCurrent.Text = toolStripTextBox2.Text;
                contextMenuStrip1.Close();
                SaveLibrary();
            }
        }

        /// <summary>
        /// Flips the rename box between right-to-left and left-to-right as Hebrew letters appear or
        /// vanish.
        /// </summary>
        private void toolStripTextBox2_TextChanged_1(object sender, EventArgs e)
        {
            CheckTextHebrew2(toolStripTextBox2.Text);
        }
        /// <summary>
        /// Scales num by form width over 550, fixed at the first call: a 1100-pixel-wide form gives
        /// 2.0, so 10 becomes 20, and later resizes do not change the factor.
        /// </summary>
        private int GetScreenDPIx(int num)
        {
            if (DPIx == -1) DPIx = Size.Width / 550d;
            return Convert.ToInt32(DPIx * num);
        }

        /// <summary>
        /// Same for height over 210: a 420-pixel-high form gives 2.0.
        /// </summary>
        private int GetScreenDPIy(int num)
        {
            if (DPIy == -1) DPIy = Size.Height / 210d;
            return Convert.ToInt32(DPIy * num);
        }

        /// <summary>
        /// After a Yes, removes the selected row from the current page, then rebuilds the combined
        /// view and the form height. The button is disabled on page 0, so rows are removed from
        /// real pages, and the file changes only on a later save.
        /// </summary>
        private void buttonRemoveFromLibrary_Click(object sender, EventArgs e)
        {
            if (indSelectedItem != -1)
            {
                DialogResult res = MessageBox.Show("Remove string from Library?", "Library", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    ListDGV[IndexTabPage].Rows.RemoveAt(indSelectedItem);
                    buttonRemoveFromLibrary.Enabled = false;
                    pr_ChangeData = 1;
                    FillPageAll();
                    ResizeDGV();
                }
            }
        }

        /// <summary>
        /// Appends a blank row (on a 4-row page indSelectedItem becomes 4), selects and scrolls to
        /// it and opens it for editing; DGV1_CellEndEdit takes over when the edit ends.
        /// </summary>
        private void buttonNewString_Click(object sender, EventArgs e)
        {
            indSelectedItem = ListDGV[IndexTabPage].RowCount;
            ListDGV[IndexTabPage].RowCount++;
            ListDGV[IndexTabPage].Rows[indSelectedItem].Cells[0].Value = "";
            ListDGV[IndexTabPage].Rows[indSelectedItem].Selected = true;
            ListDGV[IndexTabPage].FirstDisplayedScrollingRowIndex = indSelectedItem;
            ListDGV[IndexTabPage].CurrentCell = ListDGV[IndexTabPage].Rows[indSelectedItem].Cells[0];
            ListDGV[IndexTabPage].BeginEdit(true);
            pr_ChangeData = 1;
            buttonSelect.Enabled = true;
            ResizeDGV();
        }
        /// <summary>
        /// Records the clicked row and its text; on page 0 adding and removing stay off.
        /// </summary>
        private void DGV1_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            indSelectedItem = e.RowIndex;
            if (IndexTabPage == 0)
            {
                buttonNewString.Enabled = false;
                buttonRemoveFromLibrary.Enabled = false;
            }
            else
            {
                buttonRemoveFromLibrary.Enabled = true;
            }
            TextCurrent = Convert.ToString(ListDGV[IndexTabPage].Rows[indSelectedItem].Cells[0].Value);
            buttonSelect.Enabled = true;
        }

        /// <summary>
        /// Saves and clears the change flag only on Yes.
        /// </summary>
        private void buttonSave_Click(object sender, EventArgs e)
        {
            DialogResult res = MessageBox.Show("Update the Library?", "Library", MessageBoxButtons.YesNo);
            if (res == DialogResult.Yes)
            {
                SaveLibrary();
                pr_ChangeData = 0;
            }
        }

        /// <summary>
        /// Asks to save only when something changed, then stores code 0 in the settings; the dialog
        /// is ended by the button's DialogResult set in the designer.
        /// </summary>
        private void buttonExit_Click(object sender, EventArgs e)
        {
            if (pr_ChangeData == 1)
            {
                DialogResult res = MessageBox.Show("Update the Library?", "Library", MessageBoxButtons.YesNo);
                if (res == DialogResult.Yes)
                {
                    SaveLibrary();
                    pr_ChangeData = 0;
                }
            }
            Code = "0";
            Program.ExitValue = 0;
            SaveParam();
        }

        private void Form1_KeyPress(object sender, KeyPressEventArgs e)
        {
            string na = e.KeyChar.ToString();
        }

        private void textBoxSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            string na = e.KeyChar.ToString();
            if (na == "\r")
            {
            }
            else
            {
            }
        }

        /// <summary>
        /// Attached to DGV1 only: the text before editing is what CellEndEdit looks for on the
        /// source page.
        /// </summary>
        private void DGV1_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            OldString = DGV1.Rows[e.RowIndex].Cells[0].Value.ToString();
        }

        /// <summary>
        /// On page 0 the edit is copied back to the source page named in column 1; on other pages
        /// the combined view is rebuilt and duplicates on the page are cleared.
        /// </summary>
        private void DGV1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (IndexTabPage == 0)
            {
                string value0 = DGV1.Rows[e.RowIndex].Cells[0].Value.ToString();
                string value1 = DGV1.Rows[e.RowIndex].Cells[1].Value.ToString();
                for (int i = 0; i < tabControl1.TabCount; i++)
                {
                    if (value1 == tabControl1.TabPages[i].Text)
                    {
                        for (int j = 0; j < ListDGV[i].RowCount; j++)
                        {
                            // Every row on the source page that equals OldString takes the new
                            // text, so editing "Door" to "Doors" on a row from page "A" changes
                            // every "Door" row on page A.
                            if (OldString == ListDGV[i].Rows[j].Cells[0].Value.ToString())
                            {
                                ListDGV[i].Rows[j].Cells[0].Value = value0;
                                if (CheckTextHebrew(value0) == 1) ListDGV[i].Rows[j].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                                else ListDGV[i].Rows[j].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                            }
                        }
                    }
                }
            }
            else
            {
                // FillPageAll runs first, so the combined view already includes the edited text.
                FillPageAll();
                int ind = 0;
                if (ListDGV[IndexTabPage].Rows[e.RowIndex].Cells[0].Value != null)
                {
                    string vlu = ListDGV[IndexTabPage].Rows[e.RowIndex].Cells[0].Value.ToString();
                    int dupl = 0;
                    // The earliest row holding the edited text is kept and selected, and later
                    // rows with the same text become empty, whether or not one of them was the
                    // edited row. For rows "A", "B", "A" after editing row 2 to "A", row 0 stays
                    // and row 2 becomes "".
                    for (int i = 0; i < ListDGV[IndexTabPage].RowCount; i++)
                    {
                        if (vlu == ListDGV[IndexTabPage].Rows[i].Cells[0].Value.ToString())
                        {
                            ind++;
                            if (ind > 1)
                            {
                                ListDGV[IndexTabPage].Rows[i].Cells[0].Value = "";
                            }
                            else
                            {
                                if (CheckTextHebrew(vlu) == 1) ListDGV[IndexTabPage].Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleRight;
                                else ListDGV[IndexTabPage].Rows[i].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
                                indSelectedItem = i;
                                ListDGV[IndexTabPage].Rows[i].Selected = true;
                                TextCurrent = ListDGV[IndexTabPage].Rows[i].Cells[0].Value.ToString();
                            }
                        }
                    }
                }
            }
            // Any finished edit marks the library as changed.
            pr_ChangeData = 1;
        }

        /// <summary>
        /// Code 2 asks the caller to pick from the drawing; settings are saved but the library is
        /// not.
        /// </summary>
        private void buttonSelectFromDrawing_Click(object sender, EventArgs e)
        {
            Code = "2";
            Program.ExitValue = 2;
            SaveParam();
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Picks the current text with code 1 and writes settings and library; the change flag is
        /// cleared without asking, since the library is written anyway.
        /// </summary>
        private void buttonSelect_Click(object sender, EventArgs e)
        {
            if (pr_ChangeData == 1)
            {
                pr_ChangeData = 0;
            }
            Code = "1";
            Program.ExitValue = 1;
            SaveParam();
            SaveLibrary();
        }

        /// <summary>
        /// Selects the first row on the current page that starts with the typed text,
        /// case-sensitive, and makes it the current text, so "Do" matches "Door" and an empty box
        /// matches the first row. With no match the selection is cleared but indSelectedItem keeps
        /// its old value.
        /// </summary>
        private void textBoxSearch_TextChanged(object sender, EventArgs e)
        {
            string Vlu = textBoxSearch.Text;
            int stop = 0;
            for (int i = 0; i < ListDGV[IndexTabPage].RowCount; i++)
            {
                string Vlu2 = ListDGV[IndexTabPage].Rows[i].Cells[0].Value.ToString();
                if (Vlu.Length <= Vlu2.Length && Vlu == Vlu2.Substring(0, Vlu.Length))
                {
                    ListDGV[IndexTabPage].ClearSelection();
                    ListDGV[IndexTabPage].Rows[i].Selected = true;
                    ListDGV[IndexTabPage].FirstDisplayedScrollingRowIndex = i;
                    indSelectedItem = i;
                    TextCurrent = ListDGV[IndexTabPage].Rows[i].Cells[0].Value.ToString();
                    // Setting i to RowCount ends the loop after the first match.
                    i = ListDGV[IndexTabPage].RowCount;
                    stop = 1;
                    buttonSelect.Enabled = true;
                }
            }
            if (stop == 0) ListDGV[IndexTabPage].ClearSelection();
        }

        /// <summary>
        /// Opens another .ltl file, starting in the current library's folder, and rebuilds every
        /// page from it; unsaved edits to the old library are not written first.
        /// </summary>
        private void buttonOpenLibrary_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "ltl|*.ltl";
            openFileDialog1.InitialDirectory = Path.GetDirectoryName(UMLibrary);
            openFileDialog1.FileName = Path.GetFileNameWithoutExtension(UMLibrary);
            openFileDialog1.Title = "Library. Select File";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                UMLibrary = openFileDialog1.FileName;
                this.Text = UMLibrary;
                ReadLibrary();
            }
        }
    }
}
