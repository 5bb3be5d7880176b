using System.Drawing;
using EvneRia.Attributes;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    /// <summary>
    /// Places the text "Text" at the click.
    /// </summary>
    [ToolAtribute("Text", 5)]
    public class ToolText : ToolObject
    {
        protected override int Handle
        {
            get { return 0; }
        }

        protected override DrawObject CreateObject(Point point)
        {
            return new DrawText(point.X, point.Y, "Text");
        }
    }
}
