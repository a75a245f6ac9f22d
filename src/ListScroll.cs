/*
 * An attached property that, once set true on an ItemsControl, scrolls its first inner
 * ScrollViewer to the end whenever its items change. It locates that viewer through
 * WpfTreeHelper.FindChild on each change.
 */
using System.Windows;
using System.Windows.Controls;
using System.Collections.Specialized;

namespace selvovel
{
    public class ListScroll
    {
        public static readonly DependencyProperty IsEnabledProperty =
                    DependencyProperty.RegisterAttached(@"IsEnabled", typeof(bool), typeof(ListScroll), new FrameworkPropertyMetadata(false, OnIsEnabledChanged));
        public static bool GetIsEnabled(ItemsControl d)
        {
            return (bool)d.GetValue(IsEnabledProperty);
        }
        public static void SetIsEnabled(ItemsControl d, bool value)
        {
            d.SetValue(IsEnabledProperty, value);
        }
        private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var value = (bool)d.GetValue(IsEnabledProperty);
            ItemsControl itemsControl = d as ItemsControl;
            // The property is ignored on targets that are not ItemsControls.
            if (itemsControl == null)
                return;
            // Only the switch to true subscribes. The handler rereads the property on every
            // change, so setting it back to false stops the scrolling without removing the
            // handler.
            if (value == true)
            {
                ((INotifyCollectionChanged)itemsControl.Items).CollectionChanged += (sender, args) =>
                {
                    var scrollviewer = WpfTreeHelper.FindChild<ScrollViewer>(itemsControl);
                    if (scrollviewer != null && GetIsEnabled(itemsControl))
                    {
                        scrollviewer.ScrollToEnd();
                    }
                };
            }
        }//end onischanged method
    }
}
