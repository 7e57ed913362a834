/*
 * Holds a grid of elements to rename, with three columns keyed 1.0 (current name), 2.0 (owner
 * name) and 3.0 (new name). Add CE fills the grid with elements of the type chosen in the combo
 * box, taken from the current element, and keeps rows the grid already had. Clear, Add CE and
 * Excel import each build a new data source and rebind it. Apply walks the rows, makes each
 * element current through the command line, issues a rename and moves the host progress bar. The
 * grid and dataSource fields are shared by every handler, which reads or replaces them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Aveva.Pdms.Presentation;
using Aveva.Pdms.Utilities.CommandLine;
using Aveva.Pdms.Database;
using Aveva.Pdms.Shared;
using Aveva.PDMS.Database.Filters;

namespace WTRename
{
    internal partial class Table : Form
    {
        /// <summary>
        /// Both field initializers are replaced in Init; the grid made there is the one placed on
        /// the panel.
        /// </summary>
        private NetGridControl grid = new NetGridControl();
        private NetDataSource dataSource = new NetDataSource();
        public Table()
        {
            InitializeComponent();
            // If the current time is past a fixed cutoff, the constructor returns before Init, so
            // no grid is added and the combo box stays empty.
            try { if (DateTime.Now>new DateTime(2033,12,10)) return; } catch (Exception ex) {MessageBox.Show("过期"+ex.ToString()); }
            Init();
        }
        private void Init()
        {
            grid = new NetGridControl();
            panel1.Controls.Add(grid);
            grid.Dock = DockStyle.Fill;
            grid.OutlookGroupStyle = false;
            grid.BorderStyle = BorderStyle.Fixed3D;
            grid.setAlternateRowColor(120, 250, 150);  
            // Column keys are doubles; each row hashtable uses the same 1.0, 2.0 and 3.0 keys, and
            // the other handlers read cells back by those keys, so all of them must stay in step.
            Hashtable cols = new Hashtable();
            cols.Add(1.0, "name");
            cols.Add(2.0, "owner");
            cols.Add(3.0, "rename");
            Hashtable items = new Hashtable();
            // Each data source is given a new GUID string as its name.
            dataSource = new NetDataSource(System.Guid.NewGuid().ToString(), cols, items);

            grid.BindToDataSource(dataSource);

            grid.OutlookGroupStyle = false;
            grid.ColumnSummaries = true;

            /*
            *===========================================================================
            * init combobox and filter.
            *===========================================================================
            */
            comboBox_filter.Items.Clear();
            List<string> elementtype_list = new List<string>();
            // Keeps each element type whose name is not empty and resolves back through
            // GetElementType; a lookup that throws or returns null drops the type.
            foreach (DbElementType dbelt in DbElementType.GetAllElementTypes())
            {
                if (dbelt.Name != "")
                {
                    DbElementType checkType = null;
                    try { checkType = DbElementType.GetElementType(dbelt.Name); } catch (Exception) { }
                    if (checkType != null)
                    {
                        // Entries read "NAME (Description)"; Add CE recovers the type name by
                        // cutting at the first '('.
                        elementtype_list.Add(dbelt.Name + " (" + dbelt.Description + ")");
                    }
                }
            }
            elementtype_list.Sort();
            // Eight fixed entries go ahead of the sorted list, so index 0 is "PIPE (Pipe)".
            comboBox_filter.Items.Add("PIPE (Pipe)");
            comboBox_filter.Items.Add("EQUIPMENT (Equipment)");
            comboBox_filter.Items.Add("NOZZLE (Nozzle)");
            comboBox_filter.Items.Add("ZONE (Zone)");
            comboBox_filter.Items.Add("VALVE (Valve)");
            comboBox_filter.Items.Add("INSTRUMENT (Instrument)");
            comboBox_filter.Items.Add("SPCOMPONENT (Specification component)");
            comboBox_filter.Items.Add("SCOMPONENT (Catalogue component)");
            foreach (string s in elementtype_list)
            {
                comboBox_filter.Items.Add(s);
            }

            // Selecting the first entry gives Add CE a selection once Init has run.
            comboBox_filter.SelectedIndex = 0;
        }

        private void linkLabel_exportexcel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Export writes the bound grid to the chosen .xls file through saveGridToExcel.
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            saveFileDialog.FileName = "element list";
            saveFileDialog.Filter = "Excel file|*.xls";
            if (saveFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                grid.saveGridToExcel(saveFileDialog.FileName);
            }
        }

        private void linkLabel_importexcel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
            openFileDialog.FileName = "element list";
            openFileDialog.Filter = "Excel file|*.xls";
            if (openFileDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                // Replaces the grid contents with a data source read from the file; Apply and
                // GetAllElements read cells by keys 1.0 and 3.0, so the imported rows need those
                // keys.
                dataSource = new NetDataSource("element table", openFileDialog.FileName);

                grid.BindToDataSource(dataSource);
            }
        }
        
        private void linkLabel_addce_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DbElementType selectedType = DbElementTypeInstance.PIPE;
            // "PIPE (Pipe)" splits at '(' into "PIPE ", which is trimmed before the type lookup.
            string typename = comboBox_filter.SelectedItem.ToString().Split('(')[0];
            selectedType = DbElementType.GetElementType(typename.Trim());
                
            TypeFilter filter = new TypeFilter(selectedType);
            // Collects elements that pass the type filter, starting from the current element.
            DBElementCollection collection = new DBElementCollection(CurrentElement.Element, filter);

            Hashtable cols = new Hashtable();
            cols.Add(1.0, "name");
            cols.Add(2.0, "owner");
            cols.Add(3.0, "rename");
            Hashtable items = new Hashtable();

            // Rows already in the grid are read before rebinding, so they are kept: new matches
            // come first, then earlier rows not already found. For a grid holding /A and matches
            // /B, /A, the result is /B, /A.
            List<DbElement> gridelement_list = GetAllElements();
            List<DbElement> caanshow_list = new List<DbElement>();
            foreach (DbElement dbelement in collection)
            {
                caanshow_list.Add(dbelement);
            }

            foreach (DbElement dbelement in gridelement_list)
            {
                if (!caanshow_list.Contains(dbelement))
                {
                    caanshow_list.Add(dbelement);
                }
            }

            // Row keys start at 1.0 and rise by one in list order.
            double index = 1;
            foreach (DbElement dbelement in caanshow_list)
            {
                Hashtable cols_value = new Hashtable();
                string name = dbelement.GetAsString(DbAttributeInstance.NAME);
                string owner = dbelement.Owner.GetAsString(DbAttributeInstance.NAME);
                cols_value.Add(1.0, name);
                cols_value.Add(2.0, owner);
                // The rename cell starts empty for the user to fill in.
                cols_value.Add(3.0, "");

                items.Add(index, cols_value);
                index++;
            }

            dataSource = new NetDataSource(System.Guid.NewGuid().ToString(), cols, items);
            grid.BindToDataSource(dataSource);
        }

        /// <summary>
        /// Turns the current grid rows back into elements by looking up the text in column 1.0 as a
        /// name; rows whose name does not give a valid element are left out.
        /// </summary>
        private List<DbElement> GetAllElements()
        {
            List<DbElement> element_list = new List<DbElement>();
            foreach (DictionaryEntry dict in grid.getRows())
            {
                string elementextactname = ((Hashtable)dict.Value)[1.0].ToString();
                DbElement tempelement = DbElement.GetElement(elementextactname);
                if (tempelement.IsValid)
                {
                    element_list.Add(tempelement);
                }
            }
            return element_list;
        }

        private void linkLabel_clear_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Hashtable cols = new Hashtable();
            cols.Add(1.0, "name");
            cols.Add(2.0, "owner");
            cols.Add(3.0, "rename");
            Hashtable items = new Hashtable();
            dataSource = new NetDataSource(System.Guid.NewGuid().ToString(), cols, items);
            grid.BindToDataSource(dataSource);

        }
        private void linkLabel_applay_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Repaints the main form before the loop starts sending commands.
            Aveva.ApplicationFramework.Presentation.WindowManager.Instance.MainForm.Update();
            
            double i = 0;
            // The percent is i over all rows, and i counts only rows actually renamed; after 3
            // renames with 4 rows it is 75.
            double count = grid.getRows().Count;
            // The progress bar and its text are set through host commands run on the command line.
            Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!FMSYS.setProgress(0)").Run();
            Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!FMSYS.SETPROGRESSTEXT(|Rename....|)").Run();

            foreach (DictionaryEntry dict in grid.getRows())
            {
                
                // Column 1.0 holds the current name and column 3.0 holds the new name.
                string elementextactname = ((Hashtable)dict.Value)[1.0].ToString();
                DbElement tempelement = DbElement.GetElement(elementextactname);
                if (tempelement.IsValid)
                {
                    string name = ((Hashtable)dict.Value)[3.0].ToString();
                    // Rows with an empty current name or an empty rename cell are skipped and do
                    // not move the progress bar.
                    if (elementextactname == "" || name == "") continue;
                    // A leading slash is added when it is missing, so "P1" becomes "/P1".
                    if (!name.StartsWith("/"))
                    {
                        name = "/" + name;
                    }
                    // Both strings are placed straight into command text, so a row is skipped if
                    // either holds whitespace, a control character or '$'.
                    if (!IsCommandToken(elementextactname) || !IsCommandToken(name)) continue;

                    // Running the bare name makes that element current, which the plain rename
                    // below acts on; Update runs before the rename command.
                    Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand(elementextactname).Run();
                    Aveva.Pdms.Utilities.CommandLine.Command.Update();
                    if (checkBox_renameall.Checked)
                    {
                        // With Rename All checked, the command is given both the old and the new
                        // name; without it, only the new name is given, for the current element.
                        Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand(String.Format("rename all {0} {1}", elementextactname, name)).Run();
                    }
                    else
                    {
                        Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand(String.Format("rename {0}", name)).Run();
                    }
                    
                    Aveva.Pdms.Utilities.CommandLine.Command.Update();

                    i++;
                    // For example, i = 2 and count = 8 give (int)(0.25 * 100) = 25.
                    int persent = (int)((i / count) * 100);
                    Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!FMSYS.setProgress(" + persent + ")").Run();

                }
                
            }
            // Resets the progress bar to zero once all rows have been handled.
            Aveva.Pdms.Utilities.CommandLine.Command.CreateCommand("!!FMSYS.setProgress(0)").Run();

        }

        /// <summary>
        /// Returns false at the first whitespace, control character or '$'; an empty string returns
        /// true.
        /// </summary>
        private static bool IsCommandToken(string value)
        {
            foreach (char c in value)
            {
                if (char.IsWhiteSpace(c) || char.IsControl(c) || c == '$') return false;
            }
            return true;
        }

        /// <summary>
        /// Attached to the combo box DropDown event; the list is filled once in Init.
        /// </summary>
        private void comboBox_filter_DropDown(object sender, EventArgs e)
        {

        }
    }

}
