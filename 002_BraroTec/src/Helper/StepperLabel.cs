/*
 * A horizontal row with an optional label, a Stepper limited to min..max in steps of increment,
 * and a label showing the current value. Each value change, whether from the user or from setting
 * Value, updates the value label and raises OnNewValue. The value label shows "0" for results
 * within 0.00001 of zero.
 */
using System;
using Xamarin.Forms;

namespace BraroTec.Helper
{
    public class StepperLabel : StackLayout
    {
        public delegate void ValueChangedDelegate(double value);
        public event ValueChangedDelegate OnNewValue;

        private Stepper _stepper;
        private Label _lblValue;

        public StepperLabel(double min, double max, double increment, string label, int width_label=0)
        {
            this.Orientation = StackOrientation.Horizontal;
            this.VerticalOptions = LayoutOptions.Start;
            this.Spacing = 12;
            if (!string.IsNullOrEmpty(label))
            {
                var l = new Label { Text = label, Style = Styles.QvmTextLabelStyle };
                l.VerticalOptions = LayoutOptions.Center;
                l.HorizontalOptions = LayoutOptions.Start;
                // A width_label of 0 or less leaves the label at its natural width.
                if (width_label > 0)
                    l.WidthRequest = width_label;
                this.Children.Add(l);
            }
            _stepper = new Stepper() { VerticalOptions = LayoutOptions.Center, HorizontalOptions= LayoutOptions.Start };
            _stepper.Minimum = min;
            _stepper.Maximum = max;
            _stepper.Increment = increment;
            _stepper.ValueChanged += _stepper_ValueChanged;
            this.Children.Add(_stepper);
            // Shows the stepper's starting value before any change event has fired.
            _lblValue = new Label{ Text=_stepper.Value.ToString(), Style = Styles.QvmTextLabelStyle };
            _lblValue.VerticalOptions = LayoutOptions.Center;
            _lblValue.HorizontalOptions = LayoutOptions.Start;
            this.Children.Add(_lblValue);

        }

        public double Value
        {
            get{ return _stepper.Value;}
            // Setting a different value raises ValueChanged, so the label and OnNewValue follow.
            set { _stepper.Value = value; }
        }

        void _stepper_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            // Repeated floating-point steps can leave a tiny remainder instead of an exact zero.
            // For example, three steps of 0.1 up and three back down need not sum to 0, and this
            // shows "0" rather than a value in exponent notation.
            if (Math.Abs(_stepper.Value) < 0.00001)
                _lblValue.Text = "0";
            else
                _lblValue.Text = _stepper.Value.ToString();
            if (OnNewValue != null)
                OnNewValue(_stepper.Value);
        }

        public bool Enabled { set { _stepper.IsEnabled = value; } }
    }
}
