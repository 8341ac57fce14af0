/*
 * Shows one piece of content on a canvas and, when it is wider than the space inside the padding,
 * slides it left and back forever. Setting Content replaces the single child, wrapping a string in
 * a Label. Changes to content, speed, padding, Width or the child's size all call Animate. Animate
 * resets the child to the padding and starts a new scroll only when the child overflows.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace WmpTile.Controls {
    [ContentProperty("Content")]
    public class AutoScrollPanel : Canvas {

        /// <summary>
        /// Registers the four dependency properties with these defaults: six seconds for the speed,
        /// no content, zero padding and the system window text brush.
        /// </summary>
        static AutoScrollPanel() {
            ScrollingVelocityProperty = DependencyProperty.Register("ScrollingVelocity", typeof(TimeSpan), typeof(AutoScrollPanel), new UIPropertyMetadata(TimeSpan.FromSeconds(6)));
            ContentProperty = DependencyProperty.Register("Content", typeof(object), typeof(AutoScrollPanel), new UIPropertyMetadata(null));
            PaddingProperty = DependencyProperty.Register("Padding", typeof(Thickness), typeof(AutoScrollPanel), new UIPropertyMetadata(new Thickness(0)));
            ForegroundProperty = DependencyProperty.Register("Foreground", typeof(Brush), typeof(AutoScrollPanel), new UIPropertyMetadata(SystemColors.WindowTextBrush));

        }
        public static readonly DependencyProperty ScrollingVelocityProperty;
        public static readonly DependencyProperty ContentProperty;
        public static readonly DependencyProperty PaddingProperty;
        public static readonly DependencyProperty ForegroundProperty;

        public TimeSpan ScrollingVelocity {
            get {
                return (TimeSpan)GetValue(ScrollingVelocityProperty);
            }
            set {
                SetValue(ScrollingVelocityProperty, value);
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e) {
            base.OnPropertyChanged(e);

            if (e.Property == ContentProperty) {
                FrameworkElement newObject = null;
                // Only one child is kept; content that is neither a string nor an element leaves
                // the canvas empty.
                Children.Clear();
                if (e.NewValue is string) {
                    Label newLabel = new Label();
                    newLabel.Content = e.NewValue as string;
                    newLabel.Padding = new Thickness(0);
                    // The label copies the current Foreground once; later changes reach it through
                    // the Foreground branch below.
                    newLabel.Foreground = this.Foreground;
                    newObject = newLabel;
                } else if (e.NewValue is FrameworkElement) {
                    newObject = e.NewValue as FrameworkElement;
                }
                if (newObject != null) {
                    Children.Add(newObject);
                    // When the child's size changes, for example when text is measured, the scroll
                    // restarts so the distance stays correct.
                    newObject.SizeChanged += new SizeChangedEventHandler(this.OnControlSizeChanged);
                }
                Animate();
            }
            if (e.Property == ScrollingVelocityProperty || e.Property == PaddingProperty || e.Property==FrameworkElement.WidthProperty) {
                Animate();
            }
            if (e.Property == ForegroundProperty && this.Content is string) {
                (Children[0] as Label).Foreground = this.Foreground;
            }
        }

        void OnControlSizeChanged(object sender, SizeChangedEventArgs e) {
            Animate();
        }

        void Animate() {
            if (Content is FrameworkElement || Content is string) {
                FrameworkElement control = null;
                if (Children.Count > 0)
                    control = Children[0] as FrameworkElement;

                if (control != null) {
                    // Clearing the running animation lets SetLeft take effect and leaves content
                    // that now fits standing still.
                    control.BeginAnimation(LeftProperty, null);
                    SetLeft(control, Padding.Left);
                    SetTop(control, Padding.Top);
                    SetBottom(control, Padding.Bottom);
                    if (control.ActualWidth > ActualWidth - Padding.Left - Padding.Right) {
                        // The animation has no From, so it starts at the Padding.Left just set. It
                        // ends where the child's right edge sits Padding.Right inside the panel.
                        // ScrollingVelocity's seconds divide the travel, so a larger value scrolls
                        // faster. Example: child 300, panel 200, padding 5 on each side gives 300
                        // > 190, a target of -105 and a duration of (100 + 10) / 6 ≈ 18.3 s.
                        DoubleAnimation animation = new DoubleAnimation(
                            -(control.ActualWidth - ActualWidth) - Padding.Right,
                            new Duration(TimeSpan.FromSeconds((control.ActualWidth - ActualWidth + Padding.Left + Padding.Right) / ScrollingVelocity.TotalSeconds))
                        );
                        // AutoReverse with Forever makes the child sweep back and forth without
                        // stopping.
                        animation.AutoReverse = true;
                        animation.RepeatBehavior = RepeatBehavior.Forever;
                        control.BeginAnimation(LeftProperty, animation);
                    }
                }
            }
        }

        public object Content {
            get {
                return GetValue(ContentProperty);
            }
            set {
                SetValue(ContentProperty, value);
            }
        }

        public Thickness Padding {
            get {
                return (Thickness)GetValue(PaddingProperty);
            }
            set {
                SetValue(PaddingProperty, value);
            }
        }

        public Brush Foreground {
            get {
                return (Brush)GetValue(ForegroundProperty);
            }
            set {
                SetValue(ForegroundProperty, value);
            }
        }
    }
}
