/*
 * A depth-first search of the visual tree below a node for the first descendant of type T. Each
 * child is checked before descending into it, and its whole subtree is searched before later
 * siblings.
 */
using System.Windows;
using System.Windows.Media;

namespace selvovel
{
    class WpfTreeHelper
    {
        public static T FindChild<T>(DependencyObject node) where T : DependencyObject
        {
            // The node itself is never returned; a null node or no match gives null.
            if (node == null) return null;
            T ret = null;
            int count = VisualTreeHelper.GetChildrenCount(node);
            for (int i = 0; i < count; i++)
            {
                DependencyObject current = VisualTreeHelper.GetChild(node, i);
                T result = current as T;
                if (result == null)
                {
                    ret = FindChild<T>(current);
                    if (ret != null)
                    {
                        break;
                    }
                }
                else
                {
                    ret = (T)current;
                    break;
                }
            }
            return ret;
        }
    }
}
