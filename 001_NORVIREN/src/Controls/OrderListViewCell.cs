using Xamarin.Forms;

namespace NORVIREN.Controls
{
    public class OrderListViewCell : ViewCell
    {
        public OrderListViewCell()
        {
            var label = new Label { VerticalTextAlignment = TextAlignment.Center };
            label.SetBinding(Label.TextProperty, ".");
            View = label;
        }
    }
}
