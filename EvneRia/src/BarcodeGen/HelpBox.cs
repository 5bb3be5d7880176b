/*
 * Fills a read-only, vertically scrolling help box with a summary of the designer's commands. The
 * designer part builds the text box and a Close button that is both the accept and the cancel
 * button, so Return and Escape close the box as well. The constructor then supplies the text.
 */
using System;
using System.Windows.Forms;

namespace BarcodeGen
{
    /// <summary>
    /// Lists the label designer's commands. Its Close button answers DialogResult.Yes.
    /// </summary>
    public partial class HelpBox : Form
    {
        public HelpBox()
        {
            // Creates txtHelp, so setting its Lines before this call would throw a
            // NullReferenceException.
            InitializeComponent();
            // Each string becomes one line of the box, in order. Leading spaces indent an item
            // under its heading, a deeper indent continues the item above, and an empty string
            // leaves a blank line between sections.
            txtHelp.Lines = new string[] {
                "TOOLBOX (left)",
                "  Selection: click an object to select it, drag a frame to select several; drag to move it,",
                "    drag a handle to resize it; the arrow keys move the selection.",
                "  Line, Ellipse, Rectangle: drag on the label to draw.",
                "  Free Drawing: drag to draw a free line.",
                "  Text, Bar Code: click on the label to place a text or a bar code there.",
                "  Picture: click on the label, then choose an image file; it is placed there at its own size.",
                "  Double-click an object to edit its properties.",
                "",
                "FILE",
                "  New: asks for the label's name, size in mm, sheet margins, row and column spaces,",
                "    columns, copies and print options, then opens an empty label.",
                "  Open, Close, Save, Save as: label files (*.cfl). Close asks to save changes.",
                "  Properties: the same settings for the open label.",
                "  Print: chooses the label cells of the sheet to print on, then prints.",
                "  Exit: closes the designer.",
                "",
                "EDIT",
                "  Undo, Redo: steps back or forward through the changes.",
                "  Copy, Cut, Paste, Delete: the selected objects.",
                "  Bring to front, Send to back: moves the selection above or below the others.",
                "",
                "ALIGN (right, with several objects selected)",
                "  Left, Right, Top, Bottom, Vertical Center, Horizontal Center.",
                "",
                "ZOOM",
                "  Zoom in doubles, Zoom out halves; the zoom box takes a percentage (Return applies).",
                "",
                "LABEL MENU (right click on the label)",
                "  Smooth rendering: draws shapes anti-aliased.",
                "  Show page margin: shows the page margin on the label."
            };
        }
    }
}
