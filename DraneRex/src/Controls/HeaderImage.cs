using Xamarin.Forms;

namespace DraneRex.Controls
{
    /// <summary>
    /// Картинка-заголовок диалогов добавления документа; размер задаёт страница.
    /// </summary>
    public class HeaderImage : Image
    {
        public HeaderImage()
        {
            Source = "Header.png";
            Aspect = Aspect.AspectFit;
        }
    }
}
