using System.Drawing;

namespace de.jalveren.dynamicgridpanel {
    /// <summary>
    /// Lets callers read the minimum size of a grid panel without depending on the panel class.
    /// </summary>
    public interface IDynamicGridPanelSize {
        /// <summary>
        /// Calculates the minimum size for the panel and all items within it.
        /// The main usage for this method is in combination with SizeAsElements. In this case the panels minimum
        /// is dependent on its items.
        /// </summary>
        /// <returns>An instance of <code>Size</code> containing the preferred size.</returns>
        Size MinSize {
            get;
        }
    }
}
