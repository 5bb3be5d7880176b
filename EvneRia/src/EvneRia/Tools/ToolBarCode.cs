using System.Drawing;
using EvneRia.Attributes;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    /// <summary>
    /// Places a Code 39 bar code of the test data at the click.
    /// </summary>
    [ToolAtribute("Bar code", 6)]
    public class ToolBarCode : ToolObject
    {
        protected override int Handle
        {
            get { return 0; }
        }

        protected override DrawObject CreateObject(Point point)
        {
            return new DrawBarCode(point.X, point.Y);
        }
    }
}
