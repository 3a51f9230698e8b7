/*
 * Wraps a Windows Forms control as a drawing surface that holds a list of sheets; the active sheet
 * supplies the view extent, elements, selection and undo history. Most edit commands delegate to
 * that sheet and then repaint the host control. RefreshControl draws, in order: grid, axes, the
 * sheet, the internal edit handles built by SetEdit and SetElementEnvelopeEdit, the user feedback
 * elements, the selection envelope and the scale. ToXml and LoadGraphic round-trip the sheets, the
 * internal handles and the active sheet index. ExportSVG and Export render the active sheet alone.
 * Element edit events are forwarded to the host control when it implements ISGEvent.
 */
using System;
using System.Windows.Forms;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGShape;
using System.Drawing;
using SimpleGraphic.Base;
using System.Drawing.Drawing2D;
using SimpleGraphic.SGUtil;
using System.Collections.Generic;
using System.Xml;
using System.IO;
using SimpleGraphic.SGSVGSurport;
namespace SimpleGraphic.SGCore
{
    /// <summary>
    /// 作为一个SGControl对象，包含一组ISGSheet对象，一个ISGSheet对象包含SGElement集合对象
    /// </summary>
public class SGControl : ISGControl,ISGOperator,ISGEvent
    {
        /// <summary>
        /// Reading ActiveSheet here creates the first sheet, because the list starts empty, and
        /// then sets its view extent to 0–100 on both axes. Since this runs at construction,
        /// _activeSheet is non-null afterwards. Undo, Redo, Copy, Cut, ZoomFullMap and DataExtent
        /// depend on that, because they read the field directly rather than the property.
        /// </summary>
        public SGControl(System.Windows.Forms.Control value)
        {
            _control = value;
            ActiveSheet.Extent.XMax = 100;
            ActiveSheet.Extent.XMin = 0;
            ActiveSheet.Extent.YMax = 100;
            ActiveSheet.Extent.YMin = 0;

        }
        /// <summary>
        /// Host control: its size drives the aspect-ratio correction, its Refresh and Invalidate
        /// repaint the view, and it receives forwarded edit events when it implements ISGEvent.
        /// </summary>
        private Control _control = null;
        private ISGSheet _activeSheet = null;
        private List<ISGSheet> _sheetList = null;
        private ISGDisplay _display = null;

        /// <summary>
        /// SetEdit and SetElementEnvelopeEdit clear and rebuild this collection, Undo and Redo
        /// clear it, and ToXml saves it with the sheets.
        /// </summary>
        private ISGElementCollection _feedBackElements = null;//用于显示反馈内部使用的element
        /// <summary>
        /// RefreshControl draws these after the internal handles; this class never clears them and
        /// ToXml does not save them.
        /// </summary>
        private ISGElementCollection _userfeedBackElements = null;//用于显示反馈用户使用的element


        private string fileName = "";
        /// <summary>
        /// Only stored; LoadGraphic and SaveGraphic take their own path argument and leave this
        /// property unchanged.
        /// </summary>
        public string FileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// The getter falls back to the first sheet, creating one when the list is empty, so it
        /// never returns null on its own. The setter expects a non-null sheet, because it reads
        /// value.Extent straight away.
        /// </summary>
        public ISGSheet ActiveSheet
        {
            get
            {
                
                if (_activeSheet == null)
                {
                    if (this.SheetList.Count == 0)
                    {
                        SheetList.Add( new SGSheet(this));
                    }
                    _activeSheet = SheetList[0];
                }
                return _activeSheet;
            }
            set 
            {
                _activeSheet = value; 
                // Goes through the Extent property, whose setter writes to ActiveSheet, which is
                // now the new sheet itself, so the sheet is given back its own extent.
                this.Extent = _activeSheet.Extent;
            }
        }

