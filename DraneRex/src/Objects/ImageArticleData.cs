/*
 * Wraps an article image's raw bytes; Image is set only by the constructor.
 */
namespace DraneRex.Objects
{
    /// <summary>
    /// Изображение товара (сервер)
    /// </summary>
    public class ImageArticleData
    {
        public ImageArticleData(byte[] image)
        {
            // The array itself is stored, not copied, so later changes to it show through Image.
            Image = image;
        }

        public byte[] Image { get; }
    }
}
