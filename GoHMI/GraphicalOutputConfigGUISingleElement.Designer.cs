namespace GoHMI
{
    partial class GraphicalOutputConfigGUISingleElement
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pictureBoxWhat = new System.Windows.Forms.PictureBox();
            this.dataGridViewTable = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.colorDialog1 = new System.Windows.Forms.ColorDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWhat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTable)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxWhat
            // 
            this.pictureBoxWhat.ContextMenuStrip = this.contextMenuStrip1;
            this.pictureBoxWhat.Dock = System.Windows.Forms.DockStyle.Left;
            this.pictureBoxWhat.Location = new System.Drawing.Point(0, 0);
            this.pictureBoxWhat.Name = "pictureBoxWhat";
            this.pictureBoxWhat.Size = new System.Drawing.Size(48, 50);
            this.pictureBoxWhat.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBoxWhat.TabIndex = 0;
            this.pictureBoxWhat.TabStop = false;
            // 
            // dataGridViewTable
            // 
            this.dataGridViewTable.AllowDrop = true;
            this.dataGridViewTable.AllowUserToAddRows = false;
            this.dataGridViewTable.AllowUserToDeleteRows = false;
            this.dataGridViewTable.AllowUserToResizeRows = false;
            this.dataGridViewTable.ColumnHeadersVisible = false;
            this.dataGridViewTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName});
            this.dataGridViewTable.ContextMenuStrip = this.contextMenuStrip1;
            this.dataGridViewTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewTable.Location = new System.Drawing.Point(48, 0);
            this.dataGridViewTable.Name = "dataGridViewTable";
            this.dataGridViewTable.RowHeadersVisible = false;
            this.dataGridViewTable.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewTable.Size = new System.Drawing.Size(292, 50);
            this.dataGridViewTable.TabIndex = 1;
            this.dataGridViewTable.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridViewTable_CellBeginEdit);
            this.dataGridViewTable.SelectionChanged += new System.EventHandler(this.dataGridViewTable_SelectionChanged);
            this.dataGridViewTable.MouseClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewTable_MouseClick);
            this.dataGridViewTable.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.dataGridViewTable_MouseDoubleClick);
            this.dataGridViewTable.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.dataGridViewTable.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridViewTable_DragOver);
            this.dataGridViewTable.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "Name";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.ReadOnly = true;
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            this.contextMenuStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.contextMenuStrip1_ItemClicked);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(48, 48);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // colorDialog1
            // 
            this.colorDialog1.FullOpen = true;
            // 
            // GraphicalOutputConfigGUISingleElement
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ContextMenuStrip = this.contextMenuStrip1;
            this.Controls.Add(this.dataGridViewTable);
            this.Controls.Add(this.pictureBoxWhat);
            this.Name = "GraphicalOutputConfigGUISingleElement";
            this.Size = new System.Drawing.Size(340, 50);
            this.SizeChanged += new System.EventHandler(this.OnSizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxWhat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewTable)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
