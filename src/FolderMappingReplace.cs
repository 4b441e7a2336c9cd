/*
 * On load, saved replacements from MappingPath are applied to the matching _mappingFolders
 * entries, and then one grid row is shown for each entry. On OK, the edited destination column is
 * read back into the entries by index, and the whole file is rewritten from them. Rows and entries
 * line up only because load adds them in list order and the grid allows no added or deleted rows.
 * _mappingFolders must be set before the form loads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace vsoftware_comman_api
{
    /// <summary>
    /// Edits the folder names that replace source folder names in the destination path. The
    /// replacements are kept in MappingPath as source=destination lines.
    /// </summary>
    public partial class FolderMappingReplace : Form
    {
        public List<MappingFolderReplace> _mappingFolders { get; set; }
        public string MappingPath { get; set; }

        public FolderMappingReplace()
        {
            InitializeComponent();
        }

        private void FolderMappingReplace_Load(object sender, EventArgs e)
        {
            if (File.Exists(MappingPath))
            {
                foreach (string line in File.ReadAllLines(MappingPath))
                {
                    // Only the first '=' splits the line, so "A=B=C" gives source A and
                    // destination "B=C". A line with no '=' (-1) or starting with '=' (0) matches
                    // nothing.
                    int separator = line.IndexOf('=');
                    foreach (MappingFolderReplace item in _mappingFolders)
                    {
                        // Every entry with that source name takes the value, and a later line for
                        // the same source overwrites an earlier one.
                        if (separator > 0 && item.source_folder == line.Substring(0, separator))
                            item.destination_folder = line.Substring(separator + 1);
                    }
                }
            }
            foreach (MappingFolderReplace item in _mappingFolders)
            {
                dataGridView1.Rows.Add(item.source_folder, item.destination_folder);
            }
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Commits a cell that is still being edited, so its text is in Value before it is
            // read.
            dataGridView1.EndEdit();
            List<string> lines = new List<string>();
            for (int i = 0; i < _mappingFolders.Count; i++)
            {
                // An empty cell has a null Value, and Convert.ToString gives "" for null, so that
                // entry is written as "source=".
                _mappingFolders[i].destination_folder = Convert.ToString(dataGridView1.Rows[i].Cells[1].Value);
                lines.Add(_mappingFolders[i].source_folder + "=" + _mappingFolders[i].destination_folder);
            }
            // Overwrites the file, so earlier lines whose source is not in the list are dropped.
            File.WriteAllLines(MappingPath, lines);
            this.Close();
        }
    }
}
