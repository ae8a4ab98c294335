/*
 * Builds panels in plain forms, without a designer, and checks the pixel bounds the layout gives
 * children. The tests cover placement in cells, the sharing of extra space, and fresh layout after
 * a resize, a text change, or a child being added or removed. They also cover sizing by contents
 * or AbsSize, how MinSize is worked out, and where the column/row editor form puts its controls.
 * The Child helper adds a plain Control and sets every per-child setting except SpanX.
 */
using System.Drawing;
using System.Windows.Forms;
using de.jalveren.dynamicgridpanel;
using de.jalveren.dynamicgridpanel.designer;
using de.jalveren.dynamicgridpanel.types;
using Xunit;

// Windows Forms controls share one display connection, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DynamicGridPanelTests
{
    public class LayoutTests
    {
        /// <summary>
        /// The control is added to the panel before its column, row, AbsSize, Position and Fill are
        /// set; SpanX stays at its default.
        /// </summary>
        static Control Child(DynamicGridPanel panel, int x, int y, Size absSize, PositionEnum position, FillEnum fill = FillEnum.none)
        {
            Control c = new Control();
            panel.Controls.Add(c);
            panel.SetX(c, x);
            panel.SetY(c, y);
            panel.SetAbsSize(c, absSize);
            panel.SetPosition(c, position);
            panel.SetFill(c, fill);
            return c;
        }

        [Fact]
        public void PlacesChildrenInTheirCellsAndSharesExtraSpace()
        {
            Form form = new Form { ClientSize = new Size(300, 201) };
            // MinX lifts column 1's 0 minimum to 10; the rows are weight 0 alike, yet their 131
            // free pixels split 65 each, and the odd pixel stays free.
            DynamicGridPanel panel = new DynamicGridPanel { Dock = DockStyle.Fill, MinX = 10 };
            panel.ColumnRow = new ColumnRowProperties(
                new[] { new RowProperty(0, 30), new RowProperty(0, 40) },
                new[] { new ColumnProperty(0, 50), new ColumnProperty(1, 0), new ColumnProperty(3, 20) });
            form.Controls.Add(panel);

            Control cell = Child(panel, 0, 0, new Size(40, 20), PositionEnum.northwest);
            Control span = Child(panel, 1, 0, new Size(30, 20), PositionEnum.north, FillEnum.horizontal);
            // SpanX 1 adds one column, so the child covers columns 1 and 2, from x 50 to 300: 250
            // wide with horizontal fill, while its height stays 20.
            panel.SetSpanX(span, 1);
            // Fill both ignores the 5x5 AbsSize, so the child takes all of cell (0, 1): x 0, y
            // 30+65 = 95, 50 by 40+65 = 105.
            Control fill = Child(panel, 0, 1, new Size(5, 5), PositionEnum.center, FillEnum.both);
            Control corner = Child(panel, 2, 1, new Size(10, 10), PositionEnum.southeast);

            // columns 50, 10+55, 20+165 (220 free px by weight 1:3); rows 30+65, 40+65, 1 px left
            Assert.Equal(new Rectangle(0, 0, 40, 20), cell.Bounds);
            Assert.Equal(new Rectangle(50, 0, 250, 20), span.Bounds);
            Assert.Equal(new Rectangle(0, 95, 50, 105), fill.Bounds);
            // Southeast puts the 10x10 child in the bottom-right corner of cell (2, 1), which ends
            // at x 300 and y 30+65+40+65 = 200.
            Assert.Equal(new Rectangle(290, 190, 10, 10), corner.Bounds);
            Assert.Equal(0, panel.DynamicGrid.FreeSpaceX);
            Assert.Equal(1, panel.DynamicGrid.FreeSpaceY);
        }

        [Fact]
        public void LaysOutAgainOnResizeTextChangeAndChildAddedOrRemoved()
        {
            Form form = new Form { ClientSize = new Size(400, 100) };
            DynamicGridPanel panel = new DynamicGridPanel { Dock = DockStyle.Fill };
            form.Controls.Add(panel);
            Label label = new Label { Text = "a" };
            panel.Controls.Add(label);
            panel.SetSizeMode(label, SizeModeEnum.contents);
            // Without ColumnRow set, the panel's single column spans all 400 px and the label sits
            // centered in it.
            Assert.Equal(200 - label.Width / 2, label.Left);

            // Resizing the form lays the panel out again, so the center moves to 300.
            form.ClientSize = new Size(600, 100);
            Assert.Equal(300 - label.Width / 2, label.Left);

            int narrow = label.Width;
            // In contents mode the longer text widens the label, and the layout centers the new
            // width.
            label.Text = "a much longer text";
            Assert.True(label.Width > narrow);
            Assert.Equal(300 - label.Width / 2, label.Left);

            // a child added without a cell goes to the column after the occupied ones
            Control other = new Control();
            panel.Controls.Add(other);
            Assert.Equal(1, panel.GetX(other));
            // The width the test expects for column 0 once the new child takes column 1; the label
            // stays centered in it.
            int column = label.Width + (600 - label.Width - 5) / 2;
            Assert.Equal(column / 2 - label.Width / 2, label.Left);

            panel.Controls.Remove(other);
            // With the child gone the grid is one column again and the label is back at the
            // center.
            Assert.Equal(300 - label.Width / 2, label.Left);
        }

        [Fact]
        public void SizesChildrenByContentsOrAbsSize()
        {
            Form form = new Form();
            DynamicGridPanel inner = new DynamicGridPanel();
            Child(inner, 0, 0, new Size(40, 30), PositionEnum.northwest);
            Child(inner, 1, 1, new Size(10, 10), PositionEnum.northwest);
            // The outer panel starts at zero size and is not docked.
            DynamicGridPanel panel = new DynamicGridPanel { Size = Size.Empty };
            Button button = new Button { Text = "Ok" };
            panel.Controls.Add(button);
            panel.SetX(button, 0);
            panel.SetAbsSize(button, new Size(33, 44));
            panel.SetSizeMode(button, SizeModeEnum.contents);
            panel.Controls.Add(inner);
            panel.SetX(inner, 1);
            panel.SetSizeMode(inner, SizeModeEnum.contents);
            form.Controls.Add(panel);
            // Forces the layout to run now instead of waiting for the form to show.
            panel.PerformLayout();

            // Contents mode ignores the 33x44 AbsSize; the button is sized from its contents and
            // grows when the caption grows.
            Assert.True(button.Width >= 75 && button.Height >= 23);
            int shortWidth = button.Width;
            button.Text = "A much longer caption for this button";
            Assert.True(button.Width > shortWidth);

            // the nested panel takes its MinSize: columns 40 and 10, rows 30 and 10
            Assert.Equal(new Size(50, 40), inner.Size);
            // Column 1 begins where the button ends, so column 0 is exactly as wide as the button.
            Assert.Equal(button.Width, panel.DynamicGrid.ColumnPos[1]);

            // Switching to fix applies the stored AbsSize.
            panel.SetSizeMode(button, SizeModeEnum.fix);
            Assert.Equal(new Size(33, 44), button.Size);
        }

        [Fact]
        public void MinSizeIsWhatTheChildrenNeedAndSizeAsElementsAppliesIt()
        {
            Form form = new Form();
            DynamicGridPanel panel = new DynamicGridPanel { MinX = 7, MinY = 9 };
            form.Controls.Add(panel);
            // an empty grid still has one column and one row
            Assert.Equal(new Size(7, 9), ((IDynamicGridPanelSize)panel).MinSize);
            Assert.Equal(new[] { 0 }, panel.DynamicGrid.ColumnPos);

            // the spanning child, though added first, widens its last column only by what the
            // columns lack once the single-cell child has widened the first
            Control span = Child(panel, 0, 0, new Size(30, 5), PositionEnum.northwest);
            panel.SetSpanX(span, 1);
            Child(panel, 0, 1, new Size(20, 30), PositionEnum.northwest);
            Child(panel, 2, 1, new Size(20, 30), PositionEnum.northwest);
            // Column 0 is 20 wide from its single-cell child; the 30-wide span needs 10 more,
            // which column 1 takes (above MinX 7); column 2 is 20; row 0's 5 px rises to MinY 9
            // and row 1 is 30.
            Assert.Equal(new Size(20 + 10 + 20, 9 + 30), panel.MinSize);

            // SizeAsElements resizes the panel to its MinSize, so the columns start at 0, 20 and
            // 30 and row 1 at 9.
            panel.SizeAsElements = true;
            Assert.Equal(panel.MinSize, panel.Size);
            Assert.Equal(new[] { 0, 20, 30 }, panel.DynamicGrid.ColumnPos);
            Assert.Equal(new[] { 0, 9 }, panel.DynamicGrid.RowPos);
        }

        [Fact]
        public void EditorFormLaysItsControlsOutAsItsDesignerDid()
        {
            ColumnRowEditorForm form = new ColumnRowEditorForm();
            // Showing the form runs its layout with measured label text before the positions are
            // read.
            form.Show();
            try
            {
                // a spanning list box sets its last row only after the text boxes set theirs
                Assert.Equal(147, Find(form, "DynamicGridPanel5").Height);
                Assert.Equal(25, Find(form, "textBoxMinWidth").Top);
                // empty (0, 0) rows take MinY; Mono measures the labels a pixel wider or narrower
                Assert.Equal(28, Find(form, "buttonDeleteColumns").Top);
                Assert.Equal(347, Find(form, "DynamicGridPanel4").Top);
                Assert.InRange(Find(form, "DynamicGridPanel2").Left, 287, 290);
            }
            finally
            {
                // Runs even when an assertion fails, so the form does not stay open.
                form.Close();
            }
        }

        /// <summary>
        /// Searches all descendants by Name and returns the first match; with no match, indexing
        /// the empty array throws. EditorTests imports it through using static.
        /// </summary>
        internal static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }
    }
}
