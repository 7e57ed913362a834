/*
 * Checks what the add-in adds to the host at start, that its Rename button opens a new non-modal
 * Table owned by the host on each click, and what a fresh Table shows.
 */
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Aveva.ApplicationFramework.Presentation;
using HostStandIn;
using Xunit;
using static WTRename.Tests.Helpers;

namespace WTRename.Tests
{
    public class HostTests
    {
        [Fact]
        public void StartPutsOneRenameButtonOnTheSearchBar()
        {
            HostForm host = StartHost();
            // LoadUI already ran in StartHost; running it again raises UILoaded a second time, and
            // the single command and tool asserted below show that nothing was added twice.
            host.LoadUI();

            Assert.Equal(new[] { "OBRETIX.Rename" }, host.CommandManager.Commands.Select(c => c.Key));
            ButtonTool tool = host.CommandBarManager.CommandBars["Search"].Tools.Single();
            Assert.Equal("Rename", tool.Caption);
            Assert.Equal("Contoso Tools", tool.Tooltip);
            Assert.Equal(new Size(16, 16), tool.Image.Size);
            Assert.Single(host.SearchBar.Items);
        }

        [Fact]
        public void RenameButtonOpensAnotherTableEachTime()
        {
            HostForm host = StartHost();
            Table first = OpenTable(host);
            Table second = OpenTable(host);

            Assert.NotSame(first, second);
            foreach (Table table in new[] { first, second })
            {
                Assert.True(table.Visible);
                Assert.False(table.Modal);
                Assert.Same(host, table.Owner);
                Assert.Same(host.Icon, table.Icon);
            }
        }

        [Fact]
        public void RunOpensTableOwnedByTheMainFormWithItsOwnIcon()
        {
            HostForm host = StartHost();
            // Unlike the button in the test above, run is called directly here, and the Table it
            // opens is owned by the main form but does not take the host's icon.
            new addinClass1().run();

            Table table = host.OwnedForms.OfType<Table>().Single();
            Assert.Same(WindowManager.Instance.MainForm, table.Owner);
            Assert.NotSame(host.Icon, table.Icon);
        }

        [Fact]
        public void TableShowsGridColumnsPictureAndTypes()
        {
            Table table = OpenTable(StartHost());

            Assert.Equal(DockStyle.Fill, Grid(table).Dock);
            Assert.Equal(new[] { "name", "owner", "rename" }, View(table).Columns.Cast<DataGridViewColumn>().Select(c => c.HeaderText));
            Assert.Equal(new Size(102, 27), Find<PictureBox>(table, "pictureBox1").Image.Size);
            ComboBox types = Find<ComboBox>(table, "comboBox_filter");
            // Entries read as "TYPE (Description)", and PIPE is preselected.
            Assert.Equal("PIPE (Pipe)", types.SelectedItem);
            string[] items = types.Items.Cast<string>().ToArray();
            Assert.Equal("SCOMPONENT (Catalogue component)", items[7]);
            // Only entry 7 is pinned; the entries after it must be in current-culture sorted order
            // and must include BRANCH and WORLD.
            Assert.Equal(items.Skip(8).OrderBy(s => s, System.StringComparer.CurrentCulture), items.Skip(8));
            Assert.Contains("BRANCH (Branch)", items.Skip(8));
            Assert.Contains("WORLD (World)", items.Skip(8));
        }
    }
}
