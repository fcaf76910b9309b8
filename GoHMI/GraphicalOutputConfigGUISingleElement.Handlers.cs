/*
 * Handles the events of one element's configuration control: a context menu either asks listeners
 * to remove the element or switches how it is defined, and the table keeps a fixed first column
 * and no selection in that column. A new definition moves the check mark, is stored in
 * _element.Definition, rebuilds the table through ReadjustTable and notifies the change listeners.
 */
using System;
using System.Windows.Forms;
using GoHMI.MyVisualizerOutput;
using static GoHMI.Types;

namespace GoHMI
{
    public partial class GraphicalOutputConfigGUISingleElement : UserControl
    {
        public delegate void RemoveElement_EventHandler(object sender);
        public delegate void ElementChanged_EventHandler(object sender);

        private void ReinitTableColWidth()
        {
            // With fewer than two columns there is nothing to size.
            if (dataGridViewTable.Columns.Count < 2)
                return;
            int widthTable = dataGridViewTable.Width;
            dataGridViewTable.Columns[0].Width = 168;
            // Column 1 takes the remaining width, at least 80: a 300-wide grid gives 300-168-4 =
            // 128, while a 200-wide one gives 28 and falls back to 80.
            if (widthTable - dataGridViewTable.Columns[0].Width - 4 < 80)
                dataGridViewTable.Columns[1].Width = 80;
            else
                dataGridViewTable.Columns[1].Width = widthTable - dataGridViewTable.Columns[0].Width - 4;
        }

        private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            ToolStripMenuItem selItem = (ToolStripMenuItem)e.ClickedItem;
            // Every menu item's Tag must hold an ElementDefinitionMethod, or this cast throws.
            ElementDefinitionMethod defmeth = (ElementDefinitionMethod)selItem.Tag;

            // A menu item tagged with edm_RemoveElement means remove: listeners are told and the definition is
            // left unchanged.
            if (defmeth == ElementDefinitionMethod.edm_RemoveElement)
            {
					 if(removeElement_EventHandler != null)
                    removeElement_EventHandler(this);
                return;
            }

            // Choosing the definition already in use does nothing.
            if (defmeth != _element.Definition)
            {
					 // The check is cleared from the first item tagged with the old definition
					 // before the new item is checked.
					 for(int id =0; id<contextMenuStrip1.Items.Count;id++)
                {
						  if(_element.Definition == (ElementDefinitionMethod)(contextMenuStrip1.Items[id].Tag))
                    {
								((ToolStripMenuItem)(contextMenuStrip1.Items[id])).Checked = false;
								break;
						  }
					 }
                selItem.Checked = true;
                _element.Definition = defmeth;
                ReadjustTable();
                if(changedElement_EventHandler != null)
                    changedElement_EventHandler(this);
                _changed = false;
            }
        }

        private void dataGridViewTable_SelectionChanged(object sender, EventArgs e)
        {
            // Cells in column 0 lose their selection as soon as they become current.
            if (dataGridViewTable.CurrentCell != null && dataGridViewTable.CurrentCell.ColumnIndex == 0)
            {
                dataGridViewTable.CurrentCell.Selected = false;
            }
        }
    }
}
