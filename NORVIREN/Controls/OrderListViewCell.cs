/*
 * List cell whose only view is a label bound to the row's item itself, through the path ".".
 */
using Xamarin.Forms;

namespace NORVIREN.Controls
{
    public class OrderListViewCell : ViewCell
    {
        public OrderListViewCell()
        {
            var label = new Label();
            label.SetBinding(Label.TextProperty, ".");
            View = label;
        }
    }
}
