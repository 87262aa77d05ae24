/*
 * The document box's scroll position, as TreePersistence stores it with the tree.
 */
using System.Drawing;

namespace App.Resources
{
    public class CursorHelper
    {
        public static Point GetScrollPoint()
        {
            return ScrollHelper.GetScrollPosition();
        }
    }
}
