using System;
using System.Windows.Forms;

namespace WindowsApplication1
{
    public static class Program
    {
        /// <summary>
        /// The process's exit code, set by Form1: 0 cancelled, 1 string picked, 2 take it from the
        /// drawing.
        /// </summary>
        public static int ExitValue;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Form1 closes itself by setting DialogResult, which closes only a modal form. It is
            // disposed here, while the form's fonts still exist.
            using (Form1 form = new Form1(args)) form.ShowDialog();
            return ExitValue;
        }
    }
}
