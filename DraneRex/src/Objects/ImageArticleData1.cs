namespace DraneRex.Objects
{
    /// <summary>
    /// Товар, для которого на сервере есть изображение
    /// </summary>
    public class ImageArticleData1
    {
        public ImageArticleData1(string article)
        {
            Article = article;
        }

        public string Article { get; }
    }
}
