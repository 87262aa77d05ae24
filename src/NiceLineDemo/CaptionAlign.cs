/*
 * Defines where a caption sits relative to its line, vertically and horizontally. The members have
 * no explicit values, so they number from zero in declaration order; for example Middle and Center
 * are both 1.
 */
using System.Windows.Forms;
using NiceLineDemo;

namespace NiceLineDemo
{
    public enum LineVerticalAlign
    {
        /// <summary>
        /// Caption on top.
        /// </summary>
        Top,
        /// <summary>
        /// Caption on middle.
        /// </summary>
        Middle,
        /// <summary>
        /// Caption on bottom.
        /// </summary>
        Bottom
    }

    public enum CaptionHorizontalAlign
    {
        /// <summary>
        /// Caption on left.
        /// </summary>
        Left,
        /// <summary>
        /// Caption on center.
        /// </summary>
        Center,
        /// <summary>
        /// Caption on right.
        /// </summary>
        Right
    }
}
