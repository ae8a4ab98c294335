/*
 * Column and row settings for the grid. Each ColumnProperty pairs a width weight with a minimum
 * width, and each RowProperty pairs a height weight with a minimum height. ColumnRowProperties
 * bundles arrays of both for the panel's ColumnRow property and its designer converters.
 */
using System;
using System.ComponentModel;

namespace de.jalveren.dynamicgridpanel.types {
    [Serializable]
    [TypeConverter(typeof(designer.ColumnPropertyConverter))]
	public class ColumnProperty : ICloneable{
		public int MinWidth;
		public int WeightX;
		/// <summary>
		/// The weight comes first and the minimum second, in this constructor and in RowProperty's
		/// alike.
		/// </summary>
		public ColumnProperty(int WeightX, int MinWidth) {
			this.MinWidth = MinWidth;
			this.WeightX = WeightX;
		}

        public object Clone() {
            return new ColumnProperty(this.WeightX, this.MinWidth);
        }
	}
    [Serializable]
    [TypeConverter(typeof(designer.RowPropertyConverter))]
    public class RowProperty : ICloneable {
		public int MinHeight;
		public int WeightY;
		public RowProperty(int WeightY, int MinHeight) {
			this.MinHeight = MinHeight;
			this.WeightY = WeightY;
		}

        public object Clone() {
            return new RowProperty(this.WeightY, this.MinHeight);
        }
	}

	[TypeConverter(typeof(designer.ColumnRowPropertiesConverter))]
	public class ColumnRowProperties : ICloneable{
		public RowProperty[]rows;
        public ColumnProperty[] columns;


		/// <summary>
		/// Stores the arrays as given, without copying.
		/// </summary>
		public ColumnRowProperties(RowProperty[]rows, ColumnProperty[]columns) {
			this.rows = rows;
			this.columns = columns;
		}

        /// <summary>
        /// Deep copy: new arrays of cloned elements, so edits to the copy leave this instance
        /// alone. Both arrays and all their elements must be non-null.
        /// </summary>
        public object Clone() {
            RowProperty[] r = new RowProperty[this.rows.Length];
            ColumnProperty[] c = new ColumnProperty[this.columns.Length];

            for (int i = 0; i < this.rows.Length; i++) {
                r[i] = (RowProperty)this.rows[i].Clone();
            }

            for (int i = 0; i < this.columns.Length; i++) {
                c[i] = (ColumnProperty)this.columns[i].Clone();
            }

            return new ColumnRowProperties(r, c);
        }
	}
}
