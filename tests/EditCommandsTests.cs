/*
 * Drives a DocumentSpace the way a user would and checks the document that results. Its own menu
 * and toolbar items are clicked, and DrawArea's protected mouse handlers are called by reflection.
 * The test class then checks the GraphicsList's bounds, order and selection, and the Enabled state
 * of items read from private fields. The constructor gives each test a fresh designer holding two
 * drawn rectangles with the pointer tool active, and Dispose tears the designer down. Items,
 * Bounds and Enabled re-read the current document on every call, so their results follow undo,
 * paste and close.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using EvneRia.Controls;
using EvneRia.Core;
using EvneRia.Objects;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Edit commands and the alignment buttons of DocumentSpace on a label drawn with the
    /// toolbox, as a user runs them.
    /// </summary>
    public class EditCommandsTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own designer and
        /// starts from the same two rectangles.
        /// </summary>
        private DesignerTests designer = new DesignerTests();
        private DocumentSpace space;
        private DrawArea drawArea;
        /// <summary>
        /// Kept so tests can check identity as well as bounds after reordering, undo and paste.
        /// </summary>
        private DrawRectangle first, second;

        /// <summary>
        /// Two rectangles drawn with the Rectangle tool; the second lies on top.
        /// </summary>
        public EditCommandsTests()
        {
            space = designer.Start();
            drawArea = Helper.mainDrawArea;
            // The toolbox is reached through the private tTools field; PerformClick chooses the
            // tool just as a click on its button would.
            Dialogs.Field<ToolStrip>(space, "tTools").Items["ToolRectangle"].PerformClick();
            Drag(10, 10, 50, 30);
            Drag(80, 60, 100, 100);
            // The newest object sits at index 0. The first rectangle, 10,10 to 50,30 (40x20), is
            // therefore at index 1, and the second, 80,60 20x40, is at index 0.
            first = (DrawRectangle)Items[1];
            second = (DrawRectangle)Items[0];
            // Switches back to the pointer so that later clicks and drags select and move objects
            // instead of drawing new ones.
            Dialogs.Field<ToolStrip>(space, "tTools").Items["ToolPointer"].PerformClick();
        }

        public void Dispose()
        {
            designer.Dispose();
        }

        /// <summary>
        /// Read through the current document on every use and never cached.
        /// </summary>
        private GraphicsList Items
        {
            get { return DesignerTests.CurrentDocument(space).Items; }
        }

        /// <summary>
        /// Calls the nonpublic DrawArea handler of that exact name with a left-button event: one
        /// click at x,y and a wheel delta of 0.
        /// </summary>
        private void Mouse(string handler, int x, int y)
        {
            typeof(DrawArea).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(drawArea, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
        }

        /// <summary>
        /// Sends down, move and up at the given points. With a drawing tool this draws from the
        /// first point to the second. With the pointer, a start on an object moves it by the
        /// difference, and a start on empty canvas drags a rubber band.
        /// </summary>
        private void Drag(int x1, int y1, int x2, int y2)
        {
            Mouse("OnMouseDown", x1, y1);
            Mouse("OnMouseMove", x2, y2);
            Mouse("OnMouseUp", x2, y2);
        }

        /// <summary>
        /// A drag of zero length; with the pointer it selects the object under the point, e.g.
        /// 20,15 lies in the first rectangle and 90,80 in the second.
        /// </summary>
        private void Click(int x, int y)
        {
            Drag(x, y, x, y);
        }

        /// <summary>
        /// Looks up the private ToolStripItem field of that name through Dialogs.Field, walking up
        /// the class chain.
        /// </summary>
        private bool Enabled(string item)
        {
            return Dialogs.Field<ToolStripItem>(space, item).Enabled;
        }

        /// <summary>
        /// In list order, topmost object first.
        /// </summary>
        private Rectangle[] Bounds()
        {
            return Items.Select(o => o.GetBounds()).ToArray();
        }

        [Fact]
        public void UndoRedo_TakeTheLastChangeBackAndDoItAgain()
        {
            // The drag starts inside the first rectangle and moves it by 30-20 = 10 and 40-20 =
            // 20, so it goes from 10,10 to 20,30.
            Drag(20, 20, 30, 40);
            Rectangle[] drawn = { new Rectangle(80, 60, 20, 40), new Rectangle(10, 10, 40, 20) };
            Rectangle[] moved = { new Rectangle(80, 60, 20, 40), new Rectangle(20, 30, 40, 20) };
            Assert.Equal(moved, Bounds());
            Assert.True(Enabled("mUndo") && Enabled("tUndo"));
            Assert.False(Enabled("mRedo") || Enabled("tRedo"));

            // One undo takes back only the move; both drawings remain.
            DesignerTests.Click(space, "mUndo");
            Assert.Equal(drawn, Bounds());
            Assert.True(Enabled("mRedo") && Enabled("tRedo"));

            DesignerTests.Click(space, "tRedo");
            Assert.Equal(moved, Bounds());
            Assert.False(Enabled("mRedo"));

            // Undo after redo, then back past both drawings to the empty label.
            DesignerTests.Click(space, "tUndo");
            Assert.Equal(drawn, Bounds());
            // Each of these two undos takes back one drawing, the later one first.
            DesignerTests.Click(space, "mUndo");
            DesignerTests.Click(space, "mUndo");
            Assert.Empty(Items);
            Assert.False(Enabled("mUndo") || Enabled("tUndo"));
        }

        [Fact]
        public void Undo_AfterANewChangeThatFollowedAnUndo_TakesBackOnlyThatChange()
        {
            // Removes the second rectangle and leaves that drawing available to redo; the new
            // drawings below must clear it.
            DesignerTests.Click(space, "mUndo");
            Dialogs.Field<ToolStrip>(space, "tTools").Items["ToolEllipse"].PerformClick();
            Drag(120, 10, 150, 30);
            Drag(120, 60, 150, 90);
            Assert.False(Enabled("mRedo"));

            DesignerTests.Click(space, "mUndo");

            // Only the later ellipse is gone, leaving the earlier ellipse on top of the first
            // rectangle, while the undone rectangle stays removed.
            Assert.Equal(new[] { typeof(DrawEllipse), typeof(DrawRectangle) }, Items.Select(o => o.GetType()));
        }

        [Fact]
        public void CopyPaste_AddsASelectedCopyShifted20()
        {
            // 90,80 lies inside the second rectangle (80..100, 60..100), so only it is selected.
            Click(90, 80);
            Assert.True(Enabled("mCopy") && Enabled("tCut") && Enabled("mDelete"));
            Assert.False(Enabled("mPaste"));

            DesignerTests.Click(space, "mCopy");
            Assert.True(Enabled("mPaste") && Enabled("tPaste"));
            // The copy goes to index 0 at 80+20, 60+20 = 100,80, keeping its 20x40 size.
            DesignerTests.Click(space, "tPaste");

            Assert.Equal(3, Items.Count);
            // The copy is a clone: moving the original leaves it where it was pasted.
            second.Move(5, 5);
            Assert.Equal(new Rectangle(100, 80, 20, 40), Items[0].GetBounds());
            Assert.True(Items[0].Selected && !second.Selected);
            Assert.False(Enabled("mPaste"));
            Assert.True(Enabled("mDelete"));

            // A second paste of the clipboard adds another copy, 20 further on.
            DesignerTests.CurrentDocument(space).Paste();
            // The new copy lands at 120,100 in front of the earlier copy at 100,80.
            Assert.Equal(new[] { new Rectangle(120, 100, 20, 40), new Rectangle(100, 80, 20, 40) }, Bounds().Take(2));
        }

        [Fact]
        public void CutPaste_MovesTheObjectByPastingIt()
        {
            // Selects the first rectangle at 10,10.
            Click(20, 15);
            DesignerTests.Click(space, "mCut");
            Assert.Equal(2, Items.Count);

            DesignerTests.Click(space, "mPaste");

            // The pasted object appears 20 further right and down than where the cut one stood:
            // 10,10 becomes 30,30.
            Assert.Equal(new[] { new Rectangle(30, 30, 40, 20), second.GetBounds() }, Bounds());
        }

        [Fact]
        public void Delete_RemovesTheSelection_AndUndoBringsItBack()
        {
            Click(20, 15);
            DesignerTests.Click(space, "tDelete");

            // Assert.Single returns the only item, which must be the very same second rectangle.
            Assert.Same(second, Assert.Single(Items));
            Assert.False(Enabled("mDelete") || Enabled("mCopy"));
            Assert.True(DesignerTests.CurrentDocument(space).IsDirty);

            DesignerTests.Click(space, "tUndo");
            // Undo puts the deleted rectangle back at its old place behind the second.
            Assert.Equal(new[] { second.GetBounds(), first.GetBounds() }, Bounds());
        }

        [Fact]
        public void Close_DisablesTheEditCommands()
        {
            Click(20, 15);
            DesignerTests.Click(space, "mCopy");
            // Clears the dirty flag so the close starts from a document with no unsaved changes.
            DesignerTests.CurrentDocument(space).SetDirtyFlag(false);

            DesignerTests.Click(space, "mClose");

            // Enabled serves as the predicate, so this passes only when none of the listed items
            // is enabled.
            Assert.DoesNotContain(new[] { "mUndo", "tRedo", "mCopy", "tCut", "mPaste", "tDelete", "mBringToFront", "tSendToBack" }, Enabled);
        }

        [Fact]
        public void BringToFrontAndSendToBack_ChangeTheDrawingOrder()
        {
            Click(20, 15);
            // The first rectangle, drawn earlier and so lower, moves to index 0; sending it to the
            // back restores the drawn order.
            DesignerTests.Click(space, "mBringToFront");
            Assert.Equal(new DrawObject[] { first, second }, Items);

            DesignerTests.Click(space, "tSendToBack");
            Assert.Equal(new DrawObject[] { second, first }, Items);
        }

        /// <summary>
        /// A rubber band selects both; the click on the first makes it the reference, which stays
        /// where it is. The first is 10,10 40x20; the second 80,60 20x40.
        /// </summary>
        [Theory]
        [InlineData("tsBtnLeft", 10, 60)]
        [InlineData("tsBtnRight", 30, 60)]
        [InlineData("tsBtnTop", 80, 10)]
        [InlineData("tsBtnBottom", 80, -10)]
        [InlineData("tsBtnCenter", 20, 60)]
        [InlineData("tsBtnVerticalCenter", 80, 0)]
        public void Alignment_MovesTheOthersToTheLastSelectedObject(string button, int x, int y)
        {
            // The band from 0,0 to 150,150 covers both rectangles; the one drawn last ends as the
            // last selection.
            Drag(0, 0, 150, 150);
            Assert.Same(second, Items.LastSelection);
            Click(20, 15);
            Assert.Same(first, Items.LastSelection);
            Assert.True(Dialogs.Field<ToolStrip>(space, "tsAlignment").Enabled);

            // The second moves to an edge or centre of the first, e.g. Right: 50 - 20 = 30;
            // Bottom: 30 - 40 = -10; Center: 30 - 20/2 = 20; VerticalCenter: 20 - 40/2 = 0.
            DesignerTests.Click(space, button);

            Assert.Equal(new Rectangle(10, 10, 40, 20), first.Rectangle);
            Assert.Equal(new Point(x, y), second.Rectangle.Location);
            // One undo returns the moved rectangle to 80,60, showing the alignment is a single
            // undoable step.
            DesignerTests.Click(space, "mUndo");
            Assert.Equal(new Rectangle(80, 60, 20, 40), Items[0].GetBounds());
        }
    }
}
