namespace GoHMI
{
    partial class SingleResultConfig
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.panelMain = new System.Windows.Forms.Panel();
            this.panelOutputEnabled = new System.Windows.Forms.Panel();
            this.checkBoxOutputEnabled = new System.Windows.Forms.CheckBox();
            this.labelOutputEnabled = new System.Windows.Forms.Label();
            this.panelEnabled = new System.Windows.Forms.Panel();
            this.checkBoxEnabled = new System.Windows.Forms.CheckBox();
            this.labelEnabled = new System.Windows.Forms.Label();
            this.panelID = new System.Windows.Forms.Panel();
            this.labelID = new System.Windows.Forms.Label();
            this.panelType = new System.Windows.Forms.Panel();
            this.labelType = new System.Windows.Forms.Label();
            this.panelWhat = new System.Windows.Forms.Panel();
            this.labelWhat = new System.Windows.Forms.Label();
            this.panelName = new System.Windows.Forms.Panel();
            this.labelName = new System.Windows.Forms.Label();
            this.panelToolName = new System.Windows.Forms.Panel();
            this.labelToolName = new System.Windows.Forms.Label();
            this.panelMain.SuspendLayout();
            this.panelOutputEnabled.SuspendLayout();
            this.panelEnabled.SuspendLayout();
            this.panelID.SuspendLayout();
            this.panelType.SuspendLayout();
            this.panelWhat.SuspendLayout();
            this.panelName.SuspendLayout();
            this.panelToolName.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.panelOutputEnabled);
            this.panelMain.Controls.Add(this.panelEnabled);
            this.panelMain.Controls.Add(this.panelID);
            this.panelMain.Controls.Add(this.panelType);
            this.panelMain.Controls.Add(this.panelWhat);
            this.panelMain.Controls.Add(this.panelName);
            this.panelMain.Controls.Add(this.panelToolName);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(926, 38);
            this.panelMain.TabIndex = 0;
            // 
            // panelOutputEnabled
            // 
            this.panelOutputEnabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelOutputEnabled.Controls.Add(this.checkBoxOutputEnabled);
            this.panelOutputEnabled.Controls.Add(this.labelOutputEnabled);
            this.panelOutputEnabled.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelOutputEnabled.Location = new System.Drawing.Point(850, 0);
            this.panelOutputEnabled.Name = "panelOutputEnabled";
            this.panelOutputEnabled.Size = new System.Drawing.Size(74, 38);
            this.panelOutputEnabled.TabIndex = 3;
            this.panelOutputEnabled.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.panelOutputEnabled.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.panelOutputEnabled.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // checkBoxOutputEnabled
            // 
            this.checkBoxOutputEnabled.AutoSize = true;
            this.checkBoxOutputEnabled.Enabled = false;
            this.checkBoxOutputEnabled.Location = new System.Drawing.Point(30, 12);
            this.checkBoxOutputEnabled.Name = "checkBoxOutputEnabled";
            this.checkBoxOutputEnabled.Size = new System.Drawing.Size(15, 14);
            this.checkBoxOutputEnabled.TabIndex = 0;
            this.checkBoxOutputEnabled.UseVisualStyleBackColor = true;
            this.checkBoxOutputEnabled.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.checkBoxOutputEnabled.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.checkBoxOutputEnabled.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // labelOutputEnabled
            // 
            this.labelOutputEnabled.Location = new System.Drawing.Point(6, 2);
            this.labelOutputEnabled.Name = "labelOutputEnabled";
            this.labelOutputEnabled.Size = new System.Drawing.Size(53, 30);
            this.labelOutputEnabled.TabIndex = 2;
            this.labelOutputEnabled.Text = "Output enabled";
            this.labelOutputEnabled.Visible = false;
            this.labelOutputEnabled.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.labelOutputEnabled.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.labelOutputEnabled.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // panelEnabled
            // 
            this.panelEnabled.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelEnabled.Controls.Add(this.checkBoxEnabled);
            this.panelEnabled.Controls.Add(this.labelEnabled);
            this.panelEnabled.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelEnabled.Location = new System.Drawing.Point(776, 0);
            this.panelEnabled.Name = "panelEnabled";
            this.panelEnabled.Size = new System.Drawing.Size(74, 38);
            this.panelEnabled.TabIndex = 2;
            this.panelEnabled.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.panelEnabled.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.panelEnabled.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // checkBoxEnabled
            // 
            this.checkBoxEnabled.AutoSize = true;
            this.checkBoxEnabled.Enabled = false;
            this.checkBoxEnabled.Location = new System.Drawing.Point(30, 12);
            this.checkBoxEnabled.Name = "checkBoxEnabled";
            this.checkBoxEnabled.Size = new System.Drawing.Size(15, 14);
            this.checkBoxEnabled.TabIndex = 0;
            this.checkBoxEnabled.UseVisualStyleBackColor = true;
            this.checkBoxEnabled.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.checkBoxEnabled.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.checkBoxEnabled.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // labelEnabled
            // 
            this.labelEnabled.AutoSize = true;
            this.labelEnabled.Location = new System.Drawing.Point(6, 11);
            this.labelEnabled.Name = "labelEnabled";
            this.labelEnabled.Size = new System.Drawing.Size(46, 13);
            this.labelEnabled.TabIndex = 1;
            this.labelEnabled.Text = "Enabled";
            this.labelEnabled.Visible = false;
            this.labelEnabled.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.labelEnabled.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.labelEnabled.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // panelID
            // 
            this.panelID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelID.Controls.Add(this.labelID);
            this.panelID.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelID.Location = new System.Drawing.Point(678, 0);
            this.panelID.Name = "panelID";
            this.panelID.Size = new System.Drawing.Size(98, 38);
            this.panelID.TabIndex = 1;
            this.panelID.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.panelID.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.panelID.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // labelID
            // 
            this.labelID.AutoSize = true;
            this.labelID.Location = new System.Drawing.Point(8, 11);
            this.labelID.Name = "labelID";
            this.labelID.Size = new System.Drawing.Size(18, 13);
            this.labelID.TabIndex = 0;
            this.labelID.Text = "ID";
            this.labelID.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.labelID.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.labelID.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // panelType
            // 
            this.panelType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelType.Controls.Add(this.labelType);
            this.panelType.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelType.Location = new System.Drawing.Point(495, 0);
            this.panelType.Name = "panelType";
            this.panelType.Size = new System.Drawing.Size(183, 38);
            this.panelType.TabIndex = 4;
            this.panelType.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.panelType.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.panelType.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // labelType
            // 
            this.labelType.AutoSize = true;
            this.labelType.Location = new System.Drawing.Point(3, 11);
            this.labelType.Name = "labelType";
            this.labelType.Size = new System.Drawing.Size(31, 13);
            this.labelType.TabIndex = 0;
            this.labelType.Text = "Type";
            this.labelType.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.labelType.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.labelType.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // panelWhat
            // 
            this.panelWhat.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelWhat.Controls.Add(this.labelWhat);
            this.panelWhat.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelWhat.Location = new System.Drawing.Point(370, 0);
            this.panelWhat.Name = "panelWhat";
            this.panelWhat.Size = new System.Drawing.Size(125, 38);
            this.panelWhat.TabIndex = 5;
            this.panelWhat.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.panelWhat.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.panelWhat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // labelWhat
            // 
            this.labelWhat.AutoSize = true;
            this.labelWhat.Location = new System.Drawing.Point(3, 11);
            this.labelWhat.Name = "labelWhat";
            this.labelWhat.Size = new System.Drawing.Size(33, 13);
            this.labelWhat.TabIndex = 0;
            this.labelWhat.Text = "What";
            this.labelWhat.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.labelWhat.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.labelWhat.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // panelName
            // 
            this.panelName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelName.Controls.Add(this.labelName);
            this.panelName.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelName.Location = new System.Drawing.Point(159, 0);
            this.panelName.Name = "panelName";
            this.panelName.Size = new System.Drawing.Size(211, 38);
            this.panelName.TabIndex = 0;
            this.panelName.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.panelName.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.panelName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelName.Location = new System.Drawing.Point(3, 11);
            this.labelName.Name = "labelName";
            this.labelName.Size = new System.Drawing.Size(37, 14);
            this.labelName.TabIndex = 0;
            this.labelName.Text = "Name:";
            this.labelName.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.labelName.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.labelName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // panelToolName
            // 
            this.panelToolName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelToolName.Controls.Add(this.labelToolName);
            this.panelToolName.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelToolName.Location = new System.Drawing.Point(0, 0);
            this.panelToolName.Name = "panelToolName";
            this.panelToolName.Size = new System.Drawing.Size(159, 38);
            this.panelToolName.TabIndex = 6;
            this.panelToolName.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.panelToolName.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.panelToolName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // labelToolName
            // 
            this.labelToolName.AutoSize = true;
            this.labelToolName.Location = new System.Drawing.Point(3, 13);
            this.labelToolName.Name = "labelToolName";
            this.labelToolName.Size = new System.Drawing.Size(57, 13);
            this.labelToolName.TabIndex = 0;
            this.labelToolName.Text = "Tool name";
            this.labelToolName.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnDragDrop);
            this.labelToolName.DragEnter += new System.Windows.Forms.DragEventHandler(this.OnDragEnter);
            this.labelToolName.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            // 
            // SingleResultConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this.panelMain);
            this.MinimumSize = new System.Drawing.Size(2, 36);
            this.Name = "SingleResultConfig";
            this.Size = new System.Drawing.Size(926, 38);
            this.panelMain.ResumeLayout(false);
            this.panelOutputEnabled.ResumeLayout(false);
            this.panelOutputEnabled.PerformLayout();
            this.panelEnabled.ResumeLayout(false);
            this.panelEnabled.PerformLayout();
            this.panelID.ResumeLayout(false);
            this.panelID.PerformLayout();
            this.panelType.ResumeLayout(false);
            this.panelType.PerformLayout();
            this.panelWhat.ResumeLayout(false);
            this.panelWhat.PerformLayout();
            this.panelName.ResumeLayout(false);
            this.panelName.PerformLayout();
            this.panelToolName.ResumeLayout(false);
            this.panelToolName.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelName;
        private System.Windows.Forms.Label labelName;
        private System.Windows.Forms.Panel panelID;
        private System.Windows.Forms.Label labelID;
        private System.Windows.Forms.Panel panelEnabled;
        private System.Windows.Forms.CheckBox checkBoxEnabled;
        private System.Windows.Forms.Panel panelOutputEnabled;
        private System.Windows.Forms.CheckBox checkBoxOutputEnabled;
        private System.Windows.Forms.Panel panelType;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Panel panelWhat;
        private System.Windows.Forms.Label labelWhat;
        private System.Windows.Forms.Label labelEnabled;
        private System.Windows.Forms.Label labelOutputEnabled;
        private System.Windows.Forms.Panel panelToolName;
        private System.Windows.Forms.Label labelToolName;
    }
}
