/*
 * Draws a rectangle by dragging: the press adds a 1 by 1 rectangle, and ToolObject's handle 5
 * follows the mouse until release.
 */
using System.Drawing;
using EvneRia.Attributes;
using EvneRia.Objects;

namespace EvneRia.Tools
{
    [ToolAtribute("Rectangle", 4)]
    public class ToolRectangle : ToolObject
    {
        protected override DrawObject CreateObject(Point point)
        {
            return new DrawRectangle(point.X, point.Y, 1, 1);
        }
    }
}
