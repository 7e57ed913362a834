/*
 * Each test gets a new HostForm on the sample model with one Table open. It then drives Table's
 * add, apply, clear, export and import links and checks the grid rows, the element names in the
 * model and the commands echoed on the console.
 */
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Aveva.Pdms.Database;
using Aveva.Pdms.Shared;
using HostStandIn;
using Xunit;
using static WTRename.Tests.Helpers;

namespace WTRename.Tests
{
    public class TableTests
    {
        private readonly HostForm host = StartHost();
        private readonly Table table;

        public TableTests() { table = OpenTable(host); }

        private void AddCE(string type)
        {
            Find<ComboBox>(table, "comboBox_filter").SelectedItem = type;
            Click(table, "linkLabel_addce_LinkClicked");
        }

        /// <summary>
        /// New names go into the rename column (index 2) of the first rows, in order; rows past the
        /// given names keep their cell.
        /// </summary>
        private string Apply(params string[] newNames)
        {
            for (int i = 0; i < newNames.Length; i++) View(table).Rows[i].Cells[2].Value = newNames[i];
            return Output(() => Click(table, "linkLabel_applay_LinkClicked"));
        }

        [Fact]
        public void AddCEPutsNewMatchesFirstAndKeepsValidRows()
        {
            AddCE("PIPE (Pipe)");
            Assert.Equal(new[] { "1 /P-100 /S ", "2 /P-200 /S ", "3 /P-300 /S " }, Rows(table));

            // The rename command acts on whatever element is current; the next listing still shows
            // /P-100, /P-200 and /P-300, so the pipe rows stay.
            Output(() => Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("rename /P-900").Run());
            CurrentElement.Element = DbElement.GetElement("/S");
            AddCE("EQUIPMENT (Equipment)");
            // Under /S the EQUIPMENT filter finds only /E-1, which is listed first with key 1,
            // while the kept pipe rows move to keys 2 to 4.
            Assert.Equal(new[] { "1 /E-1 /S ", "2 /P-100 /S ", "3 /P-200 /S ", "4 /P-300 /S " }, Rows(table));

            CurrentElement.Element = DbElement.GetElement("/P-200");
            AddCE("PIPE (Pipe)");
            // The current element itself counts as a match, so /P-200 moves to the front and is
            // listed only once.
            Assert.Equal(new[] { "1 /P-200 /S ", "2 /E-1 /S ", "3 /P-100 /S ", "4 /P-300 /S " }, Rows(table));
        }

        [Fact]
        public void ApplyRenamesRowsAndSkipsBadNames()
        {
            AddCE("PIPE (Pipe)");
            string output = Apply("P-101", "/P 2", "/P-301");

            Assert.Contains("> rename /P-101", output);
            Assert.True(DbElement.GetElement("/P-101").IsValid);
            // A plain rename changes only the element itself, so the branch keeps the name
            // /P-100/B1.
            Assert.True(DbElement.GetElement("/P-100/B1").IsValid);
            Assert.True(DbElement.GetElement("/P-200").IsValid);
            Assert.DoesNotContain("/P 2", output);
            Assert.True(DbElement.GetElement("/P-301").IsValid);

            Click(table, "linkLabel_clear_LinkClicked");
            CurrentElement.Element = DbElement.GetElement("/W");
            AddCE("PIPE (Pipe)");
            Find<CheckBox>(table, "checkBox_renameall").Checked = true;
            output = Apply("", "/P-201");

            // An empty rename cell sends nothing. RENAME ALL replaces P-200 by P-201 in the
            // element and in every name below it, so the branch becomes /P-201/B1.
            Assert.DoesNotContain("> rename all /P-101", output);
            Assert.True(DbElement.GetElement("/P-201/B1").IsValid);
            Assert.False(DbElement.GetElement("/P-200").IsValid);
            Assert.True(DbElement.GetElement("/P-101").IsValid);
        }

        [Fact]
        public void ApplyRulesForTokensSlashAndProgress()
        {
            CurrentElement.Element = DbElement.GetElement("/S");
            AddCE("SITE (Site)");
            AddCE("EQUIPMENT (Equipment)");
            AddCE("PIPE (Pipe)");
            string output = Apply("/P$1", "/P-2\t", "P-3", "/E-2", "/S-2");

            // Percent values come from the echoed setProgress commands. The regex is case
            // sensitive and needs the bracket right after the name, so setProgressText lines are
            // not counted.
            Assert.Equal("0 20 40 60 0", string.Join(" ", Regex.Matches(output, @"setProgress\((\d+)\)")
                .Cast<Match>().Select(m => m.Groups[1].Value)));
            // Normalising newlines checks that the echoed command ends right after /P-3, whether
            // the output used LF or CR LF.
            Assert.Contains("> rename /P-3\r", output.Replace("\n", "\r\n"));
            Assert.True(DbElement.GetElement("/P-100").IsValid);
            Assert.True(DbElement.GetElement("/P-200").IsValid);
            Assert.Equal("Rename....", host.ProgressText.Text);
            Assert.Equal(0, host.ProgressBar.Value);
        }

        [Fact]
        public void ClearEmptiesTheGridAndKeepsItsColumns()
        {
            AddCE("PIPE (Pipe)");
            Click(table, "linkLabel_clear_LinkClicked");

            Assert.Empty(Rows(table));
            Assert.Equal(3, View(table).Columns.Count);
        }

        [Fact]
        public void ExportThenImportGivesBackTheRowsForApply()
        {
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xls");
            AddCE("PIPE (Pipe)");
            View(table).Rows[1].Cells[2].Value = "/P-222";
            string[] rows = Rows(table);
            AnswerFileDialog(path, "Save");
            Click(table, "linkLabel_exportexcel_LinkClicked");
            Click(table, "linkLabel_clear_LinkClicked");

            AnswerFileDialog(path, "Open");
            Click(table, "linkLabel_importexcel_LinkClicked");
            // After the .xls round trip the rows come back equal, keys included, along with the
            // edited /P-222 cell that the apply below then uses.
            Assert.Equal(rows, Rows(table));

            Output(() => Click(table, "linkLabel_applay_LinkClicked"));
            Assert.True(DbElement.GetElement("/P-222").IsValid);
        }
    }
}
