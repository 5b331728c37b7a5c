// Stand-in for Saitek.Branding.Mainstream.LabeledSlider, the vendor's branded slider: a caption
// above a plain Slider from 0 to 1.
using System.Windows;
using System.Windows.Controls;

namespace Saitek.Branding.Mainstream
{
    public class LabeledSlider : UserControl
    {
        private Label w_title = new Label();
        private Slider w_slider = new Slider() { Minimum = 0, Maximum = 1 };

        /// <summary>
        /// Raised with the inner Slider as sender whenever the value changes.
        /// </summary>
        public event RoutedEventHandler ValueChanged;

        public LabeledSlider()
        {
            StackPanel panel = new StackPanel();
            panel.Children.Add(w_title);
            panel.Children.Add(w_slider);
            Content = panel;

            w_slider.ValueChanged += Event_Slider_ValueChanged;
        }

        public double Value
        {
            get { return w_slider.Value; }
            set { w_slider.Value = value; }
        }

        public string Title
        {
            set { w_title.Content = value; }
        }

        private void Event_Slider_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (ValueChanged != null)
            {
                ValueChanged(w_slider, e);
            }
        }
    }
}