        /// <summary>
        /// Returns false when the file does not exist or when any step of parsing or loading
        /// throws; the exception message goes to Trace. Only the root's SHEETLIST, FEEDBACKELEMENTS
        /// and ACTIVESHEET children are handled, and other names are ignored. Children are
        /// processed in document order, so ACTIVESHEET indexes the freshly loaded list only when it
        /// comes after SHEETLIST, which is the order ToXml writes.
        /// </summary>
        public bool LoadGraphic(string fileName)
        {
            if (!File.Exists(fileName))
                return false;
            try
            {
                XmlDocument xmlDocment = new XmlDocument();
                // With no resolver, external resources the XML refers to, such as DTDs or external
                // entities, are not fetched while loading.
                xmlDocment.XmlResolver = null;
                xmlDocment.Load(fileName);
                XmlElement root = xmlDocment.DocumentElement;
                XmlNodeList xmlNodeList = root.ChildNodes;
                for (int i = 0; i < xmlNodeList.Count; i++)
                {
                    XmlNode node = xmlNodeList.Item(i);
                    switch (node.Name)
                    {
                        case "SHEETLIST":
                            {
                                XmlNodeList sheets = node.ChildNodes;
                                // The existing sheets are discarded before any new one is parsed.
                                // If a sheet throws partway through, the catch returns false and
                                // the list keeps only the sheets loaded before the failure.
                                SheetList.Clear();
                                for (int j = 0; j < sheets.Count; j++)
                                {
                                    ISGSheet sheet = new SGSheet(this);
                                    sheet.LoadSheetFromXmlNode(sheets[j]);
                                    SheetList.Add(sheet);
                                }
                                // An empty SHEETLIST makes this index throw
                                // ArgumentOutOfRangeException, which the catch turns into a false
                                // return.
                                this.ActiveSheet = SheetList[0];

                                break;
                            }
                        case "FEEDBACKELEMENTS":
                            {

                                 // Restores the internal handle collection that ToXml writes under
                                 // the same tag.
                                 this.FeedBackElements.LoadFromXml(node.ChildNodes);

                                break;

                            }
                        case "ACTIVESHEET":
                            {
                                // ToXml writes the index between newlines, so InnerText is for
                                // example "\n1\n". Convert.ToInt16 accepts leading and trailing
                                // whitespace and yields 1. The field is assigned directly, so the
                                // ActiveSheet setter is not run. An index outside the list throws,
                                // and the load returns false.
                                _activeSheet = SheetList[Convert.ToInt16(node.InnerText)];
                                break;

                            }
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
                return false;
            }
            return true;
        }
        /// <summary>
        /// Returns false only for a null or empty name. FileMode.Create creates the file or
        /// truncates an existing one. Exceptions are rethrown after the finally block closes the
        /// writer and the stream, so the caller sees them instead of a false result.
        /// </summary>
        public bool SaveGraphic(string fileName)
        {
            if (fileName == null || fileName == "")
                return false;
            bool flag = true;
            FileStream fs=null;
            StreamWriter fw = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                fw = new StreamWriter(fs);
                fw.BaseStream.Seek(0, SeekOrigin.Begin);
                fw.WriteLine(ToXml());
                fw.Flush();
            }
            catch (Exception ex)
            {
                flag = false;
                throw ex;
            }
            finally
            {
                if (fw != null)
                {
                    fw.Close();
                    fw.Dispose();
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }
            
            return flag;
        
        }

        /// <summary>
        /// Writes the active sheet's SVG text to the file. rect and env are passed through
        /// unchanged to ToSVG, together with the directory part of the output path.
        /// </summary>
        public bool ExportSVG(string fileName, Rectangle rect,ISGEnvelope env)
        {
            if (fileName == null || fileName == "")
                return false;
            bool flag = true;
            FileStream fs = null;
            StreamWriter fw = null;
            try
            {
                fs = new FileStream(fileName, FileMode.Create, FileAccess.Write);
                fw = new StreamWriter(fs);
                fw.BaseStream.Seek(0, SeekOrigin.Begin);
                // Takes the prefix up to and including the last '/' and the last '\', because
                // either separator may be used. When a separator is absent, LastIndexOf gives -1,
                // so the prefix is empty. Example: "C:\out\pic.svg" gives s1 = "" and s2 =
                // "C:\out\". For "a/b\c.svg" the longer prefix "a/b\" wins.
                string s1 = fileName.Substring(0, fileName.LastIndexOf('/') + 1);
                string s2 = fileName.Substring(0, fileName.LastIndexOf('\\') + 1);
                string imgPath = s1.Length > s2.Length ? s1 : s2;
                // This assignment compiles because ISGSheet, the type of ActiveSheet, converts
                // implicitly to ISGSVGSheetSurport.
                ISGSVGSheetSurport sheet=this.ActiveSheet;
                fw.WriteLine(sheet.ToSVG(imgPath,rect,env));
                fw.Flush();
            }
            catch (Exception ex)
            {
                flag = false;
                throw ex;
            }
            finally
            {
                if (fw != null)
                {
                    fw.Close();
                    fw.Dispose();
                }
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                }
            }

            return flag;

        }
        /// <summary>
        /// Created lazily on first read; assigning null makes the next read create a new empty
        /// list.
        /// </summary>
        public List<ISGSheet> SheetList
        {
            get 
            {
                if (_sheetList == null)
                {
                    _sheetList = new List<ISGSheet>();
                }
                return _sheetList; 
            }
            set { _sheetList = value; }
        }

        /// <summary>
        /// Created lazily as an SGDisplay bound to this control, unless a display was assigned
        /// first.
        /// </summary>
        public ISGDisplay Display
        {
            get 
            {
                if (_display == null)
                {
                    _display = new SGDisplay(this);
                }
                return _display; 
                
            }
            set { _display = value; }
        }
        /// <summary>
        /// Paints one frame onto Display. Later steps draw over earlier ones, so the sheet covers
        /// grid and axes, feedback handles cover the sheet, and the selection envelope and scale
        /// are drawn on top.
        /// </summary>
        public void RefreshControl()
        {
            //视口比例不正确时自动调整
            ISGEnvelope env = this.Extent;
            // Recomputes YMin so the extent has the host control's aspect ratio, keeping YMax and
            // the X range. Example: X 0–100 on a 400×200 control gives YMin = YMax − 100·200/400 =
            // YMax − 50. Because Extent returns the active sheet's envelope object, this changes
            // the sheet's extent.
            env.YMin = env.YMax + (env.XMin - env.XMax) * _control.Height / _control.Width;
            if (this.ShowGrid)
            {
                this.Display.DrawGrid(this.GridDistance, this.Display.ClientRect.Width, this.Display.ClientRect.Height, this.GridColor, this.GridSize);
            }
            if (_showAxes)
            {
                this.Display.DrawAxes();
            }
            env = null;
            this.ActiveSheet.Refresh(this.Display);
            ISGElement element;
            // Collects the union of the envelopes of the selected feedback elements. The first
            // selected element's envelope becomes the accumulator, and Union merges later ones
            // into it.
            ISGEnvelope envelopes=null;
            for (int i = 0; i < this.FeedBackElements.Count; i++)
            {
                element = FeedBackElements[i];
                element.Draw(this.Display);
                if (this.Display.DrawSelectEnvelope == true && element.Selected == true)
                {
                    if (envelopes == null)
                    {
                        envelopes = element.Envelope;
                    }
                    else
                    {
                        envelopes.Union(element.Envelope);
                    }
                }

            }
            for (int i = 0; i < this.UserFeedBackElements.Count; i++)
            {
                UserFeedBackElements[i].Draw(this.Display);
            }
            if (this.Display.DrawSelectEnvelope == true)
            {
                // envelopes is still null here when no feedback element is selected, and it is
                // passed as null in that case.
                this.Display.DrawEnvelope(envelopes);
            }
            if (_showScale)
            {
                this.Display.DrawScale();
            }
        }
        /// <summary>
        /// Created lazily, so callers always get a collection even before any handles exist.
        /// </summary>
        public ISGElementCollection FeedBackElements
        {
            get 
            {
                if (_feedBackElements == null)
                {
                    _feedBackElements = new SGElementCollection();
                }
                return _feedBackElements; 
            }
            set { _feedBackElements = value; }
        }
        public  ISGElementCollection UserFeedBackElements
        {
            get 
            {
                if (_userfeedBackElements == null)
                {
                    _userfeedBackElements = new SGElementCollection();
                }
                return _userfeedBackElements; 
            }
            set { _userfeedBackElements = value; }
        }
        //地图视口范围值
        public ISGEnvelope Extent
        {
            get { return ActiveSheet.Extent; }
            set { ActiveSheet.Extent = value; }
        }


        /// <summary>
        /// Shows vertex handles for an element whose geometry is an ISGPointCollection; any other
        /// geometry leaves the handles unchanged. Each handle is a size-3 point that uses the
        /// collection's point as its geometry. The first point is blue, the last green and the rest
        /// red. With a single point, index 0 is first, so that point is blue.
        /// </summary>
        public void SetEdit(ISGElement element)
        {    
            if (element.Geometry as ISGPointCollection == null)
                return;
            FeedBackElements.Clear();
            ISGPointCollection pointCollection = (ISGPointCollection)element.Geometry;
            for (int i = 0; i < pointCollection.Count; i++)
            {
                ISGPointSimpleElement element1 = new SGPointSimpleElement();
                element1.Geometry = pointCollection[i];
                element1.Size = 3;
                if (i == 0)
                {
                    element1.ElementColor = new SGRGBColor(Color.Blue);
                }
                else if (i == pointCollection.Count - 1)
                {
                    element1.ElementColor = new SGRGBColor(Color.Green);
                }
                else
                {
                    element1.ElementColor = new SGRGBColor(Color.Red);
                }
                FeedBackElements.Add(-1, element1);

            }
            // Control.Refresh repaints at once. The Refresh method of this class only invalidates,
            // which leaves the repaint to the next paint cycle.
            this._control.Refresh();
        }

        #region  网格
        private bool _showGrid = false;    //显示网格
        private ISGRGBColor _gridColor = new SGRGBColor(Color.Black) ;            //网格颜色
        private int _gridDistance = SGConstData.DEFAULT_GRID_DISTANCE;//网格间距
        private int _gridSize = SGConstData.DEFAULT_GRID_SIZE;     //网格大小

        /// <summary>
        /// Only this grid setting repaints the control when set. Changes to colour, distance or
        /// size appear on the next repaint.
        /// </summary>
        public bool ShowGrid
        {
            get { return _showGrid; }
            set 
            { 
                _showGrid = value;
                this._control.Refresh();
            }
        }
        public ISGRGBColor GridColor
        {
            get { return _gridColor; }
            set { _gridColor = value; }
        }
        public int GridDistance
        {
            get { return _gridDistance; }
            set { _gridDistance = value; }
        }
        public int GridSize
        {
            get { return _gridSize; }
            set { _gridSize = value; }
        }

        #endregion

        #region 捕捉网格
        /// <summary>
        /// SnapDistance is the pixel tolerance around a grid line within which SnapGridPoint moves
        /// a point onto the line.
        /// </summary>
        private bool _snapGrid = false;//捕捉网格
        private int _snapDistance = SGConstData.DEFAULT_SNAPGRID_DISTANCE; //捕捉网格容差


        public bool SnapGrid
        {
            get { return _snapGrid; }
            set { _snapGrid = value; }
        }
        public int SnapDistance
        {
            get { return _snapDistance; }
            set { _snapDistance = value; }
        }
        /// <summary>
        /// Snaps a point to the nearest grid intersection only when both coordinates are within
        /// tolerance of a grid line; otherwise the point comes back unchanged. GridDistance must be
        /// non-zero, or the remainder throws DivideByZeroException. Example with GridDistance 20
        /// and SnapDistance 5: x = 43 leaves remainder 3 and snaps down to 40. x = 58 leaves
        /// remainder 18, 20 − 18 = 2 &lt; 5, so it snaps up to 60. x = 50 leaves remainder 10,
        /// matches neither case, and returns the original point.
        /// </summary>
        public Point SnapGridPoint(int x, int y)
        {
            if (!SnapGrid)
                return new Point(x,y);
            int dx=x%GridDistance,px=0;
            // The lower side uses <= and the upper side <. With remainder 15 and tolerance 5, 20 −
            // 15 = 5 is not less than 5, so there is no snap. For negative coordinates the C#
            // remainder is negative and always passes this test, so x = −13 with distance 20 gives
            // 0.
            if(dx<=SnapDistance)
            {
                px=x-dx;    
            }else if(GridDistance-dx<SnapDistance)
            {
                px=x+GridDistance-dx;
            }
            else
            {
                return new Point(x,y);
            }
            int dy=y%GridDistance,py=0;
            if(dy<=SnapDistance)
                py=y-dy;
            else if(GridDistance-dy<SnapDistance)
            {
                py=y+GridDistance-dy;
            }
            else
            {
                return new Point(x,y);
            }
            return new Point(px,py);
        }
        #endregion

        #region 默认要素颜色 线宽 字体颜色

        private ISGRGBColor _defaultColor = new SGRGBColor(Color.Black);
        private ISGRGBColor _defaultFillColor = new SGRGBColor(Color.Black);
        private float _defaultLineWidth = SGConstData.DEFAULT_LINE_WIDTH;
        private ISGFont _defaultFont = new SGFont();
        private ISGRGBColor _defaultFontColor = new SGRGBColor(Color.Black);
        /// <summary>
        /// Returns the result of Clone() rather than the stored object; a null default stays null.
        /// </summary>
        public ISGRGBColor DefaultColor
        {
            get 
            {
                if (_defaultColor == null)
                    return null;
                return (ISGRGBColor)_defaultColor.Clone();
            }
            set 
            {
                _defaultColor = value;
            }
        }

        public ISGRGBColor DefaultFillColor
        {
            get 
            {
                if (_defaultFillColor == null)
                    return null;
                return (ISGRGBColor)_defaultFillColor.Clone(); 
            }
            set 
            {
                _defaultFillColor = value;
            }
        }
        public float DefaultLineWidth
        {
            get { return _defaultLineWidth; }
            set { _defaultLineWidth = value; }
        }

        #endregion

        /// <summary>
        /// Built from the host control's current size at origin (0,0), so it follows every resize.
        /// </summary>
        public Rectangle ClientRect
        {
            get
            {
                return new Rectangle(0, 0, _control.Size.Width, _control.Size.Height);
            }
        }

        /// <summary>
        /// Feedback handles are cleared so that handles built by SetEdit or SetElementEnvelopeEdit
        /// are not drawn after the sheet's state changes.
        /// </summary>
        public void Redo()
        {
            _activeSheet.Redo();
            FeedBackElements.Clear();
            _control.Refresh();
        }

        public void Undo()
        {
            _activeSheet.Undo();
            FeedBackElements.Clear();
            _control.Refresh();
        }
        public bool CanRedo()
        {
            return _activeSheet.CanRedo();
        }

        public bool CanUndo()
        {
            return _activeSheet.CanUndo();
        }
        public bool ClearOperatorPool()
        {
            return _activeSheet.ClearOperatorPool();
        }

        public void AddUndoRecord(ISGOperatorRecord record)
        {
            _activeSheet.AddUndoRecord(record);
        }

        /// <summary>
        /// Writes the layout that LoadGraphic reads: a root SIMPLEGRAPHIC element with SHEETLIST,
        /// then FEEDBACKELEMENTS, then ACTIVESHEET. Each sheet and the feedback collection supply
        /// their own XML fragments.
        /// </summary>
        public string ToXml()
        {
            // XML 文档定义
            string strXML = "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n";
            strXML += "<SIMPLEGRAPHIC>\n";
            //保存SHEET列表对象
            strXML += "<SHEETLIST>\n";
            for (int j = 0; j < this.SheetList.Count; j++)
            {
                strXML += this.SheetList[j].ToXml();
            }
            strXML += "</SHEETLIST>\n";
            //FEEDBACKELEMENTS
            strXML += "<FEEDBACKELEMENTS>\n";
            strXML += this.FeedBackElements.ToXml();
            strXML += "</FEEDBACKELEMENTS>\n";
            //ACTIVESHEET
            strXML += "<ACTIVESHEET>\n";
            // Stores the active sheet as its position in SheetList. IndexOf gives -1 when
            // ActiveSheet is not in the list.
            strXML += SheetList.IndexOf(ActiveSheet).ToString() + "\n";
            strXML += "</ACTIVESHEET>\n";
            strXML += "</SIMPLEGRAPHIC> \n";
            return strXML;
        }

        //把选择集中的几个Element合并为一个groupElement
        public ISGGroupElement SelectElementsToGroupElement()
        {
            // The grouping itself happens in the sheet; this only repaints so the new group shows.
            ISGGroupElement groupElement=this.ActiveSheet.SelectElementsToGroupElement();
            _control.Refresh();
            return groupElement;
        }

        //取消选择集中GroupElement，并把取消的Element加入到选择集。
        public ISGElementCollection SelectGroupElementToElements()
        {
            ISGElementCollection elements=this.ActiveSheet.SelectGroupElementToElements();
            _control.Refresh();
            return elements;
        }

        /// <summary>
        /// Replaces the feedback handles with four green size-3 points at the corners of the
        /// collection's combined envelope. Each point carries an "EnvelopePointLocate" attribute
        /// naming its corner. They are added clockwise from top-left, with YMax as the top edge,
        /// and the control is then repainted.
        /// </summary>
        public void SetElementEnvelopeEdit(ISGElementCollection elements)
        {
            FeedBackElements.Clear();

            ISGEnvelope env = elements.Envelope;
            ISGPoint p;


                //加入点
                ISGPointSimpleElement pe = new SGPointSimpleElement();
                p=new SGPoint();
                p.PutCoords(env.XMin,env.YMax);
                pe.Geometry = p;
                pe.Size = 3;
                pe.ElementColor=new SGRGBColor(Color.Green);
                pe.Attributes.Add(new SGKeyValue("EnvelopePointLocate", EnvelopePointLocationEnum.envelopeLeftTop.ToString()));
                FeedBackElements.Add(-1, pe);

                pe=new SGPointSimpleElement();
                p=new SGPoint();
                p.PutCoords(env.XMax, env.YMax);
                pe.Geometry = p;
                pe.Size = 3;
                pe.ElementColor = new SGRGBColor(Color.Green);
                pe.Attributes.Add(new SGKeyValue("EnvelopePointLocate", EnvelopePointLocationEnum.envelopeRightTop.ToString()));
                FeedBackElements.Add(-1, pe);

                pe = new SGPointSimpleElement();
                p = new SGPoint();
                p.PutCoords(env.XMax, env.YMin);
                pe.Geometry = p;
                pe.Size = 3;
                pe.ElementColor = new SGRGBColor(Color.Green);
                pe.Attributes.Add(new SGKeyValue("EnvelopePointLocate", EnvelopePointLocationEnum.envelopeRightBottom.ToString()));
                FeedBackElements.Add(-1, pe);

                pe = new SGPointSimpleElement();
                p = new SGPoint();
                p.PutCoords(env.XMin, env.YMin);
                pe.Geometry = p;
                pe.Size = 3;
                pe.ElementColor = new SGRGBColor(Color.Green);
                pe.Attributes.Add(new SGKeyValue("EnvelopePointLocate", EnvelopePointLocationEnum.envelopeLeftBottom.ToString()));
                FeedBackElements.Add(-1, pe);
                this._control.Refresh();
        }
        #region IOperator Members
        /// <summary>
        /// Clipboard shared by Copy, Cut and Paste; Paste empties it after inserting.
        /// </summary>
        private ISGElementCollection _clipElements = null;
        /// <summary>
        /// Clones the active sheet's selection and gives each cloned element a fresh ElementUID.
        /// "n" formats the Guid as 32 hex digits without hyphens. No repaint is done, because the
        /// sheet is not changed.
        /// </summary>
        public void Copy()
        {
            _clipElements = (ISGElementCollection)this._activeSheet.SelectContainer.Clone();
            for (int i = 0; i < _clipElements.Count; i++)
            {
                _clipElements[i].ElementUID = Guid.NewGuid().ToString("n");
            }
        }

        /// <summary>
        /// Stores the selection collection object itself rather than a clone, then deletes its
        /// elements from the sheet and repaints.
        /// </summary>
        public void Cut()
        {
            _clipElements = this._activeSheet.SelectContainer;
            this._activeSheet.DeleteElement(_clipElements);
            _control.Refresh();
        }

        /// <summary>
        /// Deselects everything currently selected, then moves each clipboard element so its centre
        /// lands on the centre of the view extent. The pasted elements are inserted as the new
        /// selection. Example: an extent of 0–100 on both axes has centre (50,50), so an element
        /// centred at (20,30) moves by (30,20). Clearing the clipboard afterwards makes a second
        /// Paste return early until Copy or Cut runs again.
        /// </summary>
        public void Paste()
        {
            if (_clipElements == null || _clipElements.Count == 0)
                return;
            //撤消选中
            ISGElementCollection elements = ActiveSheet.SelectContainer;
            for (int i = 0; i < elements.Count; i++)
            {
                ActiveSheet.Elements.Select(elements[i], false);
            }
            ISGPoint pcenter=ActiveSheet.Extent.CenterAt();
            for (int i = 0; i < _clipElements.Count; i++)
            {
                
                _clipElements[i].Geometry.Move(pcenter.X - _clipElements[i].Center.X, pcenter.Y - _clipElements[i].Center.Y);
                _clipElements[i].Selected = true;
            }
            
            this._activeSheet.InsertElement(_clipElements);
            _clipElements.Clear();
            _control.Refresh();

        }
        /// <summary>
        /// Acts only when exactly one element is selected and rotates it about its own centre.
        /// RotateRight passes the negated angle. ModifyElement reports the change to the sheet
        /// before the repaint.
        /// </summary>
        public void RotateLeft(double angle)
        {
            ISGElementCollection selectElements = this._activeSheet.SelectContainer;
            if (selectElements.Count != 1)
                return;
            selectElements[0].Rotate(selectElements[0].Center, angle);
            ActiveSheet.ModifyElement(selectElements[0]);
            _control.Refresh();
        }

        public void RotateRight(double angle)
        {
            ISGElementCollection selectElements = this._activeSheet.SelectContainer;
            if (selectElements.Count != 1)
                return;
            selectElements[0].Rotate(selectElements[0].Center, -angle);
            ActiveSheet.ModifyElement(selectElements[0]);
            _control.Refresh();
        }
        /// <summary>
        /// Sets the view to the union of all element envelopes on the active sheet, then widens the
        /// narrower side to match the control's aspect ratio so nothing is cut off.
        /// </summary>
        public void ZoomFullMap()
        {
            //如果无图层或者图层中无任何要素，则返回
            if (this._activeSheet.Elements.Count == 0)
                return;
            ISGElementCollection elements = _activeSheet.Elements;
            ISGEnvelope env = elements[0].Envelope;
            for (int i = 1; i < elements.Count; i++)
            {
                env.Union(elements[i].Envelope);
            }
            //按控件的长宽比放大较窄的一边
            double ratio = (double)_control.Height / _control.Width;
            // grow is the extra width needed for the current height at the control's ratio.
            // Example on a 200×100 control (ratio 0.5): a 10×10 envelope gives grow = 10/0.5 − 10
            // = 10, so X widens by 5 each side to width 20. A 40 by 10 envelope gives grow = −20,
            // so Y grows by 20·0.5/2 = 5 each side to height 20.
            double grow = (env.YMax - env.YMin) / ratio - (env.XMax - env.XMin);
            if (grow > 0)
            {
                env.XMin -= grow / 2;
                env.XMax += grow / 2;
            }
            else
            {
                env.YMin += grow * ratio / 2;
                env.YMax -= grow * ratio / 2;
            }
            this._activeSheet.Extent = env;
            _control.Refresh();
        }
        /// <summary>
        /// 图形文本的参数
        /// </summary>
        
        public ISGFont DefaultFont
        {
            get
            {
                if (_defaultFont == null)
                    return new SGFont();
                return (ISGFont)_defaultFont.Clone();
            }
            set
            {
                _defaultFont = value;
            }
        }

        /// <summary>
        /// Moves every element horizontally so its own left edge meets the left edge of the
        /// combined envelope. Example: group XMin 10 and element XMin 25 give a move of −15. The
        /// whole collection is then reported through ModifyElement.
        /// </summary>
        public void AlignXLeft(ISGElementCollection elements)
        {
            ISGEnvelope env = elements.Envelope;
            double x = env.XMin;
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Geometry.Move((x - elements[i].Envelope.XMin), 0);
            }
            ActiveSheet.ModifyElement(elements);
            _control.Refresh();
        }

