/*
 * Rect arithmetic for laying out inspector fields: splitting a rect into equal columns or rows, a
 * 40/60 split between label and value, and fixed indents.
 */
using UnityEngine;

public class MKDrawerHelper {
    public const int TAB_X = 35;
    public const int TAB_Y = 20;
    public const int PROPERTY_HEIGHT = 16;

    public const float WIDTH_LABEL_KOF = 0.4f;

    /// <summary>
    /// Gives column partId out of partCount equal columns; on a rect 300 wide, partCount 3 and
    /// partId 1 give a column starting 100 in and 100 wide.
    /// </summary>
    public static Rect getPartXRect(int partId, int partCount, Rect rectSource) {
        return new Rect(rectSource.x + (rectSource.width / partCount) * partId, rectSource.y, rectSource.width / partCount, rectSource.height);
    }

    public static Rect getPartYRect(int partId, int partCount, Rect rectSource) {
        return new Rect(rectSource.x, rectSource.y + (rectSource.height / partCount) * partId, rectSource.width, rectSource.height / partCount);
    }

    public static Rect getLabelRect(Rect rectSource) {
        return new Rect(rectSource.x, rectSource.y, rectSource.width * WIDTH_LABEL_KOF, rectSource.height);
    }

    /// <summary>
    /// Starts where getLabelRect ends, so the two cover the source rect with no gap: a rect 200
    /// wide gives 80 to the label and 120 to the value.
    /// </summary>
    public static Rect getValueRect(Rect rectSource) {
        return new Rect(rectSource.x + rectSource.width * WIDTH_LABEL_KOF, rectSource.y, rectSource.width * (1 - WIDTH_LABEL_KOF), rectSource.height);
    }

    /// <summary>
    /// The x indent shrinks the width by the same 35, so the right edge stays put; the y shift
    /// keeps the height, so the bottom edge moves down by 20.
    /// </summary>
    public static Rect tabRect(Rect rectSource, bool tabX, bool tabY) {
        Rect result = new Rect(rectSource);
        if (tabX) {
            result.x += TAB_X;
            result.width -= TAB_X;
        }
        if (tabY) {
            result.y += TAB_Y;
        }

        return result;
    }
}
