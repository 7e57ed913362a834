/*
 * Starts a HostForm on a model written to a temporary file and drives Table as a user would. A
 * Search bar click opens the Table, private link handlers are invoked by reflection, and controls
 * are found by name. Grid rows are read back through getRows, console output is captured, and a
 * modal file dialog is answered by a timer. The loaded model, the current element and Console.Out
 * are static and shared, so parallel test runs are turned off for the whole assembly.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Aveva.Pdms.Database;
using Aveva.Pdms.Presentation;
using HostStandIn;
using WTRename;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WTRename.Tests
{
    /// <summary>Starts the host stand-in with the built add-in and drives Table as a user would.</summary>
    static class Helpers
    {
        /// <summary>
        /// Walked depth first, the model is /W, /S, /P-100, /P-100/B1, /E-1, /P-200, /P-200/B1,
        /// /P-300: three pipes under /S, two of them with a branch, and one equipment between the
        /// first two pipes.
        /// </summary>
        public const string Model = "WORLD /W\nSITE /S /W\nPIPE /P-100 /S\nBRANCH /P-100/B1 /P-100\nEQUIPMENT /E-1 /S\n"
            + "PIPE /P-200 /S\nBRANCH /P-200/B1 /P-200\nPIPE /P-300 /S\n";

        /// <summary>
        /// The form is never shown, so LoadUI, which Shown would otherwise call, runs here to raise
        /// UILoaded and build the Search bar buttons.
        /// </summary>
        public static HostForm StartHost(string model = Model)
        {
            string path = Path.GetTempFileName();
            File.WriteAllText(path, model);
            DbElement.LoadModel(path);
            HostForm host = new HostForm(typeof(Table).Assembly.Location);
            host.LoadUI();
            return host;
        }

        /// <summary>Opens a Table with the host's Rename button.</summary>
        public static Table OpenTable(HostForm host)
        {
            ((ToolStripButton)host.SearchBar.Items[0]).PerformClick();
            return host.OwnedForms.OfType<Table>().Last();
        }

        public static void Click(Table table, string handler)
        {
            // A misspelt handler name makes GetMethod return null, and an exception thrown inside
            // the handler arrives wrapped in a TargetInvocationException.
            typeof(Table).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { null, null });
        }

        public static T Find<T>(Table table, string name) where T : Control
        {
            return (T)table.Controls.Find(name, true).Single();
        }

        /// <summary>The grid control that Table puts in panel1.</summary>
        public static NetGridControl Grid(Table table)
        {
            return Find<Panel>(table, "panel1").Controls.OfType<NetGridControl>().Single();
        }

        public static DataGridView View(Table table)
        {
            return Grid(table).Controls.OfType<DataGridView>().Single();
        }

        /// <summary>Each row as "key name owner rename", read through the grid's getRows.</summary>
        public static string[] Rows(Table table)
        {
            // Column keys are the doubles 1.0 to 3.0, so an unedited pipe row reads "1 /P-100 /S
            // ", where the trailing space is the empty rename cell.
            return Grid(table).getRows().Cast<DictionaryEntry>().Select(row => row.Key + " " + string.Join(" ",
                new[] { 1.0, 2.0, 3.0 }.Select(column => ((Hashtable)row.Value)[column]))).ToArray();
        }

        public static string Output(Action action)
        {
            TextWriter console = Console.Out;
            StringWriter output = new StringWriter();
            Console.SetOut(output);
            try { action(); } finally { Console.SetOut(console); }
            return output.ToString();
        }

        /// <summary>Answers the next file dialog: types the path into its file name box and clicks the button.</summary>
        public static void AnswerFileDialog(string path, string button)
        {
            // Call this before the click that opens the dialog, because the dialog then blocks;
            // this Windows Forms timer keeps ticking in the dialog's message loop until a modal
            // form is open.
            Timer timer = new Timer { Interval = 300 };
            timer.Tick += (sender, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Modal);
                if (dialog == null) return;
                timer.Stop();
                All(dialog).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                All(dialog).OfType<Button>().First(b => b.Text.Replace("&", "") == button).PerformClick();
            };
            timer.Start();
        }

        private static Control[] All(Control control)
        {
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(All(child))).ToArray();
        }
    }
}
