/*
 * Holds a section's start index in MaskInfo's measured rectangles (-1 before measuring) and its
 * count.
 */
namespace Infragistics.Win.UltraWinMaskedEdit
{
    /// <summary>
    /// Class MeasureCharCache
    /// </summary>
    internal class MeasureCharCache
    {
        internal int indexInRects = -1;

        internal int length = 0;

        internal MeasureCharCache()
        {
            this.indexInRects = -1;
            this.length = 0;
        }
    }
}
