/*
 * Estimates single-line preferred sizes for controls by measuring their Text in their Font and
 * padding each side. The button variant also enforces a 75 by 23 minimum through Max. One shared
 * StringFormat, built once in the static constructor, keeps trailing spaces in every measurement.
 * Min and Max combine sizes component by component.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

namespace de.jalveren.dynamicgridpanel.utility {
    public class Utility{
        static StringFormat genericTextFormat;

        static Utility() {
            genericTextFormat = new StringFormat();
            // Without this flag, MeasureString ignores trailing spaces, so "OK " would measure the
            // same as "OK".
            genericTextFormat.FormatFlags |=StringFormatFlags.MeasureTrailingSpaces;
        }

        public static Size GetButtonPreferredSize(Control control) {
            // Example: if the text measures 40 by 13 and Border3DSize is 2 by 2, the margins are 8
            // and 4, giving 56 by 21; Max with 75 by 23 then yields 75 by 23.
            return Max(GetSingleLinePreferredSize(control, SystemInformation.Border3DSize.Width + 6, SystemInformation.Border3DSize.Height + 2), new Size(75, 23));
        }

        public static Size GetTextBoxPreferredSize(Control control) {
            return GetSingleLinePreferredSize(control, SystemInformation.Border3DSize.Width + 6, SystemInformation.Border3DSize.Height + 2);
        }

        public static Size GetLabelPreferredSize(Control control) {
            return GetSingleLinePreferredSize(control, 0, 0);
        }

        /// <summary>
        /// The int.MaxValue width keeps text from wrapping, Size.Ceiling rounds the float result
        /// up, and each margin is added twice, once per side. The Graphics object is disposed by
        /// the using block.
        /// </summary>
        private static Size GetSingleLinePreferredSize(Control control, int widthMargin, int heightMargin) {
            Size size;
            using (Graphics graphics = control.CreateGraphics()) {
                size = Size.Ceiling(graphics.MeasureString(control.Text, control.Font,int.MaxValue, genericTextFormat));
            }
            size.Width += widthMargin * 2;
            size.Height += heightMargin * 2;
            return size;
        }

        /// <summary>
        /// Works per component, so the result can match neither input: (10,30) and (20,5) give
        /// (20,30).
        /// </summary>
        public static Size Max(Size a, Size b) {
            return new Size(Math.Max(a.Width, b.Width), Math.Max(a.Height, b.Height));
        }

        public static Size Min(Size a, Size b) {
            return new Size(Math.Min(a.Width, b.Width), Math.Min(a.Height, b.Height));
        }
    }

}