        public void AlignXRight(ISGElementCollection elements)
        {
            ISGEnvelope env=elements.Envelope;
            double x = env.XMax;
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Geometry.Move((x - elements[i].Envelope.XMax), 0);
            }
            ActiveSheet.ModifyElement(elements);

            _control.Refresh();
        }

        /// <summary>
        /// Aligns centres: each element moves by the difference between the group's X midpoint and
        /// its own. Example: group 0–100 gives 50, an element spanning 10–30 has midpoint 20 and
        /// moves by 30.
        /// </summary>
        public void AlignXMiddle(ISGElementCollection elements)
        {
            ISGEnvelope env=elements.Envelope;
            double x =(env.XMax+env.XMin)/2;
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Geometry.Move((x - (elements[i].Envelope.XMin + elements[i].Envelope.XMax) / 2), 0);
            }
            ActiveSheet.ModifyElement(elements);
            _control.Refresh();
        }

        /// <summary>
        /// Vertical counterpart of AlignXRight: each element's YMax is moved onto the group's YMax,
        /// which is the top edge.
        /// </summary>
        public void AlignYTop(ISGElementCollection elements)
        {
            ISGEnvelope env=elements.Envelope;
            double y = env.YMax;
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Geometry.Move(0,(y - elements[i].Envelope.YMax));
            }
            ActiveSheet.ModifyElement(elements);
            _control.Refresh();
        }

        public void AlignYBottom(ISGElementCollection elements)
        {
            ISGEnvelope env=elements.Envelope;
            double y = env.YMin;
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Geometry.Move(0,(y - elements[i].Envelope.YMin));
            }
            ActiveSheet.ModifyElement(elements);
            _control.Refresh();
        }

        /// <summary>
        /// Each element's vertical midpoint is moved onto the group's midpoint, the same way as
        /// AlignXMiddle.
        /// </summary>
        public void AlignYMiddle(ISGElementCollection elements)
        {
            ISGEnvelope env = elements.Envelope;
            double y = (env.YMax+env.YMin)/2;
            for (int i = 0; i < elements.Count; i++)
            {
                elements[i].Geometry.Move(0,(y - (elements[i].Envelope.YMin+elements[i].Envelope.YMax)/2));
            }
            ActiveSheet.ModifyElement(elements);
            _control.Refresh();
        }
        #endregion
        #region IOperator Members
        

        /// <summary>
        /// Renders the active sheet alone, without grid, axes or feedback elements, into a new
        /// bitmap of the given size. The sheet draws through an SGClientDisplay bound to that
        /// bitmap's Graphics. The Graphics is disposed before returning, and the caller owns the
        /// returned image.
        /// </summary>
        public Image Export(int width,int height)
        {
            Image img = new Bitmap(width, height);
            using (Graphics graphics = Graphics.FromImage(img))
            {
                ActiveSheet.Refresh(new SGClientDisplay(this, new Rectangle(0, 0, width, height), graphics));
            }
            return img;
        }
        #endregion

        /// <summary>
        /// Draws the active sheet and the internal feedback handles onto a display the caller
        /// supplies; grid, axes, user feedback, envelope and scale are left out.
        /// </summary>
        public void RefreshGraphic(ISGDisplay display)
        {

            ActiveSheet.Refresh(display);
            for (int i = 0; i < FeedBackElements.Count; i++)
            {
                FeedBackElements[i].Draw(display);
            }
        }

        /// <summary>
        /// With exactly one element selected, moves it one position toward the end of the sheet's
        /// element list, unless it is already last; this method does not repaint.
        /// </summary>
        public void MoveUp()
        {
            ISGElementCollection selectElements = ActiveSheet.SelectContainer;
            if (selectElements.Count != 1)
                return;
            int index = ActiveSheet.Elements.IndexOf(selectElements[0]);
            if (index < ActiveSheet.Elements.Count - 1)
            {
                ActiveSheet.Elements.Move(selectElements[0], index + 1);
            }
        }

        /// <summary>
        /// Mirror of MoveUp: moves the single selected element one position toward the start,
        /// unless it is already at index 0.
        /// </summary>
        public void MoveDown()
        {
            ISGElementCollection selectElements = ActiveSheet.SelectContainer;
            if (selectElements.Count != 1)
                return;
            int index = ActiveSheet.Elements.IndexOf(selectElements[0]);
            if (index > 0)
            {
                ActiveSheet.Elements.Move(selectElements[0], index - 1);
            }
        }

        /// <summary>
        /// Moves the single selected element to the last position of the element list; MoveBottom
        /// moves it to position 0.
        /// </summary>
        public void MoveTop()
        {
            ISGElementCollection selectElements = ActiveSheet.SelectContainer;
            if (selectElements.Count != 1)
                return;
            int index = ActiveSheet.Elements.IndexOf(selectElements[0]);
            if (index != ActiveSheet.Elements.Count - 1)
            {
                ActiveSheet.Elements.Move(selectElements[0], ActiveSheet.Elements.Count - 1);
            }
        }

        public void MoveBottom()
        {
            ISGElementCollection selectElements = ActiveSheet.SelectContainer;
            if (selectElements.Count != 1)
                return;
            int index = ActiveSheet.Elements.IndexOf(selectElements[0]);
            if (index!=0)
            {
                ActiveSheet.Elements.Move(selectElements[0], 0);
            }
        }
        #region ISGControl Members


        public ISGRGBColor DefaultFontColor
        {
            get
            {
                if (_defaultFontColor == null)
                    return null;
                return (ISGRGBColor)_defaultFontColor.Clone();
            }
            set
            {
                _defaultFontColor = value;
            }
        }

        /// <summary>
        /// Backed by _dashStyle, which starts as DashStyle.Solid.
        /// </summary>
        public DashStyle DefaultDashStyle
        {
            get { return _dashStyle; }
            set { _dashStyle = value; }
        }
        #endregion
        #region ISGControl Members

        /// <summary>
        /// Unlike most commands here, it repaints through Refresh, which only invalidates the
        /// control, so the text appears on the next paint.
        /// </summary>
        public void DrawTextHot(string text,string uid, bool isShow)
        {
            Display.DrawTextHot(text, uid,isShow);
            Refresh();
        }

        /// <summary>
        /// Invalidate marks the whole control for repaint and returns without drawing.
        /// </summary>
        public void Refresh()
        {
            _control.Invalidate();
        }

        /// <summary>
        /// Takes the sheet's data extent and recomputes YMin with the same aspect-ratio formula as
        /// RefreshControl. It uses Display.ClientRect instead of the control size.
        /// </summary>
        public ISGEnvelope DataExtent
        {
            get
            {
                ISGEnvelope env=_activeSheet.DataExtent;
                env.YMin = env.YMax + (env.XMin - env.XMax) * Display.ClientRect.Height / Display.ClientRect.Width;
                return env;
            }
        }
        private DashStyle _dashStyle = DashStyle.Solid;
        private bool _showAxes;

        public bool ShowAxes
        {
            get { return _showAxes; }
            set { _showAxes = value; }
        }
        private bool _showScale;

        public bool ShowScale
        {
            get { return _showScale; }
            set { _showScale = value; }
        }
        private bool _canSelectLocked=false;
        public bool CanSelectLocked
        {
            get 
            {
                return _canSelectLocked; ; 
            }
            set 
            {
                _canSelectLocked = value;
            }
        }
        private bool _canUndoRedo = true;
        public bool CanUndoRedo
        {
            get
            {
                return _canUndoRedo; ; 
            }
            set
            {
                _canUndoRedo = value;
            }
        }
        private bool _canSelectUnvisible=false;
        public bool CanSelectUnvisible
        {
            get
            {
                return _canSelectUnvisible; ; 
            }
            set
            {
                _canSelectUnvisible = value;
            }
        }
        #endregion

        #region ISGEvent Members

        /// <summary>
        /// Each handler in this region passes the call unchanged to the host control when it
        /// implements ISGEvent; otherwise it does nothing.
        /// </summary>
        public void OnBeforeUpdate(object sender, SGElementEditEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnBeforeUpdate(sender, e);
            }
        }
        public void OnAfterUpdate(object sender, SGElementEditEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnAfterUpdate(sender, e);
            }
        }

        public void OnBeforeInsert(object sender, SGElementEditEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnBeforeInsert(sender, e);
            }
        }

        public void OnAfterInsert(object sender, SGElementEditEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnAfterInsert(sender, e);
            }
        }

        public void OnBeforeDelete(object sender, SGElementEditEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnBeforeDelete(sender, e);
            }
        }

        public void OnAfterDelete(object sender, SGElementEditEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnAfterDelete(sender, e);
            }
        }

        /// <summary>
        /// Group and ungroup notifications use SGGroupElementOptEventArgs instead of the element
        /// edit arguments, and are forwarded the same way.
        /// </summary>
        public void OnBeforeGroupToElements(object sender, SGGroupElementOptEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnBeforeGroupToElements(sender, e);
            }
        }

        public void OnAfterGroupToElements(object sender, SGGroupElementOptEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnAfterGroupToElements(sender, e);
            }
        }

        public void OnBeforeElementsToGroup(object sender, SGGroupElementOptEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnBeforeElementsToGroup(sender, e);
            }
        }

        public void OnAfterElementsToGroup(object sender, SGGroupElementOptEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnAfterElementsToGroup(sender, e);
            }
        }

        /// <summary>
        /// Selection changes are forwarded like the edit events.
        /// </summary>
        public void OnSelectChanged(object sender, SGSelectChangedEventArgs e)
        {
            if (_control == null)
                return;
            if ((this._control as ISGEvent) != null)
            {
                (this._control as ISGEvent).OnSelectChanged(sender, e);
            }
        }

        #endregion
    }
}
