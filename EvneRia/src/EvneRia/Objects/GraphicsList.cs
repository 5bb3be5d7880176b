/*
 * Holds the drawing's objects in z-order, with index 0 on top: Add puts new objects at the front
 * and Draw paints from the back, so the newest object lies over the others. Add and Insert wire
 * each item through PrepareObject, and selection changes from any item are raised again as the
 * list's SelectedObjectChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace EvneRia.Objects
{
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(true)]
    public class GraphicsList : List<DrawObject>
    {
        /// <summary>
        /// Left out of serialization, so in a deserialized list this field is null until it is set
        /// again.
        /// </summary>
        [NonSerialized]
        internal EvneRia.Core.Document parentDocument;      

        public GraphicsList()
            : base()
        {
        }

        /// <summary>
        /// This hides List.Add rather than overriding it, so a call through a
        /// List&lt;DrawObject&gt; reference, or through AddRange, skips PrepareObject and leaves
        /// the item unwired.
        /// </summary>
        public new void Add(DrawObject item)
        {
            PrepareObject(item);
            base.Insert(0, item);
        }

        void GraphicsList_propertyHandler(object obj, string message)
        {
        }

        /// <summary>
        /// Each call adds another SelectChanged subscription, so an item prepared twice reports
        /// each selection change twice.
        /// </summary>
        internal void PrepareObject(DrawObject item)
        {
            item.Parent = this;
            item.SelectChanged += new EventHandler(item_SelectChanged);

            if (item is DrawRectangle)
            {
                ((DrawRectangle)item).propertyHandler += new DrawRectangle.PropertyHandler(GraphicsList_propertyHandler);
            }
        }

        void item_SelectChanged(object sender, EventArgs e)
        {
            // The item, not the list, is passed on as sender, so handlers can tell which object
            // changed.
            OnSelectedObjectChanged(sender, e);
        }

        public new void Insert(int index, DrawObject item)
        {
            PrepareObject(item);
            base.Insert(index, item);
        }

       
        public int SelectionCount
        {
            get
            {
                int count = 0;
                foreach (DrawObject o in this)
                    if (o.Selected)
                        count++;
               return count;
            }
        }

        private DrawObject _lastSelection = null;

        public DrawObject LastSelection
        {
            get { return _lastSelection; }
            set {_lastSelection = value; }
        }        

        public void Draw(Graphics g)
        {
            int i;
            DrawObject o;
            // Walks from the last index down to 0, so index 0 is painted last and lies on top.
            // Each tracker is drawn right after its own object, so objects painted later can cover
            // it.
            for (i = this.Count - 1; i >= 0; i--)
            {
                o = this[i];
                o.Draw(g);
                if (o.Selected) 
                {
                    o.DrawTracker(g);
                }             
            }
        }

        /// <summary>
        /// index counts only selected objects, from the front. With selected items at positions 1
        /// and 3, index 1 returns the item at 3, and an index past the last selected one returns
        /// null.
        /// </summary>
        public DrawObject GetSelectedObject(int index)
        {
            int selectedIndex = -1;
            foreach (DrawObject o in this)
            {
                if (o.Selected)
                {
                    selectedIndex++;
                    if (selectedIndex == index)
                        return o;                   
                }
            }
            return null;
        }

        public void SelectInRectangle(Rectangle rectangle)
        {
            // Clearing first makes the rectangle replace the earlier selection rather than add to
            // it.
            UnselectAll();
            foreach (DrawObject o in this)
            {
                if (o.IntersectsWith(rectangle))
                    o.SetSelectedState(true);
                if (this.Count>1)
                    o.GoupSellection = true;
            }
        }
       
        public void UnselectAll()
        {
            foreach (DrawObject o in this)
            {
                o.SetSelectedState(false);
                o.GoupSellection = false;
            }
        }

        public void SelectAll()
        {
            foreach (DrawObject o in this)
            {
                o.SetSelectedState(true);
                if (this.Count > 1)
                    o.GoupSellection = true;
            }
        }

        /// <summary>
        /// Up means a y offset of -1; the other three Move methods follow the same pattern.
        /// </summary>
        public void MoveUp()
        {
            foreach (DrawObject o in this)
            {
                if (o.Selected)
                {
                    o.Move(0, -1);
                }
            }
        }

        public void MoveDown()
        {
            foreach (DrawObject o in this)
            {
                if (o.Selected)
                {
                    o.Move(0, 1);
                }
            }
        }

        public void MoveLeft()
        {
            foreach (DrawObject o in this)
            {
                if (o.Selected)
                {
                    o.Move(-1, 0);
                }
            }
        }

        public void MoveRight()
        {
            foreach (DrawObject o in this)
            {
                if (o.Selected)
                {
                    o.Move(1, 0);
                }
            }
        }

        internal void SetDirty()
        {
        }


        public event EventHandler SelectedObjectChanged;

        protected void OnSelectedObjectChanged(object sender, EventArgs e)
        {
            if (SelectedObjectChanged != null)
                SelectedObjectChanged(sender, e);
        }

    }
}
