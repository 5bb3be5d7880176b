/*
 * Draws an ellipse by dragging: the press adds a 1 by 1 ellipse, and ToolObject's handle 5 follows
 * the mouse until release.
 */
using System.Drawing;
using EvneRia.Attributes;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    [ToolAtribute("Ellipse", 2)]
    public class ToolEllipse : ToolObject
    {
        protected override DrawObject CreateObject(Point point)
        {
            return new DrawEllipse(point.X, point.Y, 1, 1);
        }
    }
}
