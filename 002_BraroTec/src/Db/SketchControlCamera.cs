/*
 * Base page holding an untyped Native object on which SketchControl calls TakePhoto.
 */
using Xamarin.Forms;

namespace BraroTec.Db
{
    public class SketchControlCamera : ContentPage
    {
        public object Native {get;set;}

        public SketchControlCamera()
        {
        }
    }
}
