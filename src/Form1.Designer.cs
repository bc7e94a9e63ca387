namespace WindowsApplication1
{
    partial class Form1
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripTextBox2 = new System.Windows.Forms.ToolStripTextBox();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.DGV1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonRemoveFromLibrary = new System.Windows.Forms.Button();
            this.buttonNewPage = new System.Windows.Forms.Button();
            this.buttonNewString = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonSelect = new System.Windows.Forms.Button();
            this.buttonExit = new System.Windows.Forms.Button();
            this.buttonSelectFromDrawing = new System.Windows.Forms.Button();
            this.buttonOpenLibrary = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSearch = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label2 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Multiline = true;
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.BackColor = System.Drawing.SystemColors.Menu;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripTextBox2});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // toolStripTextBox2
            // 
            resources.ApplyResources(this.toolStripTextBox2, "toolStripTextBox2");
            this.toolStripTextBox2.BackColor = System.Drawing.Color.SeaShell;
            this.toolStripTextBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.toolStripTextBox2.Name = "toolStripTextBox2";
            this.toolStripTextBox2.Tag = "";
            this.toolStripTextBox2.TextChanged += new System.EventHandler(this.toolStripTextBox2_TextChanged_1);
            this.toolStripTextBox2.DoubleClick += new System.EventHandler(this.toolStripTextBox2_DoubleClick);
            this.toolStripTextBox2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.toolStripTextBox2_KeyPress_1);
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.SystemColors.ScrollBar;
            resources.ApplyResources(this.tabPage1, "tabPage1");
            this.tabPage1.Controls.Add(this.DGV1);
            this.tabPage1.Name = "tabPage1";
            // 
            // DGV1
            // 
            this.DGV1.AllowUserToAddRows = false;
            this.DGV1.AllowUserToDeleteRows = false;
            this.DGV1.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.AliceBlue;
            this.DGV1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.DGV1.BackgroundColor = System.Drawing.SystemColors.ScrollBar;
            this.DGV1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DGV1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DGV1.ColumnHeadersVisible = false;
            this.DGV1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2});
            resources.ApplyResources(this.DGV1, "DGV1");
            this.DGV1.MultiSelect = false;
            this.DGV1.Name = "DGV1";
            this.DGV1.RowHeadersVisible = false;
            this.DGV1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DGV1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.DGV1_CellBeginEdit);
            this.DGV1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV1_CellClick);
            this.DGV1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.DGV1_CellEndEdit);
            this.DGV1.DoubleClick += new System.EventHandler(this.DGV1_DoubleClick);
            this.DGV1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            // 
            // Column1
            // 
            this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.Column1, "Column1");
            this.Column1.Name = "Column1";
            // 
            // Column2
            // 
            this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            resources.ApplyResources(this.Column2, "Column2");
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // toolTip1
            // 
            this.toolTip1.ShowAlways = true;
            // 
            // buttonRemoveFromLibrary
            // 
            this.buttonRemoveFromLibrary.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.buttonRemoveFromLibrary, "buttonRemoveFromLibrary");
            this.buttonRemoveFromLibrary.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.buttonRemoveFromLibrary.Name = "buttonRemoveFromLibrary";
            this.buttonRemoveFromLibrary.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonRemoveFromLibrary, resources.GetString("buttonRemoveFromLibrary.ToolTip"));
            this.buttonRemoveFromLibrary.UseVisualStyleBackColor = false;
            this.buttonRemoveFromLibrary.Click += new System.EventHandler(this.buttonRemoveFromLibrary_Click);
            // 
            // buttonNewPage
            // 
            this.buttonNewPage.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.buttonNewPage, "buttonNewPage");
            this.buttonNewPage.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.buttonNewPage.Name = "buttonNewPage";
            this.buttonNewPage.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonNewPage, resources.GetString("buttonNewPage.ToolTip"));
            this.buttonNewPage.UseVisualStyleBackColor = false;
            this.buttonNewPage.Click += new System.EventHandler(this.buttonNewPage_Click);
            // 
            // buttonNewString
            // 
            this.buttonNewString.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.buttonNewString, "buttonNewString");
            this.buttonNewString.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.buttonNewString.Name = "buttonNewString";
            this.buttonNewString.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonNewString, resources.GetString("buttonNewString.ToolTip"));
            this.buttonNewString.UseVisualStyleBackColor = false;
            this.buttonNewString.Click += new System.EventHandler(this.buttonNewString_Click);
            // 
            // buttonSave
            // 
            this.buttonSave.BackColor = System.Drawing.SystemColors.MenuBar;
            resources.ApplyResources(this.buttonSave, "buttonSave");
            this.buttonSave.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonSave, resources.GetString("buttonSave.ToolTip"));
            this.buttonSave.UseVisualStyleBackColor = false;
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonSelect
            // 
            resources.ApplyResources(this.buttonSelect, "buttonSelect");
            this.buttonSelect.BackColor = System.Drawing.SystemColors.MenuBar;
            this.buttonSelect.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonSelect.ForeColor = System.Drawing.SystemColors.WindowText;
            this.buttonSelect.Name = "buttonSelect";
            this.buttonSelect.TabStop = false;
            this.buttonSelect.Tag = "cancel";
            this.toolTip1.SetToolTip(this.buttonSelect, resources.GetString("buttonSelect.ToolTip"));
            this.buttonSelect.UseVisualStyleBackColor = false;
            this.buttonSelect.Click += new System.EventHandler(this.buttonSelect_Click);
            // 
            // buttonExit
            // 
            resources.ApplyResources(this.buttonExit, "buttonExit");
            this.buttonExit.BackColor = System.Drawing.SystemColors.MenuBar;
            this.buttonExit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonExit.ForeColor = System.Drawing.SystemColors.WindowText;
            this.buttonExit.Name = "buttonExit";
            this.buttonExit.TabStop = false;
            this.buttonExit.Tag = "cancel";
            this.toolTip1.SetToolTip(this.buttonExit, resources.GetString("buttonExit.ToolTip"));
            this.buttonExit.UseVisualStyleBackColor = false;
            this.buttonExit.Click += new System.EventHandler(this.buttonExit_Click);
            // 
            // buttonSelectFromDrawing
            // 
            this.buttonSelectFromDrawing.BackColor = System.Drawing.SystemColors.ActiveBorder;
            resources.ApplyResources(this.buttonSelectFromDrawing, "buttonSelectFromDrawing");
            this.buttonSelectFromDrawing.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.buttonSelectFromDrawing.Name = "buttonSelectFromDrawing";
            this.buttonSelectFromDrawing.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonSelectFromDrawing, resources.GetString("buttonSelectFromDrawing.ToolTip"));
            this.buttonSelectFromDrawing.UseVisualStyleBackColor = false;
            this.buttonSelectFromDrawing.Click += new System.EventHandler(this.buttonSelectFromDrawing_Click);
            // 
            // buttonOpenLibrary
            // 
            this.buttonOpenLibrary.BackColor = System.Drawing.SystemColors.MenuBar;
            resources.ApplyResources(this.buttonOpenLibrary, "buttonOpenLibrary");
            this.buttonOpenLibrary.ForeColor = System.Drawing.SystemColors.ScrollBar;
            this.buttonOpenLibrary.Name = "buttonOpenLibrary";
            this.buttonOpenLibrary.TabStop = false;
            this.toolTip1.SetToolTip(this.buttonOpenLibrary, resources.GetString("buttonOpenLibrary.ToolTip"));
            this.buttonOpenLibrary.UseVisualStyleBackColor = false;
            this.buttonOpenLibrary.Click += new System.EventHandler(this.buttonOpenLibrary_Click);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // textBoxSearch
            // 
            resources.ApplyResources(this.textBoxSearch, "textBoxSearch");
            this.textBoxSearch.Name = "textBoxSearch";
            this.textBoxSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxSearch_KeyPress);
            this.textBoxSearch.TextChanged += new System.EventHandler(this.textBoxSearch_TextChanged);
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // Form1
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ActiveBorder;
            this.CancelButton = this.buttonSelect;
            this.Controls.Add(this.buttonNewPage);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonRemoveFromLibrary);
            this.Controls.Add(this.buttonNewString);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonSelectFromDrawing);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxSearch);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.buttonOpenLibrary);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonExit);
            this.Controls.Add(this.buttonSelect);
            this.ForeColor = System.Drawing.SystemColors.ControlText;
            this.MinimizeBox = false;
            this.Name = "Form1";
            this.TopMost = true;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form1_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.Form1_Shown);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.Form1_KeyPress);
            this.tabControl1.ResumeLayout(false);
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip1.PerformLayout();
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DGV1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TabPage TabCurrent;
        private System.Windows.Forms.Button buttonRemoveFromLibrary;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonSelect;
        private System.Windows.Forms.Button buttonNewPage;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBox2;
        private System.Windows.Forms.DataGridView DGV1;
        private System.Windows.Forms.Button buttonNewString;
        private System.Windows.Forms.Button buttonSave;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBoxSearch;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonExit;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.Button buttonSelectFromDrawing;
        private System.Windows.Forms.Button buttonOpenLibrary;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label2;
    }
}
