using Android.Views;

namespace DraneRex.Dialogs
{
    public class ScaleImageViewGestureDetector : GestureDetector.SimpleOnGestureListener
    {
        private readonly ScaleImageView m_ScaleImageView;



        public ScaleImageViewGestureDetector(ScaleImageView imageView)
        {
            m_ScaleImageView = imageView;
        }

        /// <summary>
        /// On down
        /// </summary>
        /// <param name="e">E</param>
        /// <returns>
        /// A <see cref="bool"/>
        /// </returns>
        public override bool OnDown(MotionEvent e)
        {
            // Returning true here lets the detector keep tracking the gesture. Otherwise the
            // double tap is never reported.
            return true;
        }

        /// <summary>
        /// On double tap
        /// </summary>
        /// <param name="e">E</param>
        /// <returns>
        /// A <see cref="bool"/>
        /// </returns>
        public override bool OnDoubleTap(MotionEvent e)
        {
            // The zoom is centred on the tap point, with coordinates truncated to whole pixels.
            // Cutting runs after zooming.
            m_ScaleImageView.MaxZoomTo((int)e.GetX(), (int)e.GetY());
            m_ScaleImageView.Cutting();
            return true;
        }
    }
}
