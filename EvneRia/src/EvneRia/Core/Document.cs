/*
 * Holds one label layout: its size, margins, print layout settings, data source and the list of
 * drawn shapes, and carries the editing commands that act on that list. Property setters flag the
 * document as changed, while the alignment, delete, paste and ordering commands work on the shapes
 * that report themselves selected in Items. The alignment commands use the list's LastSelection as
 * the reference shape. Copy and cut fill a private clipboard; Paste later offsets, clones and adds
 * its shapes, then removes any shapes marked as cut. Selection changes from the list are relayed
 * through SelectedObjectChanged, and saving and loading go through the custom ISerializable pair
 * at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Drawing;

using EvneRia.Core;
using EvneRia.Objects;
using EvneRia.Data;


namespace EvneRia.Core
{
	/// <summary>
	/// Marked serializable but written and read through GetObjectData and the SerializationInfo
	/// constructors, so only the values named there survive a save; page settings, the dirty flag,
	/// the design-mode flag and the undo list are not stored.
	/// </summary>
	[Serializable,System.Runtime.InteropServices.ComVisible(true)]
	public class Document : ISerializable
	{
		#region Private Fields(Members)
			/// <summary>
			/// This initializer runs before every constructor, including the loading one, so a
			/// document starts with this name until a constructor or setter replaces it.
			/// </summary>
			private string _name = "default document";
			/// <summary>
			/// Optional; IsDataBound treats a null or invalid source as unbound.
			/// </summary>
			private DataSource _dataSource;
			
			/// <summary>
			/// Not written by GetObjectData; a loaded document gets true again from this
			/// initializer because the loading constructor chains to the default one.
			/// </summary>
			[NonSerialized]
			private bool _designMode = true;
			
			/// <summary>
			/// Set by the property setters through SetDirtyFlag; constructors write fields
			/// directly, so a new or freshly loaded document reports false.
			/// </summary>
			private bool _isDirty;
			/// <summary>
			/// Height and Width start at 50 in Defaults and are saved as ints.
			/// </summary>
			private int _height;
			private int _width;
			/// <summary>
			/// Shape list; Defaults creates it and hooks its selection event, and loading replaces
			/// it with the stored list.
			/// </summary>
			private GraphicsList _items;
	        /// <summary>
	        /// Filled from the printer by Defaults and not saved, so a loaded document takes the
	        /// page info of the printer current at load time.
	        /// </summary>
	        private PageSettings _pageSetting;
	        private bool _multipage;
	        private bool _cutoff;
	        private string _duplex;
	        /// <summary>
	        /// Margins and spacing are compared with exact float equality in their setters, so any
	        /// change, however small, marks the document dirty.
	        /// </summary>
	        private float _marginTop;
	        private float _marginLeft;
	        private float _colSpace;
	        private float _rowSpace;
	        /// <summary>
	        /// Saved under the key Copies; the loader reads the same key.
	        /// </summary>
	        private int _printCopies;
	        /// <summary>
	        /// Saved under the key Columns; the loader reads the same key.
	        /// </summary>
	        private int _printColumns;
	        
		#endregion
		
		#region Constructor
	        /// <summary>
	        /// Snapshots stored by setToUndoList; the code here only adds to it, so it grows with
	        /// each distinct state.
	        /// </summary>
	        private List<Document> undoRedo = new List<Document>(); 
	        public Document lastDocument = null;
	        
			/// <summary>
			/// Also run first by the loading constructor, so the list, its event hookup and the
			/// page settings are set up before stored values overwrite them.
			/// </summary>
			public Document()
			{
				Defaults();
			}
			
			/// <summary>
			/// The name is assigned after Defaults and straight to the field, so the dirty flag and
			/// window title are untouched.
			/// </summary>
			public Document(string name)
			{
				Defaults();
				_name = name;
			}
			
			/// <summary>
			/// Writes fields rather than properties, so construction does not set the dirty flag.
			/// </summary>
			private void Defaults()
			{
				if(_name == "")
						_name = "default document";
	
				_height = 50;
				_width = 50;
				_items = new GraphicsList();
	            // Hooks the list's selection event so it reaches this document's own
	            // SelectedObjectChanged subscribers.
	            _items.SelectedObjectChanged += new EventHandler(_items_SelectedObjectChanged);
	            // Gives the list a back reference to its owner; the loading constructor repeats
	            // this for the list it reads.
	            _items.parentDocument = this;
	            _pageSetting = Helper.GetPrinterPageInfo();
			}
			
		#endregion	
			
		#region public Properties
		   
			/// <summary>
			/// Relays the list's event with the original sender, so subscribers see the list as
			/// sender here, while the commands in this class raise it with the document as sender.
			/// </summary>
			void _items_SelectedObjectChanged(object sender, EventArgs e)
	        {
	            OnSelectedObjectChanged(sender, e);
	        }
			public PageSettings DocPageSetting
			{
				get { return _pageSetting; }
				set { _pageSetting=value; }
			}
			
			/// <summary>
			/// Multipage, CutOff and Duplex mark the document dirty on every set, even when the
			/// value is unchanged, unlike the numeric setters below.
			/// </summary>
			public bool Multipage
			{
				get { return _multipage; }
				set { _multipage = value;SetDirtyFlag(true); }
			}
			
			public bool CutOff
			{
				get { return _cutoff; }
				set { _cutoff = value;SetDirtyFlag(true); }
			}
			
			public string Duplex
			{
				get { return _duplex; }
				set { _duplex = value; SetDirtyFlag(true); }
			}
	
			/// <summary>
			/// Height, Width, margins, spacing, copies and columns only flag the document dirty
			/// when the new value differs, so assigning the same value leaves IsDirty as it was.
			/// </summary>
			public int Height
			{
				get { return _height; }
				set 
				{	if (_height != value)
					{
						_height = value; 
						SetDirtyFlag(true);
					}
				}
			}
			
			public int Width
			{
				get { return _width; }
				set 
				{
					if(_width != value)
					{
						_width = value; 
						SetDirtyFlag(true);
					}
				}
			}
		
			/// <summary>
			/// Besides setting the dirty flag, a changed name is pushed into the main form's title
			/// when Helper.frmMain has been set; an equal name does nothing at all.
			/// </summary>
			public string Name
			{
				get { return _name; }
				set 
				{ 
					if(_name != value)
					{
						_name = value; 
						SetDirtyFlag(true);
						if (EvneRia.Core.Helper.frmMain != null)
							EvneRia.Core.Helper.frmMain.Text = "Orbitel Label Designer : " +value;
					}
				}
			}
	        
	        public float MarginTop
			{
				get { return _marginTop; }
				set 
				{
					if(_marginTop != value)
					{
						_marginTop = value; 
						SetDirtyFlag(true);
					}
				}
			}
			
			public float MarginLeft
			{
				get { return _marginLeft; }
				set 
				{
					if(_marginLeft != value)
					{
						_marginLeft = value; 
						SetDirtyFlag(true);
					}
				}
			}
	
	        public float ColSpace
			{
				get { return _colSpace; }
				set 
				{	if(_colSpace != value)
					{
						_colSpace = value; 
						SetDirtyFlag(true);
					}
				}
			}
			
			public float RowSpace
			{
				get { return _rowSpace; }
				set 
				{
					if(_rowSpace != value)
					{
						_rowSpace = value; 
						SetDirtyFlag(true);
					}
				}
			}
	        
			public int PrintCopies
			{
				get { return _printCopies; }
				set 
				{
					if(_printCopies != value)
					{
						_printCopies = value; 
						SetDirtyFlag(true);
					}
				}
			}
			
			public int PrintColumns
			{
				get { return _printColumns; }
				set 
				{
					if(_printColumns != value)
					{
						_printColumns = value; 
						SetDirtyFlag(true);
					}
				}
			}
			
			/// <summary>
			/// Replacing the list here does not mark the document dirty, hook the selection event
			/// or set the list's back reference; only Defaults hooks the event, and only Defaults
			/// and the loading constructor set the back reference.
			/// </summary>
			[ComVisible(true)]
			public GraphicsList Items
			{
				get { return _items; }
				set { _items = value; }
			}
			
			/// <summary>
			/// Setting the source does not mark the document dirty.
			/// </summary>
			public DataSource DataSource
			{
				get { return _dataSource; }
				set { _dataSource = value; }
			}
			
			public bool IsDirty
			{
				get { return _isDirty; }
			}
			/// <summary>
			/// Public, so other code can reset the flag; within this class it is only called with
			/// true.
			/// </summary>
			public void SetDirtyFlag(bool value)
			{
				_isDirty = value;
			}
			/// <summary>
			/// Adds a snapshot only when no stored snapshot compares equal to the current state
			/// through ObjectHelper&lt;Document&gt;.Compare, where 0 means equal; the loop checks
			/// every snapshot even after a match has been found.
			/// </summary>
			public void setToUndoList()
	        {
				bool exist=false;
				int compareWithSaved;
				foreach (Document saved in undoRedo)
			    {
					compareWithSaved = ObjectHelper<Document>.Compare(this, saved);
					if (compareWithSaved == 0) exist = true;
                }
				if (!exist)
				{
						// A copy keeps this state's own values; the shapes stay shared.
						undoRedo.Add((Document)MemberwiseClone());
				}
	        }
		#endregion
		
		#region public methods
			/// <summary>
			/// True only when a source is set and it reports itself valid; a null source
			/// short-circuits before IsValid is called.
			/// </summary>
			public bool IsDataBound()
			{
				if (DataSource != null && DataSource.IsValid())
					return true;
				return false;
			}
	    
	    
			/// <summary>
			/// Not saved and not part of the dirty tracking; starts true.
			/// </summary>
			public bool DesignMode
			{	
				get { return _designMode; }
				set { _designMode = value; }
			}
			
	        public event EventHandler SelectedObjectChanged;
			/// <summary>
			/// The null check skips raising when there are no subscribers; protected, so subclasses
			/// can raise it too.
			/// </summary>
			protected void OnSelectedObjectChanged(object sender, EventArgs e)
		    {
		        if (SelectedObjectChanged != null)
		            SelectedObjectChanged(sender, e);
		    }
	        #region alignment
			
	        /// <summary>
	        /// Walks Items in list order, so the result keeps the document's stacking order; it is
	        /// empty when nothing is selected.
	        /// </summary>
	        public List<DrawObject> GetSelectedObjects()
	        {
	            List<DrawObject> selectedObjects = new List<DrawObject>();
	            //get Selected objects
	            foreach (DrawObject obj in Items)
	            {
	                if (obj.Selected)
	                    selectedObjects.Add(obj);
	            }
	
	            return selectedObjects;
	        }
	        
	        
	        /// <summary>
	        /// Collects first and removes afterwards, so Items is not modified while it is being
	        /// enumerated; the event fires only when at least one shape was removed.
	        /// </summary>
	        public void DeleteSelection()
	        {
	            List<DrawObject> selectedObjects = GetSelectedObjects();
	            if (selectedObjects.Count != 0)
	            {
	                foreach (DrawObject obj in selectedObjects)
	                {
	                    Items.Remove(obj);
	                }
	                OnSelectedObjectChanged(this, EventArgs.Empty);
	            }
	        }
	        /// <summary>
	        /// Moves every selected shape except the reference (Items.LastSelection) so its left
	        /// edge matches the reference's left edge, keeping its Y and size.
	        /// </summary>
	        public void AlignSelectionLeft()
	        {
	            // Nothing moves unless the list has a reference shape; the same guard opens each
	            // alignment method.
	            if (_items.LastSelection == null) return;
	            Rectangle lastSelectionRect = new Rectangle();
	            //get Selected objects
	            List<DrawObject> selectedObjects = GetSelectedObjects();
	 
	            if (selectedObjects.Count != 0)
	            {
	
	                //get last selection rectangle
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    // Shape kinds are told apart by exact runtime type name, so a type with
	                    // any other name is neither used as reference nor moved; images are read
	                    // through the DrawRectangle cast. If the reference is not among the
	                    // selected shapes, lastSelectionRect keeps its zero origin and size.
	                    if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawRectangle)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            DrawLine line = (DrawLine)drawObj;
	                            // A line's reference box starts at its start point and takes the
	                            // absolute spans as size; e.g. start (40,10) and end (10,30) give
	                            // X 40, Y 10, width 30, height 20, anchored at the start even when
	                            // the end lies to its left.
	                            lastSelectionRect = new Rectangle(line.StartPoint.X, line.StartPoint.Y, Math.Abs(line.EndPoint.X - line.StartPoint.X), Math.Abs(line.EndPoint.Y - line.StartPoint.Y));
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawBarCode)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawEllipse)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawText")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawText)drawObj).Rectangle;
	                        }
	                    }
	                }
	                //align drawrectangle objects
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    // The reference itself stays in place; the empty branch only skips it.
	                    if (_items.LastSelection.Equals(drawObj))
	                    { }
	                    else if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                        ((DrawRectangle)drawObj).Rectangle = new Rectangle(lastSelectionRect.X, ((DrawRectangle)drawObj).Rectangle.Y, ((DrawRectangle)drawObj).Rectangle.Width, ((DrawRectangle)drawObj).Rectangle.Height);
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        DrawLine line = (DrawLine)drawObj;
	                        // Passes the offset that brings the start point to the reference's
	                        // left edge, with no vertical move; e.g. reference X 100 and start X
	                        // 130 give -30.
	                        line.Move(lastSelectionRect.X - line.StartPoint.X, 0);
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                        ((DrawBarCode)drawObj).Rectangle = new Rectangle(lastSelectionRect.X, ((DrawBarCode)drawObj).Rectangle.Y, ((DrawBarCode)drawObj).Rectangle.Width, ((DrawBarCode)drawObj).Rectangle.Height);
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                        ((DrawEllipse)drawObj).Rectangle = new Rectangle(lastSelectionRect.X, ((DrawEllipse)drawObj).Rectangle.Y, ((DrawEllipse)drawObj).Rectangle.Width, ((DrawEllipse)drawObj).Rectangle.Height);
	                    else if (drawObj.GetType().Name == "DrawText")
	                        ((DrawText)drawObj).Location = new PointF(lastSelectionRect.X, ((DrawText)drawObj).Location.Y);
	                }
	                // Raised once after all moves, with the document as sender.
	                OnSelectedObjectChanged(this, EventArgs.Empty);
	            }
	        }
	        /// <summary>
	        /// Moves each non-reference selected shape so its right edge meets the reference's
	        /// right edge; e.g. reference X 100 and width 50 give Right 150, so a shape 30 wide
	        /// lands at X 120.
	        /// </summary>
	        public void AlignSelectionRight()
	        {
	            if (_items.LastSelection == null) return;
	            // Starts as an empty rectangle and is filled only when the loop meets the
	            // reference shape.
	            Rectangle lastSelectionRect = new Rectangle();
				
	
	            //get Selected objects
	            List<DrawObject> selectedObjects = GetSelectedObjects();

	            if (selectedObjects.Count != 0)
	            {

	                //get last selection rectangle
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawRectangle)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            DrawLine line = (DrawLine)drawObj;
	                            lastSelectionRect = new Rectangle(line.StartPoint.X, line.StartPoint.Y, Math.Abs(line.EndPoint.X - line.StartPoint.X), Math.Abs(line.EndPoint.Y - line.StartPoint.Y));
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawBarCode)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawEllipse)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawText")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawText)drawObj).Rectangle;
	                        }
	                    }
	                }
	                //align drawrectangle objects
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                	// Text shapes are positioned below by setting Location, using the width of
	                	// their Rectangle.
	                	if (_items.LastSelection.Equals(drawObj))
	                    { }
	                    else if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                        ((DrawRectangle)drawObj).Rectangle = new Rectangle(lastSelectionRect.Right - ((DrawRectangle)drawObj).Rectangle.Width, ((DrawRectangle)drawObj).Rectangle.Y, ((DrawRectangle)drawObj).Rectangle.Width, ((DrawRectangle)drawObj).Rectangle.Height);
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        DrawLine line = (DrawLine)drawObj;
	                        // The offset puts the line's end point on the reference's right edge:
	                        // reference X 100, width 50 and end X 170 give 100 - 170 + 50 = -20.
	                        line.Move(lastSelectionRect.X - line.EndPoint.X + lastSelectionRect.Width, 0);
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                        ((DrawBarCode)drawObj).Rectangle = new Rectangle(lastSelectionRect.Right - ((DrawBarCode)drawObj).Rectangle.Width, ((DrawBarCode)drawObj).Rectangle.Y, ((DrawBarCode)drawObj).Rectangle.Width, ((DrawBarCode)drawObj).Rectangle.Height);
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                        ((DrawEllipse)drawObj).Rectangle = new Rectangle(lastSelectionRect.Right - ((DrawEllipse)drawObj).Rectangle.Width, ((DrawEllipse)drawObj).Rectangle.Y, ((DrawEllipse)drawObj).Rectangle.Width, ((DrawEllipse)drawObj).Rectangle.Height);
	                    else if (drawObj.GetType().Name == "DrawText")
	                        ((DrawText)drawObj).Location = new PointF(lastSelectionRect.Right - ((DrawText)drawObj).Rectangle.Width, ((DrawText)drawObj).Location.Y);
	                }
	                OnSelectedObjectChanged(this, EventArgs.Empty);
	            }
	        }
	        
	        /// <summary>
	        /// Matches each non-reference shape's top to the reference's Y, keeping its X and size;
	        /// lines move by the gap between their start point and that Y.
	        /// </summary>
	        public void AlignSelectionTop()
	        {
	            if (_items.LastSelection == null) return;
	            Rectangle lastSelectionRect = new Rectangle();

	            //get Selected objects
	            List<DrawObject> selectedObjects = GetSelectedObjects();

	            if (selectedObjects.Count != 0)
	            {

	                //get last selection rectangle
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawRectangle)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            DrawLine line = (DrawLine)drawObj;
	                            lastSelectionRect = new Rectangle(line.StartPoint.X, line.StartPoint.Y, Math.Abs(line.EndPoint.X - line.StartPoint.X), Math.Abs(line.EndPoint.Y - line.StartPoint.Y));
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawBarCode)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawEllipse)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawText")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawText)drawObj).Rectangle;
	                        }
	                    }
	                }
	                //align drawrectangle objects
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                	if (_items.LastSelection.Equals(drawObj))
	                    { }
	                    else if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                        ((DrawRectangle)drawObj).Rectangle = new Rectangle(new Point(((DrawRectangle)drawObj).Rectangle.X, lastSelectionRect.Y), ((DrawRectangle)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        DrawLine line = (DrawLine)drawObj;
	                        line.Move(0, lastSelectionRect.Y - line.StartPoint.Y);
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                        ((DrawBarCode)drawObj).Rectangle = new Rectangle(new Point(((DrawBarCode)drawObj).Rectangle.X, lastSelectionRect.Y), ((DrawBarCode)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                        ((DrawEllipse)drawObj).Rectangle = new Rectangle(new Point(((DrawEllipse)drawObj).Rectangle.X, lastSelectionRect.Y), ((DrawEllipse)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawText")
	                        ((DrawText)drawObj).Location = new PointF(((DrawText)drawObj).Location.X, lastSelectionRect.Location.Y);
	                }
	                OnSelectedObjectChanged(this, EventArgs.Empty);
	            }
	        }
	        
	        /// <summary>
	        /// Puts each non-reference shape's bottom on the reference's bottom: reference Y 20 and
	        /// height 40 give 60, so a shape 15 high gets Y 45.
	        /// </summary>
	        public void AlignSelectionBottom()
	        {
	            if (_items.LastSelection == null) return;
	            Rectangle lastSelectionRect = new Rectangle();


	            //get Selected objects
	            List<DrawObject> selectedObjects = GetSelectedObjects();

	            if (selectedObjects.Count != 0)
	            {

	                //get last selection rectangle
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawRectangle)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            DrawLine line = (DrawLine)drawObj;
	                            lastSelectionRect = new Rectangle(line.StartPoint.X, line.StartPoint.Y, Math.Abs(line.EndPoint.X - line.StartPoint.X), Math.Abs(line.EndPoint.Y - line.StartPoint.Y));
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawBarCode)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawEllipse)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawText")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawText)drawObj).Rectangle;
	                        }
	                    }
	                }
	                //align drawrectangle objects
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    if (_items.LastSelection.Equals(drawObj))
	                    { }
	                    else if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                        ((DrawRectangle)drawObj).Rectangle = new Rectangle(new Point(((DrawRectangle)drawObj).Rectangle.X, lastSelectionRect.Y + lastSelectionRect.Height - ((DrawRectangle)drawObj).Rectangle.Height), ((DrawRectangle)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        DrawLine line = (DrawLine)drawObj;
	                        // The offset lands the line's end point on the reference bottom; e.g.
	                        // reference Y 20, height 40 and end Y 70 give 20 - 70 + 40 = -10.
	                        line.Move(0, lastSelectionRect.Y - line.EndPoint.Y + lastSelectionRect.Height);
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                        ((DrawBarCode)drawObj).Rectangle = new Rectangle(new Point(((DrawBarCode)drawObj).Rectangle.X, lastSelectionRect.Y + lastSelectionRect.Height - ((DrawBarCode)drawObj).Rectangle.Height), ((DrawBarCode)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                        ((DrawEllipse)drawObj).Rectangle = new Rectangle(new Point(((DrawEllipse)drawObj).Rectangle.X, lastSelectionRect.Y + lastSelectionRect.Height - ((DrawEllipse)drawObj).Rectangle.Height), ((DrawEllipse)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawText")
	                        ((DrawText)drawObj).Location = new PointF(((DrawText)drawObj).Location.X, lastSelectionRect.Location.Y + lastSelectionRect.Height - ((DrawText)drawObj).Rectangle.Height);
	                }
	                OnSelectedObjectChanged(this, EventArgs.Empty);
	            }
	        }
	        
	        /// <summary>
	        /// Moves shapes along X only, centring each non-reference shape on the reference's
	        /// horizontal middle while keeping its Y and size.
	        /// </summary>
	        public void AlignSelectionVCenter()
	        {
	            if (_items.LastSelection == null) return;
	            Rectangle lastSelectionRect = new Rectangle();
	            //get Selected objects
	            List<DrawObject> selectedObjects = GetSelectedObjects();

	            // Centre positions use integer division: reference X 100 and width 51 give a
	            // middle of 100 + 25 = 125, and a shape 31 wide gets X 125 - 15 = 110.
	            if (selectedObjects.Count != 0)
	            {

	                //get last selection rectangle
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawRectangle)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            DrawLine line = (DrawLine)drawObj;
	                            lastSelectionRect = new Rectangle(line.StartPoint.X, line.StartPoint.Y, Math.Abs(line.EndPoint.X - line.StartPoint.X), Math.Abs(line.EndPoint.Y - line.StartPoint.Y));
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawBarCode)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawEllipse)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawText")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawText)drawObj).Rectangle;
	                        }
	                    }
	                }
	                //align drawrectangle objects
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    if (_items.LastSelection.Equals(drawObj))
	                    { }
	                    else if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                        ((DrawRectangle)drawObj).Rectangle = new Rectangle(new Point(lastSelectionRect.Width / 2 + lastSelectionRect.X - ((DrawRectangle)drawObj).Rectangle.Width / 2, ((DrawRectangle)drawObj).Rectangle.Y), ((DrawRectangle)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        DrawLine line = (DrawLine)drawObj;
	                        // The offset moves the start point to the reference middle minus half
	                        // the line's X span; e.g. reference X 100, width 50, start 10 and end
	                        // 50 give 100 - 10 + 25 - 20 = 95, so the line runs from 105 to 145.
	                        line.Move(lastSelectionRect.X - line.StartPoint.X + lastSelectionRect.Width / 2 - Math.Abs(line.StartPoint.X - line.EndPoint.X) / 2, 0);
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                        ((DrawBarCode)drawObj).Rectangle = new Rectangle(new Point(lastSelectionRect.Width / 2 + lastSelectionRect.X - ((DrawBarCode)drawObj).Rectangle.Width / 2, ((DrawBarCode)drawObj).Rectangle.Y), ((DrawBarCode)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                        ((DrawEllipse)drawObj).Rectangle = new Rectangle(new Point(lastSelectionRect.Width / 2 + lastSelectionRect.X - ((DrawEllipse)drawObj).Rectangle.Width / 2, ((DrawEllipse)drawObj).Rectangle.Y), ((DrawEllipse)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawText")
	                        ((DrawText)drawObj).Location = new PointF(lastSelectionRect.X - ((DrawText)drawObj).Rectangle.Width / 2 + lastSelectionRect.Width / 2, ((DrawText)drawObj).Location.Y);
	                }
	                OnSelectedObjectChanged(this, EventArgs.Empty);
	            }
	        }
	        
	        /// <summary>
	        /// Moves shapes along Y only, centring each non-reference shape on the reference's
	        /// vertical middle while keeping its X and size; halves are integer, so reference Y 20
	        /// and height 41 give a middle of 40.
	        /// </summary>
	        public void AlignSelectionHCenter()
	        {
	            if (_items.LastSelection == null) return;
	            Rectangle lastSelectionRect = new Rectangle();
	
	            //get Selected objects
	            List<DrawObject> selectedObjects = GetSelectedObjects();

	            if (selectedObjects.Count != 0)
	            {

	                //get last selection rectangle
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawRectangle)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            DrawLine line = (DrawLine)drawObj;
	                            lastSelectionRect = new Rectangle(line.StartPoint.X, line.StartPoint.Y, Math.Abs(line.EndPoint.X - line.StartPoint.X), Math.Abs(line.EndPoint.Y - line.StartPoint.Y));
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawBarCode)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawEllipse)drawObj).Rectangle;
	                        }
	                    }
	                    else if (drawObj.GetType().Name == "DrawText")
	                    {
	                        if (_items.LastSelection.Equals(drawObj))
	                        {
	                            lastSelectionRect = ((DrawText)drawObj).Rectangle;
	                        }
	                    }
	                }
	                //align drawrectangle objects
	                foreach (DrawObject drawObj in selectedObjects)
	                {
	                    if (_items.LastSelection.Equals(drawObj))
	                    { }
	                    else if (drawObj.GetType().Name == "DrawRectangle" || drawObj.GetType().Name == "DrawImage")
	                        ((DrawRectangle)drawObj).Rectangle = new Rectangle(new Point(((DrawRectangle)drawObj).Rectangle.X, lastSelectionRect.Height / 2 + lastSelectionRect.Y - ((DrawRectangle)drawObj).Rectangle.Height / 2), ((DrawRectangle)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawLine")
	                    {
	                        DrawLine line = (DrawLine)drawObj;
	                        // Same scheme as the horizontal case but on Y: the start point goes to
	                        // the reference middle minus half the line's vertical span.
	                        line.Move(0, lastSelectionRect.Y - line.StartPoint.Y + lastSelectionRect.Height / 2 - Math.Abs(line.StartPoint.Y - line.EndPoint.Y) / 2);
	                    }
	                    else if (drawObj.GetType().Name == "DrawBarCode")
	                        ((DrawBarCode)drawObj).Rectangle = new Rectangle(new Point(((DrawBarCode)drawObj).Rectangle.X, lastSelectionRect.Height / 2 + lastSelectionRect.Y - ((DrawBarCode)drawObj).Rectangle.Height / 2), ((DrawBarCode)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawEllipse")
	                        ((DrawEllipse)drawObj).Rectangle = new Rectangle(new Point(((DrawEllipse)drawObj).Rectangle.X, lastSelectionRect.Height / 2 + lastSelectionRect.Y - ((DrawEllipse)drawObj).Rectangle.Height / 2), ((DrawEllipse)drawObj).Rectangle.Size);
	                    else if (drawObj.GetType().Name == "DrawText")
	                        ((DrawText)drawObj).Location = new PointF(((DrawText)drawObj).Location.X, lastSelectionRect.Y - ((DrawText)drawObj).Rectangle.Height / 2 + lastSelectionRect.Height / 2);
	                }
	                OnSelectedObjectChanged(this, EventArgs.Empty);
	            }
	        }
	        #endregion
	        
	        #region Cut Copy Paste
	        
	        /// <summary>
	        /// Stays null until the first copy or cut that finds a selection; after that it is only
	        /// replaced by a new list, never cleared.
	        /// </summary>
	        List<DrawObject> clipBoard;

	        /// <summary>
	        /// True only before any successful copy or cut; a copy with nothing selected leaves an
	        /// earlier clipboard in place.
	        /// </summary>
	        public bool ClipBoardEmpty {
				get { return (clipBoard == null); }
			}
	        
	        /// <summary>
	        /// Clones each selected shape into a fresh clipboard list; on cut, the originals stay
	        /// in Items and are only marked, and Paste is what removes them.
	        /// </summary>
	        private void CopyCutSelection(bool cut)
	        {
	            List<DrawObject> selectedObjects = GetSelectedObjects();
				
	            if(selectedObjects.Count == 0) return;
	            
	            clipBoard = new List<DrawObject>();
	            DrawObject obj;
	            foreach (DrawObject original in selectedObjects)
	            {
	            	// The clone is taken before the original is marked, so the marking happens on
	            	// the original object alone.
	            	obj = original.Clone();
	                if(cut) original.SetCutState(true);
	                clipBoard.Add(obj);
	            }
	        }
	
	        public void CopySelection()
	        {
	            CopyCutSelection(false);
	        }
	
	        public void CutSelection()
	        {
	            CopyCutSelection(true);
	        }
	
	        public void Paste()
	        {
	            // Nothing happens until something has been copied or cut.
	            if(clipBoard == null) return;
	
	            // Set all the current document's objects to not being selected
	            DrawObject obj;
	            foreach(DrawObject item in Items)
	            {
	            	item.SetSelectedState(false);
	            }
	
	            // Paste the clipboard items to the current document (with a 20 pixel offset in x and y)
	            foreach(DrawObject item in clipBoard)
	            {
	            	obj = item;
	                // The stored clipboard shape itself is moved before cloning, so offsets build
	                // up: the first paste lands 20 pixels right and down from the copied position,
	                // the second 40, and so on.
	                obj.Move(20,20);
	                // A copy is pasted, so a second paste adds new objects again.
	                obj = obj.Clone();
	                Items.Add(obj);
	            }
	            // The pasted objects are the selection now, the last one pasted (first in the list)
	            // its reference.
	            _items.LastSelection = Items[0];
	            // Raised before cut shapes are removed, so subscribers see the list while the cut
	            // originals are still in it.
	            OnSelectedObjectChanged(this, EventArgs.Empty);
	
	            // Delete any objects set to being cut
	            int i;
	            // The index steps back after each removal so the shape that slides into the freed
	            // slot is checked too; e.g. with cut shapes at 2 and 3, removing 2 moves the other
	            // to 2, and i-- lets the next pass see it.
	            for (i = 0; i < Items.Count; i++)
	            {
	                obj = Items[i];
	                if(obj.Cut) 
	                {
	                	Items.Remove(obj);
	                	i--;
	                }
	            }
	        }

	        #endregion
	        
	        #region Forward / Backward
			/// <summary>
			/// Moves the selected shapes to the start of Items, keeping their relative order, and
			/// returns whether any shape moved. E.g. [A,B,C,D] with B and D selected: the downward
			/// pass collects [D,B] leaving [A,C], and inserting each at 0 gives [B,D,A,C].
			/// </summary>
			public bool MoveSelectionToFront()
	        {
	            int total, i;
	            List<DrawObject> selectedObjects = new List<DrawObject>();
	            total = Items.Count;
	            for (i = total - 1; i >= 0; i--)  // we MUST work down!! (we're modifying the collection...)
	            {
	                if (Items[i].Selected)
	                {
	                    selectedObjects.Add(Items[i]);
	                    Items.RemoveAt(i);
	                }
	            }
	
	            // add to start of items
	            total = selectedObjects.Count;
	            for (i = 0; i < total; i++)
	            {//addrange overwrites the whole list... doesnt work
	                Items.Insert(0, selectedObjects[i]);
	            }
	
	            // False when nothing was selected, in which case Items is unchanged.
	            return total > 0;
	        }
	
	        /// <summary>
	        /// Moves the selected shapes to the end of Items, keeping their order: [A,B,C,D] with B
	        /// and D selected collects [D,B], then appending from the back of that list gives
	        /// [A,C,B,D].
	        /// </summary>
	        public bool MoveSelectionToBack()
	        {
	            int total, i;
	            List<DrawObject> selectedObjects = new List<DrawObject>();
	            total = Items.Count;
	            for (i = total - 1; i >= 0; i--)  // we MUST work down!! (we're modifying the collection...)
	            {
	                if (Items[i].Selected)
	                {
	                    selectedObjects.Add(Items[i]);
	                    Items.RemoveAt(i);
	                }
	            }
	
	            // add to end of items
	            total = selectedObjects.Count;
	            // Walks the collected list backwards because it was gathered in reverse order.
	            for (i = total - 1; i >= 0; i--)
	            {//addrange overwrites the whole list... doesnt work
	                Items.Insert(Items.Count, selectedObjects[i]);
	            }
	
	            return total > 0;
	        }
			#endregion
			
	    #endregion
	    
	    #region ISerializable implementation
	
		/// <summary>
		/// Writes fifteen named values whose keys must match the ones read by the loading
		/// constructor; DPI comes from the shared MeasureUnit.SystemDPI rather than from this
		/// document.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("Name", Name);
			info.AddValue("Height", Height);
			info.AddValue("Width", Width);
			info.AddValue("DPI", MeasureUnit.SystemDPI);
			info.AddValue("Items", this.Items);
			info.AddValue("DataSource", DataSource);
			info.AddValue("MarginTop", MarginTop);
			info.AddValue("MarginLeft", MarginLeft);
			info.AddValue("Copies", PrintCopies);
			info.AddValue("Columns", this.PrintColumns);
			info.AddValue("RowSpace", RowSpace);
			info.AddValue("ColSpace", ColSpace);
			info.AddValue("Duplex", this.Duplex);
			info.AddValue("Multipage", this.Multipage);
			info.AddValue("CutOff", this.CutOff);
		}
		
		/// <summary>
		/// Called by the serializer; it wraps the plain SerializationInfo so the typed Get&lt;T&gt;
		/// reads below can be used.
		/// </summary>
		private Document(SerializationInfo info, StreamingContext context): this(new SerializationInfoExtended(info), context)
		{ }		
		
		/// <summary>
		/// Chains to the default constructor first, so Defaults runs, then overwrites the fields
		/// straight from the stored values without touching the dirty flag.
		/// </summary>
		public Document(SerializationInfoExtended info, StreamingContext context):this()
		{
			_name = info.Get<string>("Name");
			_height = info.Get<int>("Height");
			_width = info.Get<int>("Width");
			_marginTop = info.Get<float>("MarginTop");
			_marginLeft= info.Get<float>("MarginLeft");
			_rowSpace= info.Get<float>("RowSpace");
			_colSpace= info.Get<float>("ColSpace");
			_printCopies = info.Get<int>("Copies");
			_printColumns = info.Get<int>("Columns");
			// Sets the static MeasureUnit.SystemDPI from the stored value, which affects every
			// other user of that value, not just this document.
			MeasureUnit.SystemDPI = info.Get<int>("DPI");
			// The stored list replaces the one Defaults built.
			_items = info.Get<GraphicsList>("Items");
			// Restores the back reference so the loaded list knows its owner.
			_items.parentDocument = this;
			_dataSource = info.Get<DataSource>("DataSource");
			_duplex = info.Get<string>("Duplex");
			_multipage = info.Get<bool>("Multipage");
			_cutoff = info.Get<bool>("CutOff");
		}
		#endregion      
	}
}
