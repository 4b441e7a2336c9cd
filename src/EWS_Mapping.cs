/*
 * A dialog that maps one source file to a mailbox. On load it shows CurrentPSTFile, lists
 * MailBoxList and selects OutlookMappingText. OK writes the chosen mailbox back to
 * OutlookMappingText and sets changeAction. Cancel clears changeAction. The caller sets the first
 * three properties before showing the dialog and reads OutlookMappingText and changeAction after
 * it closes.
 */
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace vsoftware_comman_api
{
    /// <summary>
    /// Chooses the mailbox that a source file is imported to.
    /// </summary>
    public partial class EWS_Mapping : Form
    {
        public string CurrentPSTFile { get; set; }
        public string OutlookMappingText { get; set; }
        public List<string> MailBoxList { get; set; }
        public ExchangeService exservices { get; set; }
        public bool changeAction { get; set; }

        public EWS_Mapping()
        {
            InitializeComponent();
        }

        private void EWS_Mapping_Load(object sender, EventArgs e)
        {
            labelFile.Text = CurrentPSTFile;
            // MailBoxList must be set before the form loads, since ToArray on a null list throws
            // here.
            comboBoxMailbox.Items.AddRange(MailBoxList.ToArray());
            // A text that is not among the items leaves the list with no selection.
            comboBoxMailbox.SelectedItem = OutlookMappingText;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // With no selection, OK closes without touching OutlookMappingText or changeAction, so
            // changeAction keeps whatever value it had before.
            if (comboBoxMailbox.SelectedItem != null)
            {
                OutlookMappingText = comboBoxMailbox.SelectedItem.ToString();
                changeAction = true;
            }
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            changeAction = false;
            this.Close();
        }
    }
}
