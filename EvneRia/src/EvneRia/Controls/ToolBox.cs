/*
 * Fills a ToolStrip with one checkable button for each type in the Tool assembly that carries
 * ToolAtribute, ordered by the attribute's Order value. Each button keeps its Type in Tag. A click
 * unchecks the other buttons, creates a fresh instance of that type as SelectedTool and raises
 * ToolChanged. Setting SelectedTool directly changes nothing on the strip and raises no event.
 */
using EvneRia.Tools;

    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    namespace EvneRia.Controls
    {

        [ComVisible(true)]
        public class ToolBox : ToolStrip
        {
            #region Variables
            private Tool _SelectedTool;
            /// <summary>
            /// Backing delegate for ToolChanged, updated without locks by the event accessors.
            /// </summary>
            private System.EventHandler toolChangedHandler;
            private IContainer components = null;
            #endregion
            #region Constructor

            public ToolBox()
            {
                this.InitializeComponent();
                this.AddButtons();
            }

            #endregion
            #region Public Properties

            public Tool SelectedTool
            {
                get
                {
                    return this._SelectedTool;
                }
                set
                {
                    this._SelectedTool = value;
                }
            }

            #endregion
            /// <summary>
            /// Registers with the container before building the buttons, so the container disposes
            /// the strip along with itself.
            /// </summary>
            public ToolBox(IContainer container)
            {
                container.Add(this);
                this.InitializeComponent();
                this.AddButtons();
            }

            private void AddButtons()
            {
                // Clearing first keeps a second run from duplicating buttons.
                base.Items.Clear();
                // Only types in the assembly that defines Tool are scanned.
                Assembly assembly = Assembly.GetAssembly(typeof(Tool));
                Type[] types = assembly.GetTypes();
                SortedList<int, ToolStripButton> list = new SortedList<int, ToolStripButton>();


                foreach (Type type in types)
                {
                    // With inherit set to true, a subclass of a tagged type also gets a button
                    // carrying its base's attribute. Only the first attribute found is used.
                    object[] customAttributes = type.GetCustomAttributes(typeof(Attributes.ToolAtribute), true);
                    if (customAttributes.Length != 0)
                    {

                        Attributes.ToolAtribute attribute = customAttributes[0] as Attributes.ToolAtribute;
                        ToolStripButton btn = new ToolStripButton("");
                        btn.ToolTipText = attribute.Description;
                        if (attribute.TooBoxImage != null)
                            btn.Image = attribute.TooBoxImage;

                        btn.Name = type.Name;
                        btn.CheckOnClick = true;
                        btn.Tag = type;
                        btn.Click += new System.EventHandler(btn_Click);
                        // SortedList orders the buttons by Order. Two tools with the same Order
                        // make Add throw ArgumentException, and the constructor then fails.
                        list.Add(attribute.Order, btn);
                    }
                }
                foreach (ToolStripButton btn in list.Values)
                {


                    btn.Padding = new Padding(5);
                    btn.ImageScaling = ToolStripItemImageScaling.None;
                    btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    btn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
                    btn.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText;
                    // The caption comes from the tooltip description. A description not matched
                    // below leaves the button with empty text, showing only its image.
                    if (btn.ToolTipText == "Pointer")
                        btn.Text = "Selection";
                    if (btn.ToolTipText == "Line")
                        btn.Text = "Line";
                    if (btn.ToolTipText == "Ellipse")
                        btn.Text = "Ellipse";
                    if (btn.ToolTipText == "Free drawing")
                        btn.Text = "Free Drawing";
                    if (btn.ToolTipText == "Rectangle")
                        btn.Text = "Rectangle";
                    if (btn.ToolTipText == "Text")
                        btn.Text = "Text";                   
                    if (btn.ToolTipText == "Bar code")
                        btn.Text = "Bar Code";
                    if (btn.ToolTipText == "Picture")
                        btn.Text = "Picture";
                    base.Items.Add(btn);
                }
            }

            private void btn_Click(object sender, EventArgs e)
            {
                // Every item is cast to ToolStripButton, which holds because AddButtons adds
                // nothing else.
                foreach (ToolStripButton btn in base.Items)
                {
                    if (btn != sender)
                    {
                        btn.Checked = false;
                    }
                }
                // Tag holds the Type stored by AddButtons. That type needs a public parameterless
                // constructor and must derive from Tool, or this line throws. Clicking the checked
                // button unchecks it through CheckOnClick, yet still selects a fresh tool.
                this.SelectedTool = (Tool)Activator.CreateInstance((Type)((ToolStripButton)sender).Tag);
                if (this.toolChangedHandler != null)
                {
                    this.toolChangedHandler(this, e);
                }
            }

            #region Events


            public event EventHandler ToolChanged
            {
                // Compare-and-swap loop: it combines the handler onto the value it read and
                // retries if another thread replaced the field in the meantime, so no subscription
                // is lost.
                add
                {
                    EventHandler handler = this.toolChangedHandler;
                    EventHandler previous;
                    do
                    {
                        previous = handler;
                        EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                        handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.toolChangedHandler, combined, previous);
                    }
                    while (handler != previous);
                }
                // Uses the same retry loop for removal.
                remove
                {
                    EventHandler handler = this.toolChangedHandler;
                    EventHandler previous;
                    do
                    {
                        previous = handler;
                        EventHandler remaining = (EventHandler)Delegate.Remove(previous, value);
                        handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref this.toolChangedHandler, remaining, previous);
                    }
                    while (handler != previous);
                }
            }

            #endregion

            protected override void Dispose(bool disposing)
            {
                if (disposing && (this.components != null))
                {
                    this.components.Dispose();
                }
                base.Dispose(disposing);
            }

            /// <summary>
            /// Creating the container here gives Dispose something to release.
            /// </summary>
            private void InitializeComponent()
            {
                this.components = new System.ComponentModel.Container();
            }
        }
    }
