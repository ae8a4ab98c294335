/*
 * Options for a grid child's fill direction, compass position and fixed or contents-based size
 * mode.
 */
namespace de.jalveren.dynamicgridpanel.types {
    public enum FillEnum {
        none, horizontal, vertical, both
    }

    public enum PositionEnum {
        center, northwest, north, northeast, east, southeast, south, southwest, west
    }

    public enum SizeModeEnum {
        fix, contents
    }
}
