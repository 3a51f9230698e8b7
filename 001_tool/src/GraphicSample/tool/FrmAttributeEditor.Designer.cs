namespace GraphicSample.tool
{
    partial class FrmAttributeEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageOuter = new System.Windows.Forms.TabPage();
            this.dataGridViewOuterAttributes = new System.Windows.Forms.DataGridView();
            this.tabPageInner = new System.Windows.Forms.TabPage();
            this.dataGridViewInnerAttributes = new System.Windows.Forms.DataGridView();
            this.tabPageSVG = new System.Windows.Forms.TabPage();
            this.dataGridViewSVGAttributes = new System.Windows.Forms.DataGridView();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageOuter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOuterAttributes)).BeginInit();
            this.tabPageInner.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInnerAttributes)).BeginInit();
            this.tabPageSVG.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSVGAttributes)).BeginInit();
            this.panel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(178, 331);
            this.panel1.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.tabControl1);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(178, 286);
            this.panel3.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageOuter);
            this.tabControl1.Controls.Add(this.tabPageInner);
            this.tabControl1.Controls.Add(this.tabPageSVG);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(178, 286);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPageOuter
            // 
            this.tabPageOuter.Controls.Add(this.dataGridViewOuterAttributes);
            this.tabPageOuter.Location = new System.Drawing.Point(4, 21);
            this.tabPageOuter.Name = "tabPageOuter";
            this.tabPageOuter.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOuter.Size = new System.Drawing.Size(170, 261);
            this.tabPageOuter.TabIndex = 0;
            this.tabPageOuter.Text = "属性";
            this.tabPageOuter.UseVisualStyleBackColor = true;
            // 
            // dataGridViewOuterAttributes
            // 
            this.dataGridViewOuterAttributes.AllowUserToAddRows = false;
            this.dataGridViewOuterAttributes.AllowUserToDeleteRows = false;
            this.dataGridViewOuterAttributes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewOuterAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewOuterAttributes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewOuterAttributes.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewOuterAttributes.Name = "dataGridViewOuterAttributes";
            this.dataGridViewOuterAttributes.RowTemplate.Height = 23;
            this.dataGridViewOuterAttributes.Size = new System.Drawing.Size(164, 255);
            this.dataGridViewOuterAttributes.TabIndex = 2;
            // 
            // tabPageInner
            // 
            this.tabPageInner.Controls.Add(this.dataGridViewInnerAttributes);
            this.tabPageInner.Location = new System.Drawing.Point(4, 21);
            this.tabPageInner.Name = "tabPageInner";
            this.tabPageInner.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageInner.Size = new System.Drawing.Size(170, 261);
            this.tabPageInner.TabIndex = 1;
            this.tabPageInner.Text = "内部属性";
            this.tabPageInner.UseVisualStyleBackColor = true;
            // 
            // dataGridViewInnerAttributes
            // 
            this.dataGridViewInnerAttributes.AllowUserToAddRows = false;
            this.dataGridViewInnerAttributes.AllowUserToDeleteRows = false;
            this.dataGridViewInnerAttributes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewInnerAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewInnerAttributes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewInnerAttributes.Location = new System.Drawing.Point(3, 3);
            this.dataGridViewInnerAttributes.Name = "dataGridViewInnerAttributes";
            this.dataGridViewInnerAttributes.RowTemplate.Height = 23;
            this.dataGridViewInnerAttributes.Size = new System.Drawing.Size(164, 255);
            this.dataGridViewInnerAttributes.TabIndex = 3;
            // 
            // tabPageSVG
            // 
            this.tabPageSVG.Controls.Add(this.dataGridViewSVGAttributes);
            this.tabPageSVG.Location = new System.Drawing.Point(4, 21);
            this.tabPageSVG.Name = "tabPageSVG";
            this.tabPageSVG.Size = new System.Drawing.Size(170, 261);
            this.tabPageSVG.TabIndex = 2;
            this.tabPageSVG.Text = "SVG属性";
            this.tabPageSVG.UseVisualStyleBackColor = true;
            // 
            // dataGridViewSVGAttributes
            // 
            this.dataGridViewSVGAttributes.AllowUserToAddRows = false;
            this.dataGridViewSVGAttributes.AllowUserToDeleteRows = false;
            this.dataGridViewSVGAttributes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewSVGAttributes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewSVGAttributes.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dataGridViewSVGAttributes.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewSVGAttributes.Name = "dataGridViewSVGAttributes";
            this.dataGridViewSVGAttributes.RowTemplate.Height = 23;
            this.dataGridViewSVGAttributes.Size = new System.Drawing.Size(170, 261);
            this.dataGridViewSVGAttributes.TabIndex = 3;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.btnEdit);
            this.panel2.Controls.Add(this.btnDelete);
            this.panel2.Controls.Add(this.btnAdd);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel2.Location = new System.Drawing.Point(0, 286);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(178, 45);
            this.panel2.TabIndex = 0;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(69, 10);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(41, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "修改";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(116, 10);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(52, 23);
            this.btnDelete.TabIndex = 1;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.Location = new System.Drawing.Point(22, 10);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(41, 23);
            this.btnAdd.TabIndex = 0;
            this.btnAdd.Text = "增加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // FrmAttributeEditor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(178, 331);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAttributeEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "属性编辑";
            this.TopMost = true;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmAttributeEditor_FormClosing);
            this.Load += new System.EventHandler(this.FrmAttributeEditor_Load);
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPageOuter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewOuterAttributes)).EndInit();
            this.tabPageInner.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewInnerAttributes)).EndInit();
            this.tabPageSVG.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewSVGAttributes)).EndInit();
            this.panel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageOuter;
        private System.Windows.Forms.TabPage tabPageInner;
        private System.Windows.Forms.DataGridView dataGridViewOuterAttributes;
        private System.Windows.Forms.TabPage tabPageSVG;
        private System.Windows.Forms.DataGridView dataGridViewInnerAttributes;
        private System.Windows.Forms.DataGridView dataGridViewSVGAttributes;
    }
}
