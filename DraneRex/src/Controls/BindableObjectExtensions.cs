using Xamarin.Forms;

namespace DraneRex.Controls
{
    public static class BindableObjectExtensions
    {
        /// <summary>
        /// Значение свойства, приведённое к его типу.
        /// </summary>
        public static T GetValue<T>(this BindableObject bindable, BindableProperty property)
        {
            return (T)bindable.GetValue(property);
        }
    }
}
