/*
 * Shows a rating from 0 to 3 as three ImageCheckbox icons, where each icon up to the rating is
 * checked. Clicking an icon sets the rating, and the Rating setter redraws all three icons.
 */
using Xamarin.Forms;
using System;

namespace BraroTec.Helper {
    public class RatingBar : StackLayout {
        ImageCheckbox chk1,chk2,chk3;
        int _rating;
        public RatingBar() {
            Orientation = StackOrientation.Horizontal;
            Spacing = -15;
            // Tag holds the rating that the icon stands for.
            chk1 = new ImageCheckbox("rating_") { Tag = 1 , };
            chk2 = new ImageCheckbox("rating_") { Tag = 2 };
            chk3 = new ImageCheckbox("rating_") { Tag = 3 };
            chk1.Clicked += chk_Clicked;
            chk2.Clicked += chk_Clicked;
            chk3.Clicked += chk_Clicked;
            Children.Add(chk1);
            Children.Add(chk2);
            Children.Add(chk3);
        }

        /// <summary>
        /// The ImageCheckbox's own handler was subscribed first, so Checked has already flipped
        /// here; clicking icon 2 when it is unchecked gives 2, and clicking it while checked gives
        /// 1. Rating must be set first, or Checked.Value throws on null.
        /// </summary>
        void chk_Clicked(object sender, EventArgs e) {
            var chk = sender as ImageCheckbox;
            if(chk.Checked.Value) {
                Rating = chk.Tag;
            }
            else {
                Rating = chk.Tag - 1;
            }
        }

        public int Rating {
            get {
                return _rating;
            }
            set {
                // The value is stored as given; 5 checks all three icons and a negative value
                // checks none.
                _rating = value;
                chk1.Checked = _rating >= 1;
                chk2.Checked = _rating >= 2 ;
                chk3.Checked = _rating >= 3 ;
            }
        }

    }

}
