using System.Drawing;
using EvneRia.Attributes;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    /// <summary>
    /// Draws a line from the press to the release.
    /// </summary>
    [ToolAtribute("Line", 1)]
    public class ToolLine : ToolObject
    {
        protected override int Handle
        {
            get { return 2; }
        }

        protected override DrawObject CreateObject(Point point)
        {
            return new DrawLine(point.X, point.Y, point.X + 1, point.Y);
        }
    }
}
