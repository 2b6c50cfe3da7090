/*
 * A horizontal row with an optional label and a Picker that maps the picker's index to a typed
 * value list. Values fills the picker entries, SelectedItem translates between a value and an
 * index, and OnNewValue reports the user's choice. On WinPhone the choice is reported on unfocus
 * and whenever SelectedItem is set, instead of on index change.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using System;

namespace BraroTec.Helper
{
    public class OptionPicker<T> : StackLayout
    {
        public delegate void ValueChangedDelegate(T value);
        /// <summary>
        /// Static in a generic class, so one lock is shared by every instance with the same T.
        /// </summary>
        static object _lock = new object();

        public event ValueChangedDelegate OnNewValue;

        private Picker _picker;
        List<T> _values = new List<T>();

        public OptionPicker(string label, int width_label = 0, int width_picker = 0)
        {
            this.Orientation = StackOrientation.Horizontal;
            this.VerticalOptions = LayoutOptions.Start;
            this.HorizontalOptions = LayoutOptions.Start;
            
            if (!string.IsNullOrEmpty(label))
            {
                var lbl = new Label { Text = label, Style = Styles.QvmTextLabelStyle, LineBreakMode= LineBreakMode.NoWrap, VerticalOptions= LayoutOptions.Center, HorizontalOptions= LayoutOptions.Start };
                if (width_label > 0)
                    lbl.WidthRequest = width_label;
                this.Children.Add(lbl);
            }
            _picker = new Picker() { VerticalOptions = LayoutOptions.Center, HorizontalOptions = LayoutOptions.Start };
            // Android shows the label as the picker's dialog title.
            if (Device.OS == TargetPlatform.Android)
                _picker.Title = label;
            if (Device.OS == TargetPlatform.WinPhone)
                _picker.Unfocused += _picker_Unfocused;
            else
                _picker.SelectedIndexChanged += _picker_SelectedIndexChanged;
            // Without a width, both the row and the picker stretch to fill.
            if (width_picker > 0)
                _picker.WidthRequest = width_picker;
            else
            {
                this.HorizontalOptions = LayoutOptions.FillAndExpand;
                _picker.HorizontalOptions = LayoutOptions.FillAndExpand;
            }
            this.Children.Add(_picker);
        }

        public bool Enabled { set { _picker.IsEnabled = value; }}

        /// <summary>
        /// Passes default(T) when nothing is selected.
        /// </summary>
        void _picker_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (OnNewValue != null)
                OnNewValue(this.SelectedItem);
        }
        void _picker_Unfocused(object sender, FocusEventArgs e)
        {
            _picker_SelectedIndexChanged(sender, e);
        }


        public void Init(List<T> items, object selecteditem)
        {
            this.Values = items;
            // selecteditem must be castable to T.
            this.SelectedItem = (T)selecteditem;
        }

        /// <summary>
        /// These strings are shown instead of ToString() output only if set before Values is
        /// assigned. They must line up with Values by index, because SelectedItem reads _values at
        /// the picker's index.
        /// </summary>
        public List<string> ValueLabels { get; set; }
            
            
        public List<T> Values
        {
            get { return _values; }

            set
            {
                lock (_lock)
                {
                    _values = value;
                    // Entries are rebuilt from scratch, so the previous selection is cleared.
                    _picker.Items.Clear();

                    if (ValueLabels != null)
                    {
                        foreach (var v in ValueLabels)
                            _picker.Items.Add(v);
                    }
                    else if (_values != null)
                    {
                        foreach (var v in _values)
                            _picker.Items.Add(v.ToString());
                    }
                }
            }
        }
        public int SelectedIndex
        {
            get { return _picker.SelectedIndex; }
        }

        public T SelectedItem
        {
            get
            {
                lock (_lock)
                {
                    if (_picker.SelectedIndex != -1)
                    {
                        return _values[_picker.SelectedIndex];
                    }
                    else
                        return default(T);
                }
            }
            set
            {           lock (_lock)
                {
                    // A value not in the list selects the first entry. For example, with values
                    // [a, b, c], setting x selects a. With an empty list, setting index 0 can
                    // throw, and that exception is swallowed here.
                    int index = _values.FindIndex(x => x.Equals(value));
                    if (index < 0)
                        index = 0;
                    try
                    {
                        _picker.SelectedIndex = index;
                    }
                    catch (Exception)
                    {
                    }

                    // WinPhone isn't subscribed to SelectedIndexChanged, so the new value is
                    // raised here.
                    if (Device.OS == TargetPlatform.WinPhone)
                    {
                        if (OnNewValue != null)
                            OnNewValue(this.SelectedItem);
                    }
                }
            }
        }

    }
}
