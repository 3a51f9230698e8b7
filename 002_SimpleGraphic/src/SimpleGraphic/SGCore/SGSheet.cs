/*
 * A drawing sheet: its elements, a view extent, a name, and SVG event and script settings. It
 * draws the elements, searches them, saves and reloads them in its own XML format, and exports
 * SVG. The element container is created lazily by `Elements` as an `SGElementContainer` bound to
 * this sheet. Undo and redo, grouping and selection calls are forwarded to that container by
 * casting, so it must implement `ISGOperator`, `ISGGroupOperator` and `ISGSelector`.
 * `LoadElementsFromXml` parses a `SHEET` node into a temporary sheet and then appends that sheet's
 * elements to this one.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Security;

using SimpleGraphic.SGShape;
using SimpleGraphic.SGElement;
using SimpleGraphic.SGSVGSurport;
using SimpleGraphic.SGUtil;

namespace SimpleGraphic.SGCore
{
    public class SGSheet : ISGSheet, ISGOperator, ISGGroupOperator, ISGSelector, ISGSVGSheetSurport
    {
        /// <summary>
        /// Backing field for `Elements`; every edit, undo and selection call on the sheet ends up
        /// in this container.
        /// </summary>
        private ISGElementCollection _elements;
        /// <summary>
        /// Lazily created plain collection exposed by `CurrentElements`; it is separate from
        /// `Elements`.
        /// </summary>
        private ISGElementCollection _currentElements;
        /// <summary>
        /// View window; `Refresh(display)` draws only elements whose envelope intersects it. The
        /// control constructor sets it to 0..100 on both axes.
        /// </summary>
        private ISGEnvelope _extent = new SGEnvelope();
        /// <summary>
        /// Recomputed from scratch on every read of `DataExtent`; it is not kept in sync otherwise.
        /// </summary>
        private ISGEnvelope _dataExtent;
        private string _name = "noname";
        private ISGControl _sgControl;

        #region ISGSVGSheetSurport 成员
        /// <summary>
        /// Event-handler text, written both as attributes of the root `svg` element and as
        /// `SVGSURPPORT` attributes in the sheet XML. Each starts empty.
        /// </summary>
        private string _onload = "";
        private string _onunload = "";
        private string _onabort = "";
        private string _onerror = "";
        private string _onresize = "";
        private string _onscroll = "";
        private string _onzoom = "";
        /// <summary>
        /// Script links, joined with '@' in the sheet XML and emitted as one `script` element each
        /// in SVG.
        /// </summary>
        private List<string> _scriptLinks = new List<string>();
        #endregion

        /// <summary>
        /// Used by `LoadElementsFromXml` for a temporary sheet that has no control and keeps the
        /// default `SGEnvelope` extent.
        /// </summary>
        private SGSheet()
        {
        }

        public SGSheet(ISGControl control)
        {
            _extent.XMax = 100;
            _extent.XMin = 0;
            _extent.YMax = 100;
            _extent.YMin = 0;
            _sgControl = control;
        }

        /// <summary>
        /// The four bounds are copied into the sheet's own envelope, so the view does not share the
        /// caller's envelope object.
        /// </summary>
        public SGSheet(ISGEnvelope extent, ISGControl control)
        {
            _extent.XMax = extent.XMax;
            _extent.XMin = extent.XMin;
            _extent.YMax = extent.YMax;
            _extent.YMin = extent.YMin;
            _sgControl = control;
        }

        public void Draw(ISGElement element, ISGDisplay display)
        {
            element.Draw(display);
        }

        /// <summary>
        /// Draws the visible elements. When the display asks for it, it also draws one envelope
        /// that is the union of all selected elements. If nothing is selected, `env` stays null and
        /// that null is passed to `DrawEnvelope`.
        /// </summary>
        public void Refresh(ISGDisplay display)
        {
            ISGElement element;
            ISGEnvelope env = null;
            ISGProtoElements protoEle = (ISGProtoElements)Elements;     //为了提高速度
            for (int i = 0; i < Elements.Count; i++)
            {
                element = protoEle.GetItem(i);
                
                if (element.Envelope.IsIntersect(_extent))//is intersect current view
                {
                    element.Draw(display);
                }

                // This test is independent of the visibility check, so selected elements outside
                // the view still widen the selection envelope.
                if (display.DrawSelectEnvelope && element.Selected)
                {
                    if (env == null)
                    {
                        // The first selected element's envelope object becomes the accumulator,
                        // and later envelopes are unioned into it.
                        env = element.Envelope;
                    }
                    else
                    {
                        env.Union(element.Envelope);
                    }
                }
            }
            if (display.DrawSelectEnvelope)
            {
                display.DrawEnvelope(env);
            }
        }

        /// <summary>
        /// Redraws only the elements that intersect the given envelope, such as a changed region.
        /// Any exception is shown in a message box and not rethrown.
        /// </summary>
        public void Refresh(ISGEnvelope envelope, ISGDisplay display)
        {
            try
            {
                ISGElement element;
                ISGProtoElements protoEle = (ISGProtoElements)Elements;     //为了提高速度
                for (int i = 0; i < Elements.Count; i++)
                {
                    if (Elements[i].Envelope.IsIntersect(envelope))
                    {//is intersect current view
                        element = protoEle.GetItem(i);
                        element.Draw(display);
                    }
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        public ISGEnvelope Extent
        {
            get
            {
                return _extent;
            }
            set { _extent = value; }
        }

        /// <summary>
        /// Searches from the sheet's top-level elements.
        /// </summary>
        public ISGElementCollection SearchElement(bool recycle, ISGGeometry shape, string propertyName, string value)
        {
            return SearchElement(recycle, this.Elements, shape, propertyName, value);
        }

        /// <summary>
        /// Returns a new flat collection of the elements that pass the property filter and
        /// intersect `shape`. When `recycle` is true, each group is searched recursively and its
        /// matches are added alongside. The group itself is still tested as an element.
        /// </summary>
        public ISGElementCollection SearchElement(bool recycle, ISGElementCollection selection, ISGGeometry shape, string propertyName, string value)
        {
            SGElementCollection addElement = new SGElementCollection();
            ISGGroupElement childGroupElement;
            for (int i = 0; i < selection.Count; i++)
            {
                if (recycle && selection[i].Type == SGElementTypeEnum.elementGroupType)
                {
                    childGroupElement=(ISGGroupElement)selection[i];
                    // Adding with index -1 appends the child matches, so nested results end up in
                    // the same flat list.
                    addElement.Add(-1, this.SearchElement(recycle, childGroupElement.Elements, shape, propertyName, value));
                }
                // A null or empty `propertyName` disables the attribute filter. Otherwise the
                // attribute must exist and its value must equal `value` exactly; for example
                // "color"/"red" skips elements that lack "color".
                if ((propertyName == "" || propertyName == null) || (selection[i].Attributes[propertyName] != null && selection[i][propertyName] == value))
                {
                    if (selection[i].Geometry.IsIntersect(shape))
                    {
                        addElement.Add(-1, selection[i]);
                    }
                }
            }
            return addElement;
        }

        /// <summary>
        /// Throws when `SGElementUtil` returns null for the requested type.
        /// </summary>
        public ISGElement CreateElement(SGElementTypeEnum type)
        {
            ISGElement element = SGElementUtil.CreateElement(type);
            if (element != null)
            {
                return element;
            }
            throw new Exception("The method or operation is not implemented.");
        }

        public ISGElementCollection Elements
        {
            get
            {
                // Created on first access and bound to this sheet, so the container can reach its
                // owner.
                if (_elements == null)
                {
                    _elements = new SGElementContainer(this);
                }
                return _elements;
            }
        }

        public ISGElementCollection CurrentElements
        {
            get
            {
                if (_currentElements == null)
                {
                    _currentElements = new SGElementCollection();
                }
                return _currentElements;
            }
        }

        /// <summary>
        /// Reads the child tags of a `SHEET` node and ignores unknown tags. `DATAEXTENT` is skipped
        /// because `DataExtent` is always recomputed from the elements. Always returns true.
        /// </summary>
        public bool LoadSheetFromXmlNode(XmlNode xmlNode)
        {
            XmlNodeList childNodes = xmlNode.ChildNodes;
            for (int i = 0; i < childNodes.Count; i++)
            {
                XmlNode node = childNodes[i];
                switch (node.Name)
                {
                    case "DATAEXTENT":
                        break;
                    case "NAME":
                        _name = node.InnerText;
                        break;
                    case "ELEMENTS":
                        Elements.LoadFromXml(node.ChildNodes);
                        break;
                    case "EXTENT":
                        // Loads into the existing extent object rather than replacing it.
                        Extent.LoadFromXml(node.FirstChild);
                        break;
                    case "SVGSURPPORT":
                        // Each of the eight attributes must be present. `XmlAttributeCollection`
                        // returns null for a missing name, and reading `.Value` on it throws.
                        XmlAttributeCollection xmlAttriCol= node.Attributes;
                        _onload = xmlAttriCol["onload"].Value;
                        _onunload = xmlAttriCol["onunload"].Value;
                        _onabort = xmlAttriCol["onabort"].Value;
                        _onerror = xmlAttriCol["onerror"].Value;
                        _onresize = xmlAttriCol["onresize"].Value;
                        _onscroll = xmlAttriCol["onscroll"].Value;
                        _onzoom = xmlAttriCol["onzoom"].Value;
                        string link = xmlAttriCol["ScriptLinks"].Value;
                        // An empty link string leaves any existing `ScriptLinks` untouched.
                        if (string.IsNullOrEmpty(link))
                            break;
                        this.ScriptLinks.Clear();
                        char[] anchorSep1={'@'};
                        string[] splitStr1 = link.Split(anchorSep1);
                        for (int j = 0; j < splitStr1.Length; j++)
                        {
                            this.ScriptLinks.Add(splitStr1[j]);
                        }
                        break;                    
                }
            }
            return true;
        }

        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                _name = value;
            }
        }

        public void InsertElement(ISGElementCollection elements)
        {
            // Index -1 appends the whole collection at the end.
            Elements.Add(-1, elements);
        }

        /// <summary>
        /// Upsert for each element: an element the container already finds with `IndexOf` is
        /// replaced in place, and any other is appended.
        /// </summary>
        public void ModifyElement(ISGElementCollection afterElements)
        {
            for (int i = 0; i < afterElements.Count; i++)
            {
                int index = Elements.IndexOf(afterElements[i]);
                if (index < 0)
                {
                    Elements.Add(-1, afterElements[i]);
                }
                else
                {
                    Elements[index] = afterElements[i];
                }
            }
        }

        public void DeleteElement(ISGElementCollection elements)
        {
            Elements.Remove(elements);
        }

        /// <summary>
        /// Union of every element's envelope. With no elements it returns a fresh `SGEnvelope`. The
        /// first element's envelope object is used as the accumulator.
        /// </summary>
        public ISGEnvelope DataExtent
        {
            get
            {
                _dataExtent = null;
                for (int i = 0; i < Elements.Count; i++)
                {
                    if (_dataExtent == null)
                    {
                        _dataExtent = Elements[i].Envelope;
                    }
                    else
                    {
                        _dataExtent.Union(Elements[i].Envelope);
                    }
                }
                if (_dataExtent == null)
                {
                    _dataExtent = new SGEnvelope();
                }
                return _dataExtent;
            }
        }

        /// <summary>
        /// Writes `DATAEXTENT`, `NAME`, `ELEMENTS`, `EXTENT` and `SVGSURPPORT` inside `SHEET`,
        /// which are the tags `LoadSheetFromXmlNode` reads. Only the name and the SVG attribute
        /// values are escaped here; element and extent XML are appended as produced.
        /// </summary>
        public string ToXml()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("<SHEET>\n");
            sb.Append("<DATAEXTENT>\n");
            sb.Append(DataExtent.ToXml());
            sb.Append("</DATAEXTENT>\n");

            sb.Append("<NAME>");
            sb.Append(SecurityElement.Escape(Name));
            sb.Append("</NAME>\n");

            sb.Append("<ELEMENTS>\n");
            sb.Append(Elements.ToXml());
            sb.Append("</ELEMENTS>\n");

            sb.Append("<EXTENT>\n");
            sb.Append(Extent.ToXml());
            sb.Append("</EXTENT>\n");

            sb.Append("<SVGSURPPORT ");
            sb.Append("onload=\"");
            sb.Append(SecurityElement.Escape(_onload));
            sb.Append("\" onunload=\"");
            sb.Append(SecurityElement.Escape(_onunload));
            sb.Append("\" onabort=\"");
            sb.Append(SecurityElement.Escape(_onabort));
            sb.Append("\" onerror=\"");
            sb.Append(SecurityElement.Escape(_onerror));
            sb.Append("\" onresize=\"");
            sb.Append(SecurityElement.Escape(_onresize));
            sb.Append("\" onscroll=\"");
            sb.Append(SecurityElement.Escape(_onscroll));
            sb.Append("\" onzoom=\"");
            sb.Append(SecurityElement.Escape(_onzoom));
            sb.Append("\" ScriptLinks=\"");
            // Joins the links with '@'. A link that itself contains '@' comes back as several
            // links on reload.
            for (int i = 0; i < _scriptLinks.Count; i++)
            {
                if (i==0)
                {
                    sb.Append(SecurityElement.Escape(_scriptLinks[i]));
                }
                else
                {
                    sb.Append("@");
                    sb.Append(SecurityElement.Escape(_scriptLinks[i]));
                }
            }
            sb.Append("\" />");
            sb.Append("</SHEET>\n");
            return sb.ToString();
        }

        /// <summary>
        /// Appends the elements of the `SHEET` at `sheetIndex`, counting `SHEET` tags at any depth
        /// in document order. Returns false if the file is missing or the index is out of range,
        /// and rethrows parse errors.
        /// </summary>
        public bool LoadElementsFromXml(string fileName, int sheetIndex)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }
            try
            {
                XmlDocument doc = new XmlDocument();
                // With no resolver, external resources such as a referenced DTD are not fetched
                // while loading.
                doc.XmlResolver = null;
                doc.Load(fileName);
                XmlElement elements = doc.DocumentElement;
                XmlNodeList sheetNodes = elements.GetElementsByTagName("SHEET");
                if ((sheetNodes.Count > sheetIndex) && (sheetIndex >= 0))
                {
                    // A temporary sheet with no control is used only to parse; only its `Elements`
                    // are kept.
                    ISGSheet sheet = new SGSheet();
                    sheet.LoadSheetFromXmlNode(sheetNodes[sheetIndex]);
                    Elements.Add(-1, sheet.Elements);
                    return true;
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Like the index overload, but it uses the first `SHEET` whose `NAME` equals `sheetName`.
        /// Each sheet is fully parsed before its name is compared.
        /// </summary>
        public bool LoadElementsFromXml(string fileName, string sheetName)
        {
            if (!File.Exists(fileName))
            {
                return false;
            }

            try
            {
                XmlDocument doc = new XmlDocument();
                doc.XmlResolver = null;
                doc.Load(fileName);
                XmlElement elements = doc.DocumentElement;
                XmlNodeList sheetNodes = elements.GetElementsByTagName("SHEET");
                for (int sheetIndex = 0; sheetIndex < sheetNodes.Count; sheetIndex++)
                {
                    ISGSheet sheet = new SGSheet();
                    sheet.LoadSheetFromXmlNode(sheetNodes[sheetIndex]);
                    if (sheet.Name == sheetName)
                    {
                        Elements.Add(-1, sheet.Elements);
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #region ISGSheet 成员

        /// <summary>
        /// Reads from the control, so it needs a sheet built with a non-null control.
        /// </summary>
        public bool CanUndoRedo
        {
            get { return this.SGControl.CanUndoRedo; }
        }

        public void DeleteElement(ISGElement element)
        {
            Elements.Remove(element);
        }

        public void InsertElement(ISGElement element)
        {
            Elements.Add(-1, element);
        }

        /// <summary>
        /// Single-element upsert with the same replace-or-append rule as the collection overload.
        /// </summary>
        public void ModifyElement(ISGElement afterElement)
        {
            int index = Elements.IndexOf(afterElement);
            if (index < 0)
            {
                Elements.Add(-1, afterElement);
            }
            else
            {
                Elements[index] = afterElement;
            }
        }

        /// <summary>
        /// Goes through the container's `Select` so the container can track the selection.
        /// </summary>
        public void SelectAllElements()
        {
            for (int i = 0; i < this.Elements.Count; i++)
            {
                this.Elements.Select(i, true);
            }
        }

        /// <summary>
        /// Inverts the selection: each element takes the opposite of its current `Selected` flag.
        /// </summary>
        public void SelectConvertElements()
        {
            for (int i = 0; i < this.Elements.Count; i++)
            {
                this.Elements.Select(i, !this.Elements[i].Selected);
            }
        }




        /// <summary>
        /// The undo and redo history lives in the element container; these members only forward to
        /// it.
        /// </summary>
        public void Redo()
        {
            ((ISGOperator)this.Elements).Redo();
        }

        public void Undo()
        {
            ((ISGOperator)this.Elements).Undo();
        }

        public bool CanRedo()
        {
            return ((ISGOperator)this.Elements).CanRedo();
        }

        public bool CanUndo()
        {
            return ((ISGOperator)this.Elements).CanUndo();
        }

        public bool ClearOperatorPool()
        {
            return ((ISGOperator)this.Elements).ClearOperatorPool();
        }

        public void AddUndoRecord(ISGOperatorRecord record)
        {
            ((ISGOperator)this.Elements).AddUndoRecord(record);
        }

        /// <summary>
        /// Grouping and ungrouping are done by the container, which owns both the elements and the
        /// selection.
        /// </summary>
        public ISGGroupElement SelectElementsToGroupElement()
        {
            return ((ISGGroupOperator)this.Elements).SelectElementsToGroupElement();
        }

        public ISGGroupElement ElementsToGroupElement(ISGElementCollection elements)
        {
            return ((ISGGroupOperator)this.Elements).ElementsToGroupElement(elements);
        }

        public ISGElementCollection SelectGroupElementToElements()
        {
            return ((ISGGroupOperator)this.Elements).SelectGroupElementToElements();
        }

        public ISGElementCollection GroupElementToElements(ISGGroupElement groupElement)
        {
            return ((ISGGroupOperator)this.Elements).GroupElementToElements(groupElement);
        }

        /// <summary>
        /// The container's collection of selected elements, used for example by the rotate tool.
        /// </summary>
        public ISGElementCollection SelectContainer
        {
            get { return ((ISGSelector)this.Elements).SelectContainer; }
        }

        #endregion

        #region ISGSheet 成员


        public ISGControl SGControl
        {
            get
            {
                return _sgControl;
            }
            set
            {
                _sgControl = value;
            }
        }

        #endregion

        #region ISGSVGSheetSurport 成员

        /// <summary>
        /// Builds an SVG document in this order: XML header and DOCTYPE, root `svg` sized by `rect`
        /// in pixels with the escaped event attributes, the name in `desc`, an empty `defs`, one
        /// `script` per link, and then each element in order. Elements that do not implement
        /// `ISGSVGElementSurport` are skipped. `path`, `rect` and `env` are passed through to each
        /// element unchanged.
        /// </summary>
        public string ToSVG(string path, Rectangle rect, ISGEnvelope env)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(@"<?xml version=""1.0""?>");
            sb.Append(@"<!DOCTYPE svg PUBLIC ""-//W3C//DTD SVG 1.0//EN""   ""http://www.w3.org/TR/2001/REC-SVG-20010904/DTD/svg10.dtd"">");
            object[] obj = new object[] { SecurityElement.Escape(_onload),SecurityElement.Escape(_onunload),SecurityElement.Escape(_onabort),SecurityElement.Escape(_onerror),SecurityElement.Escape(_onresize),SecurityElement.Escape(_onscroll),SecurityElement.Escape(_onzoom) };
            string eventAttributes = string.Format("onload=\"{0}\" onunload=\"{1}\" onabort=\"{2}\" onerror=\"{3}\" onresize=\"{4}\" onscroll=\"{5}\" onzoom=\"{6}\"",obj);
            sb.AppendFormat("<svg width=\"{0}\" height=\"{1}\" {2} xmlns=\"http://www.w3.org/2000/svg\" xmlns:xlink=\"http://www.w3.org/1999/xlink\">", rect.Width, rect.Height,eventAttributes);//文档长宽
            sb.Append(@"<desc>");
            sb.Append(SecurityElement.Escape(Name));
            sb.Append(@"</desc>");
            sb.Append(@"<defs>");//用defs element来生明用户自定义的elements

            sb.Append(@"</defs>");
            for (int i = 0; i < _scriptLinks.Count; i++)
            {
                sb.AppendFormat("<script xlink:href=\"{0}\" type=\"text/javascript\"/>", SecurityElement.Escape(_scriptLinks[i]));
            }
            ISGProtoElements protoElements = this.Elements as ISGProtoElements;

            for (int i = 0; i < Elements.Count; i++)
            {
                ISGSVGElementSurport svg = protoElements.GetItem(i) as ISGSVGElementSurport;
                if (svg != null)
                {
                    sb.Append(svg.ToSVG(path, rect, env));
                }
            }

            sb.Append(@"</svg>");
            return sb.ToString();
        }

        /// <summary>
        /// Lowercase property names match the SVG attribute names they feed in `ToSVG` and `ToXml`.
        /// </summary>
        public string onload
        {
            get
            {
                return _onload;
            }
            set
            {
                _onload = value;
            }
        }

        public string onunload
        {
            get
            {
                return _onunload;
            }
            set
            {
                _onunload = value;
            }
        }

        public string onabort
        {
            get
            {
                return _onabort;
            }
            set
            {
                _onabort = value;
            }
        }

        public string onerror
        {
            get
            {
                return _onerror;
            }
            set
            {
                _onerror = value;
            }
        }

        public string onresize
        {
            get
            {
                return _onresize;
            }
            set
            {
                _onresize = value;
            }
        }

        public string onscroll
        {
            get
            {
                return _onscroll;
            }
            set
            {
                _onscroll = value;
            }
        }

        public string onzoom
        {
            get
            {
                return _onzoom;
            }
            set
            {
                _onzoom = value;
            }
        }

        /// <summary>
        /// Returns the live list; callers add or clear links directly, and `LoadSheetFromXmlNode`
        /// does the same.
        /// </summary>
        public List<string> ScriptLinks
        {
            get
            {
                return _scriptLinks;
            }
        }

        #endregion
    }
}
