using System;
using System.Drawing;

namespace EvneRia.Attributes
{
    /// <summary>
    /// Marks a tool for the ToolBox: its description (which picks the button caption) and its
    /// place in the strip. Order must differ between tools.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true, AllowMultiple = false)]
    public class ToolAtribute : Attribute
    {
        private string _description;
        private int _order;

        public ToolAtribute(string description, int order)
        {
            _description = description;
            _order = order;
        }

        public string Description
        {
            get { return _description; }
        }

        public int Order
        {
            get { return _order; }
        }

        /// <summary>
        /// The button's icon. The tools have no art, so it is null and the button shows its
        /// caption alone.
        /// </summary>
        public Image TooBoxImage
        {
            get { return null; }
        }
    }
}
