// Stand-in for the commercial control library: a container that splits its space among its children.
using System;
using System.Windows;
using System.Windows.Controls;

namespace ActiproSoftware.Windows.Controls.Docking
{
    /// <summary>
    /// Lays its visible children out in equal parts, side by side (<see cref="System.Windows.Controls.Orientation.Horizontal"/>,
    /// the default) or one above the other (<see cref="System.Windows.Controls.Orientation.Vertical"/>).
    /// </summary>
    public class SplitContainer : Panel
    {
        /// <summary>Identifies <see cref="Orientation"/>.</summary>
        public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(
            nameof(Orientation), typeof(Orientation), typeof(SplitContainer),
            new FrameworkPropertyMetadata(Orientation.Horizontal, FrameworkPropertyMetadataOptions.AffectsMeasure));

        /// <summary>Direction in which the children follow each other.</summary>
        public Orientation Orientation
        {
            get { return (Orientation)GetValue(OrientationProperty); }
            set { SetValue(OrientationProperty, value); }
        }

        /// <inheritdoc/>
        protected override Size MeasureOverride(Size availableSize)
        {
            bool horizontal = Orientation == Orientation.Horizontal;
            int count = VisibleCount();
            Size slot = horizontal
                ? new Size(availableSize.Width / Math.Max(count, 1), availableSize.Height)
                : new Size(availableSize.Width, availableSize.Height / Math.Max(count, 1));
            double along = 0, across = 0;
            foreach (UIElement child in InternalChildren)
            {
                child.Measure(slot);
                Size desired = child.DesiredSize;
                along += horizontal ? desired.Width : desired.Height;
                across = Math.Max(across, horizontal ? desired.Height : desired.Width);
            }
            return horizontal ? new Size(along, across) : new Size(across, along);
        }

        /// <inheritdoc/>
        protected override Size ArrangeOverride(Size finalSize)
        {
            bool horizontal = Orientation == Orientation.Horizontal;
            int count = VisibleCount();
            // Each visible child gets an equal share of the length, with no splitters between
            // children, unlike Actipro's split container, which places draggable splitters between
            // its children so the user can resize them. For example, a width of 300 with three
            // visible children gives each child a slot of 100.
            double part = (horizontal ? finalSize.Width : finalSize.Height) / Math.Max(count, 1);
            double offset = 0;
            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility == Visibility.Collapsed)
                {
                    child.Arrange(new Rect());
                    continue;
                }
                child.Arrange(horizontal
                    ? new Rect(offset, 0, part, finalSize.Height)
                    : new Rect(0, offset, finalSize.Width, part));
                offset += part;
            }
            return finalSize;
        }

        private int VisibleCount()
        {
            int count = 0;
            foreach (UIElement child in InternalChildren)
            {
                if (child.Visibility != Visibility.Collapsed)
                {
                    count++;
                }
            }
            return count;
        }
    }
}
