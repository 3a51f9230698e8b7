namespace GraphicSample
{
    partial class FrmMain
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
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExportSVG = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExportImage = new System.Windows.Forms.ToolStripMenuItem();
            this.sepFile1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuOpenContent = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInsertSymbol = new System.Windows.Forms.ToolStripMenuItem();
            this.sepFile2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUndo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRedo = new System.Windows.Forms.ToolStripMenuItem();
            this.sepEdit1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPaste = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDelete = new System.Windows.Forms.ToolStripMenuItem();
            this.sepEdit2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSelectConvert = new System.Windows.Forms.ToolStripMenuItem();
            this.sepEdit3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuGroup = new System.Windows.Forms.ToolStripMenuItem();
            this.menuUngroup = new System.Windows.Forms.ToolStripMenuItem();
            this.sepEdit4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuRotateLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRotateRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAlignXLeft = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAlignXMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAlignXRight = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAlignYTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAlignYMiddle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAlignYBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMoveUp = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMoveDown = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMoveTop = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMoveBottom = new System.Windows.Forms.ToolStripMenuItem();
            this.sepEdit5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAttribute = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOperation = new System.Windows.Forms.ToolStripMenuItem();
            this.menuNothing = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPickElements = new System.Windows.Forms.ToolStripMenuItem();
            this.menuMoveSelectElement = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelectElement = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelectElementEnvelope = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditGraphic = new System.Windows.Forms.ToolStripMenuItem();
            this.menuRotateElement = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditTextElement = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawLine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawPolyline = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawPolygon = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawArcRectangle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawCircle = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawEllipse = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDrawText = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPan = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomIn = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomOut = new System.Windows.Forms.ToolStripMenuItem();
            this.menuView = new System.Windows.Forms.ToolStripMenuItem();
            this.menuZoomFullMap = new System.Windows.Forms.ToolStripMenuItem();
            this.sepView1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuShowGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSnapGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShowAxes = new System.Windows.Forms.ToolStripMenuItem();
            this.menuShowScale = new System.Windows.Forms.ToolStripMenuItem();
            this.simpleGraphic = new SimpleGraphic.SimpleGraphic();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.contentTable = new SimpleGraphic.SGGraphicContentTable();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile, this.menuEdit, this.menuOperation, this.menuView});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(900, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuSave,
            this.menuExportSVG,
            this.menuExportImage,
            this.sepFile1,
            this.menuOpenContent,
            this.menuInsertSymbol,
            this.sepFile2,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "文件";
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Text = "打开...";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            this.menuSave.Name = "menuSave";
            this.menuSave.Text = "保存...";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            this.menuExportSVG.Name = "menuExportSVG";
            this.menuExportSVG.Text = "导出SVG...";
            this.menuExportSVG.Click += new System.EventHandler(this.menuExportSVG_Click);
            this.menuExportImage.Name = "menuExportImage";
            this.menuExportImage.Text = "导出图片...";
            this.menuExportImage.Click += new System.EventHandler(this.menuExportImage_Click);
            this.menuOpenContent.Name = "menuOpenContent";
            this.menuOpenContent.Text = "打开图元库...";
            this.menuOpenContent.Click += new System.EventHandler(this.menuOpenContent_Click);
            this.menuInsertSymbol.Name = "menuInsertSymbol";
            this.menuInsertSymbol.Text = "插入图元";
            this.menuInsertSymbol.Click += new System.EventHandler(this.menuInsertSymbol_Click);
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "退出";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuUndo,
            this.menuRedo,
            this.sepEdit1,
            this.menuCopy,
            this.menuCut,
            this.menuPaste,
            this.menuDelete,
            this.sepEdit2,
            this.menuSelectAll,
            this.menuSelectConvert,
            this.sepEdit3,
            this.menuGroup,
            this.menuUngroup,
            this.sepEdit4,
            this.menuRotateLeft,
            this.menuRotateRight,
            this.menuAlignXLeft,
            this.menuAlignXMiddle,
            this.menuAlignXRight,
            this.menuAlignYTop,
            this.menuAlignYMiddle,
            this.menuAlignYBottom,
            this.menuMoveUp,
            this.menuMoveDown,
            this.menuMoveTop,
            this.menuMoveBottom,
            this.sepEdit5,
            this.menuAttribute});
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Text = "编辑";
            this.menuUndo.Name = "menuUndo";
            this.menuUndo.Text = "撤消";
            this.menuUndo.Click += new System.EventHandler(this.menuUndo_Click);
            this.menuRedo.Name = "menuRedo";
            this.menuRedo.Text = "重做";
            this.menuRedo.Click += new System.EventHandler(this.menuRedo_Click);
            this.menuCopy.Name = "menuCopy";
            this.menuCopy.Text = "复制";
            this.menuCopy.Click += new System.EventHandler(this.menuCopy_Click);
            this.menuCut.Name = "menuCut";
            this.menuCut.Text = "剪切";
            this.menuCut.Click += new System.EventHandler(this.menuCut_Click);
            this.menuPaste.Name = "menuPaste";
            this.menuPaste.Text = "粘贴";
            this.menuPaste.Click += new System.EventHandler(this.menuPaste_Click);
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Text = "删除";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            this.menuSelectAll.Name = "menuSelectAll";
            this.menuSelectAll.Text = "全选";
            this.menuSelectAll.Click += new System.EventHandler(this.menuSelectAll_Click);
            this.menuSelectConvert.Name = "menuSelectConvert";
            this.menuSelectConvert.Text = "反选";
            this.menuSelectConvert.Click += new System.EventHandler(this.menuSelectConvert_Click);
            this.menuGroup.Name = "menuGroup";
            this.menuGroup.Text = "成组";
            this.menuGroup.Click += new System.EventHandler(this.menuGroup_Click);
            this.menuUngroup.Name = "menuUngroup";
            this.menuUngroup.Text = "取消成组";
            this.menuUngroup.Click += new System.EventHandler(this.menuUngroup_Click);
            this.menuRotateLeft.Name = "menuRotateLeft";
            this.menuRotateLeft.Text = "向左旋转90°";
            this.menuRotateLeft.Click += new System.EventHandler(this.menuRotateLeft_Click);
            this.menuRotateRight.Name = "menuRotateRight";
            this.menuRotateRight.Text = "向右旋转90°";
            this.menuRotateRight.Click += new System.EventHandler(this.menuRotateRight_Click);
            this.menuAlignXLeft.Name = "menuAlignXLeft";
            this.menuAlignXLeft.Text = "左对齐";
            this.menuAlignXLeft.Click += new System.EventHandler(this.menuAlignXLeft_Click);
            this.menuAlignXMiddle.Name = "menuAlignXMiddle";
            this.menuAlignXMiddle.Text = "水平居中";
            this.menuAlignXMiddle.Click += new System.EventHandler(this.menuAlignXMiddle_Click);
            this.menuAlignXRight.Name = "menuAlignXRight";
            this.menuAlignXRight.Text = "右对齐";
            this.menuAlignXRight.Click += new System.EventHandler(this.menuAlignXRight_Click);
            this.menuAlignYTop.Name = "menuAlignYTop";
            this.menuAlignYTop.Text = "顶端对齐";
            this.menuAlignYTop.Click += new System.EventHandler(this.menuAlignYTop_Click);
            this.menuAlignYMiddle.Name = "menuAlignYMiddle";
            this.menuAlignYMiddle.Text = "垂直居中";
            this.menuAlignYMiddle.Click += new System.EventHandler(this.menuAlignYMiddle_Click);
            this.menuAlignYBottom.Name = "menuAlignYBottom";
            this.menuAlignYBottom.Text = "底端对齐";
            this.menuAlignYBottom.Click += new System.EventHandler(this.menuAlignYBottom_Click);
            this.menuMoveUp.Name = "menuMoveUp";
            this.menuMoveUp.Text = "上移一层";
            this.menuMoveUp.Click += new System.EventHandler(this.menuMoveUp_Click);
            this.menuMoveDown.Name = "menuMoveDown";
            this.menuMoveDown.Text = "下移一层";
            this.menuMoveDown.Click += new System.EventHandler(this.menuMoveDown_Click);
            this.menuMoveTop.Name = "menuMoveTop";
            this.menuMoveTop.Text = "置于顶层";
            this.menuMoveTop.Click += new System.EventHandler(this.menuMoveTop_Click);
            this.menuMoveBottom.Name = "menuMoveBottom";
            this.menuMoveBottom.Text = "置于底层";
            this.menuMoveBottom.Click += new System.EventHandler(this.menuMoveBottom_Click);
            this.menuAttribute.Name = "menuAttribute";
            this.menuAttribute.Text = "属性...";
            this.menuAttribute.Click += new System.EventHandler(this.menuAttribute_Click);
            // 
            // menuOperation
            // 
            this.menuOperation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuNothing,
            this.menuPickElements,
            this.menuMoveSelectElement,
            this.menuEditSelectElement,
            this.menuEditSelectElementEnvelope,
            this.menuEditGraphic,
            this.menuRotateElement,
            this.menuEditTextElement,
            this.menuDrawLine,
            this.menuDrawPolyline,
            this.menuDrawPolygon,
            this.menuDrawRectangle,
            this.menuDrawArcRectangle,
            this.menuDrawCircle,
            this.menuDrawEllipse,
            this.menuDrawText,
            this.menuPan,
            this.menuZoomIn,
            this.menuZoomOut});
            this.menuOperation.Name = "menuOperation";
            this.menuOperation.Text = "操作";
            this.menuNothing.Name = "menuNothing";
            this.menuNothing.Tag = "nothing";
            this.menuNothing.Text = "无操作";
            this.menuNothing.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuPickElements.Name = "menuPickElements";
            this.menuPickElements.Tag = "PickElements";
            this.menuPickElements.Text = "选择";
            this.menuPickElements.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuMoveSelectElement.Name = "menuMoveSelectElement";
            this.menuMoveSelectElement.Tag = "MoveSelectElement";
            this.menuMoveSelectElement.Text = "移动";
            this.menuMoveSelectElement.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuEditSelectElement.Name = "menuEditSelectElement";
            this.menuEditSelectElement.Tag = "EditSelectElement";
            this.menuEditSelectElement.Text = "编辑节点";
            this.menuEditSelectElement.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuEditSelectElementEnvelope.Name = "menuEditSelectElementEnvelope";
            this.menuEditSelectElementEnvelope.Tag = "EditSelectElementEnvelope";
            this.menuEditSelectElementEnvelope.Text = "编辑外框";
            this.menuEditSelectElementEnvelope.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuEditGraphic.Name = "menuEditGraphic";
            this.menuEditGraphic.Tag = "EditGraphic";
            this.menuEditGraphic.Text = "编辑图形";
            this.menuEditGraphic.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuRotateElement.Name = "menuRotateElement";
            this.menuRotateElement.Tag = "RotateElement";
            this.menuRotateElement.Text = "旋转";
            this.menuRotateElement.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuEditTextElement.Name = "menuEditTextElement";
            this.menuEditTextElement.Tag = "EditTextElement";
            this.menuEditTextElement.Text = "编辑文本";
            this.menuEditTextElement.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuDrawLine.Name = "menuDrawLine";
            this.menuDrawLine.Tag = "DrawLine";
            this.menuDrawLine.Text = "画线段";
            this.menuDrawLine.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuDrawPolyline.Name = "menuDrawPolyline";
            this.menuDrawPolyline.Tag = "DrawPolyline";
            this.menuDrawPolyline.Text = "画折线";
            this.menuDrawPolyline.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuDrawPolygon.Name = "menuDrawPolygon";
            this.menuDrawPolygon.Tag = "DrawPolygon";
            this.menuDrawPolygon.Text = "画多边形";
            this.menuDrawPolygon.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuDrawRectangle.Name = "menuDrawRectangle";
            this.menuDrawRectangle.Tag = "DrawRectangle";
            this.menuDrawRectangle.Text = "画矩形";
            this.menuDrawRectangle.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuDrawArcRectangle.Name = "menuDrawArcRectangle";
            this.menuDrawArcRectangle.Tag = "DrawArcRectangle";
            this.menuDrawArcRectangle.Text = "画圆角矩形";
            this.menuDrawArcRectangle.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuDrawCircle.Name = "menuDrawCircle";
            this.menuDrawCircle.Tag = "DrawCircle";
            this.menuDrawCircle.Text = "画圆";
            this.menuDrawCircle.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuDrawEllipse.Name = "menuDrawEllipse";
            this.menuDrawEllipse.Tag = "DrawEllipse";
            this.menuDrawEllipse.Text = "画椭圆";
            this.menuDrawEllipse.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuDrawText.Name = "menuDrawText";
            this.menuDrawText.Tag = "DrawText";
            this.menuDrawText.Text = "写文本";
            this.menuDrawText.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuPan.Name = "menuPan";
            this.menuPan.Tag = "Pan";
            this.menuPan.Text = "平移";
            this.menuPan.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuZoomIn.Name = "menuZoomIn";
            this.menuZoomIn.Tag = "ZoomIn";
            this.menuZoomIn.Text = "放大";
            this.menuZoomIn.Click += new System.EventHandler(this.menuOperation_Click);
            this.menuZoomOut.Name = "menuZoomOut";
            this.menuZoomOut.Tag = "ZoomOut";
            this.menuZoomOut.Text = "缩小";
            this.menuZoomOut.Click += new System.EventHandler(this.menuOperation_Click);
            // 
            // menuView
            // 
            this.menuView.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuZoomFullMap,
            this.sepView1,
            this.menuShowGrid,
            this.menuSnapGrid,
            this.menuShowAxes,
            this.menuShowScale});
            this.menuView.Name = "menuView";
            this.menuView.Text = "视图";
            this.menuZoomFullMap.Name = "menuZoomFullMap";
            this.menuZoomFullMap.Text = "全图";
            this.menuZoomFullMap.Click += new System.EventHandler(this.menuZoomFullMap_Click);
            this.menuShowGrid.Name = "menuShowGrid";
            this.menuShowGrid.CheckOnClick = true;
            this.menuShowGrid.Text = "显示网格";
            this.menuShowGrid.Click += new System.EventHandler(this.menuShowGrid_Click);
            this.menuSnapGrid.Name = "menuSnapGrid";
            this.menuSnapGrid.CheckOnClick = true;
            this.menuSnapGrid.Text = "捕捉网格";
            this.menuSnapGrid.Click += new System.EventHandler(this.menuSnapGrid_Click);
            this.menuShowAxes.Name = "menuShowAxes";
            this.menuShowAxes.CheckOnClick = true;
            this.menuShowAxes.Text = "显示坐标轴";
            this.menuShowAxes.Click += new System.EventHandler(this.menuShowAxes_Click);
            this.menuShowScale.Name = "menuShowScale";
            this.menuShowScale.CheckOnClick = true;
            this.menuShowScale.Text = "显示比例尺";
            this.menuShowScale.Click += new System.EventHandler(this.menuShowScale_Click);
            // 
            // simpleGraphic
            // 
            this.simpleGraphic.Dock = System.Windows.Forms.DockStyle.Fill;
            this.simpleGraphic.Location = new System.Drawing.Point(130, 24);
            this.simpleGraphic.Name = "simpleGraphic";
            this.simpleGraphic.Size = new System.Drawing.Size(550, 576);
            this.simpleGraphic.TabIndex = 1;
            this.simpleGraphic.SelectChange += new SimpleGraphic.SimpleGraphic.SelectChangeHandler(this.simpleGraphic_SelectChange);
            this.simpleGraphic.AfterUpdate += new SimpleGraphic.SimpleGraphic.EditElementHandler(this.simpleGraphic_AfterUpdate);
            this.simpleGraphic.AfterInsert += new SimpleGraphic.SimpleGraphic.EditElementHandler(this.simpleGraphic_AfterUpdate);
            this.simpleGraphic.AfterDelete += new SimpleGraphic.SimpleGraphic.EditElementHandler(this.simpleGraphic_AfterUpdate);
            // 
            // propertyGrid
            // 
            this.propertyGrid.Dock = System.Windows.Forms.DockStyle.Right;
            this.propertyGrid.Location = new System.Drawing.Point(680, 24);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(220, 576);
            this.propertyGrid.TabIndex = 2;
            // 
            // contentTable
            // 
            this.contentTable.Dock = System.Windows.Forms.DockStyle.Left;
            this.contentTable.Location = new System.Drawing.Point(0, 24);
            this.contentTable.Name = "contentTable";
            this.contentTable.Size = new System.Drawing.Size(130, 576);
            this.contentTable.TabIndex = 3;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(900, 600);
            this.Controls.Add(this.simpleGraphic);
            this.Controls.Add(this.propertyGrid);
            this.Controls.Add(this.contentTable);
            this.Controls.Add(this.menuStrip);
            this.MainMenuStrip = this.menuStrip;
            this.Name = "FrmMain";
            this.Text = "GraphicSample";
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuSave;
        private System.Windows.Forms.ToolStripMenuItem menuExportSVG;
        private System.Windows.Forms.ToolStripMenuItem menuExportImage;
        private System.Windows.Forms.ToolStripSeparator sepFile1;
        private System.Windows.Forms.ToolStripMenuItem menuOpenContent;
        private System.Windows.Forms.ToolStripMenuItem menuInsertSymbol;
        private System.Windows.Forms.ToolStripSeparator sepFile2;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuEdit;
        private System.Windows.Forms.ToolStripMenuItem menuUndo;
        private System.Windows.Forms.ToolStripMenuItem menuRedo;
        private System.Windows.Forms.ToolStripSeparator sepEdit1;
        private System.Windows.Forms.ToolStripMenuItem menuCopy;
        private System.Windows.Forms.ToolStripMenuItem menuCut;
        private System.Windows.Forms.ToolStripMenuItem menuPaste;
        private System.Windows.Forms.ToolStripMenuItem menuDelete;
        private System.Windows.Forms.ToolStripSeparator sepEdit2;
        private System.Windows.Forms.ToolStripMenuItem menuSelectAll;
        private System.Windows.Forms.ToolStripMenuItem menuSelectConvert;
        private System.Windows.Forms.ToolStripSeparator sepEdit3;
        private System.Windows.Forms.ToolStripMenuItem menuGroup;
        private System.Windows.Forms.ToolStripMenuItem menuUngroup;
        private System.Windows.Forms.ToolStripSeparator sepEdit4;
        private System.Windows.Forms.ToolStripMenuItem menuRotateLeft;
        private System.Windows.Forms.ToolStripMenuItem menuRotateRight;
        private System.Windows.Forms.ToolStripMenuItem menuAlignXLeft;
        private System.Windows.Forms.ToolStripMenuItem menuAlignXMiddle;
        private System.Windows.Forms.ToolStripMenuItem menuAlignXRight;
        private System.Windows.Forms.ToolStripMenuItem menuAlignYTop;
        private System.Windows.Forms.ToolStripMenuItem menuAlignYMiddle;
        private System.Windows.Forms.ToolStripMenuItem menuAlignYBottom;
        private System.Windows.Forms.ToolStripMenuItem menuMoveUp;
        private System.Windows.Forms.ToolStripMenuItem menuMoveDown;
        private System.Windows.Forms.ToolStripMenuItem menuMoveTop;
        private System.Windows.Forms.ToolStripMenuItem menuMoveBottom;
        private System.Windows.Forms.ToolStripSeparator sepEdit5;
        private System.Windows.Forms.ToolStripMenuItem menuAttribute;
        private System.Windows.Forms.ToolStripMenuItem menuOperation;
        private System.Windows.Forms.ToolStripMenuItem menuNothing;
        private System.Windows.Forms.ToolStripMenuItem menuPickElements;
        private System.Windows.Forms.ToolStripMenuItem menuMoveSelectElement;
        private System.Windows.Forms.ToolStripMenuItem menuEditSelectElement;
        private System.Windows.Forms.ToolStripMenuItem menuEditSelectElementEnvelope;
        private System.Windows.Forms.ToolStripMenuItem menuEditGraphic;
        private System.Windows.Forms.ToolStripMenuItem menuRotateElement;
        private System.Windows.Forms.ToolStripMenuItem menuEditTextElement;
        private System.Windows.Forms.ToolStripMenuItem menuDrawLine;
        private System.Windows.Forms.ToolStripMenuItem menuDrawPolyline;
        private System.Windows.Forms.ToolStripMenuItem menuDrawPolygon;
        private System.Windows.Forms.ToolStripMenuItem menuDrawRectangle;
        private System.Windows.Forms.ToolStripMenuItem menuDrawArcRectangle;
        private System.Windows.Forms.ToolStripMenuItem menuDrawCircle;
        private System.Windows.Forms.ToolStripMenuItem menuDrawEllipse;
        private System.Windows.Forms.ToolStripMenuItem menuDrawText;
        private System.Windows.Forms.ToolStripMenuItem menuPan;
        private System.Windows.Forms.ToolStripMenuItem menuZoomIn;
        private System.Windows.Forms.ToolStripMenuItem menuZoomOut;
        private System.Windows.Forms.ToolStripMenuItem menuView;
        private System.Windows.Forms.ToolStripMenuItem menuZoomFullMap;
        private System.Windows.Forms.ToolStripSeparator sepView1;
        private System.Windows.Forms.ToolStripMenuItem menuShowGrid;
        private System.Windows.Forms.ToolStripMenuItem menuSnapGrid;
        private System.Windows.Forms.ToolStripMenuItem menuShowAxes;
        private System.Windows.Forms.ToolStripMenuItem menuShowScale;
        private SimpleGraphic.SimpleGraphic simpleGraphic;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private SimpleGraphic.SGGraphicContentTable contentTable;
    }
}
