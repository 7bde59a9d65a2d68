/*
 * Hit-tests a point against one, two or four axis-aligned rectangles. The constructor used decides
 * how many rectangles count, and two flags record that choice. IsOverElement returns true when the
 * point lies strictly inside any counted rectangle. CirclePanel builds single-rectangle regions in
 * picture coordinates and calls IsOverElement on each mouse move.
 */
using System.Windows.Forms;
namespace EldeLix
{
    /// <summary>
    /// Summary description for Element.
    /// </summary>
    public class Element
    {
        /// <summary>
        /// The Up fields are the exclusive lower bounds and the Down fields the exclusive upper
        /// bounds, so yUp is the top edge in screen coordinates where y grows downward.
        /// </summary>
        private int xUp;
        private int xDown;
        private int yUp;
        private int yDown;
        private int xUpSecond;
        private int xDownSecond;
        private int yUpSecond;
        private int yDownSecond;
        private int xUpThird;
        private int xDownThird;
        private int yUpThird;
        private int yDownThird;
        private int xUpFourth;
        private int xDownFourth;
        private int yUpFourth;
        private int yDownFourth;
        /// <summary>
        /// Both flags false means one rectangle. The four-rectangle constructor sets only
        /// isFourElement. Rectangles that a constructor does not take stay at zero and are not
        /// tested.
        /// </summary>
        private bool isTwoElement;
        private bool isFourElement;

        public Element(int xUp, int xDown, int yUp, int yDown)
        {
            this.xDown = xDown;
            this.xUp = xUp;
            this.yUp = yUp;
            this.yDown = yDown;
            this.isTwoElement = false;
        }

        public Element(int xUp, int xDown, int yUp, int yDown, int xUpSecond, int xDownSecond, int yUpSecond, int yDownSecond)
        {
            this.xDown = xDown;
            this.xUp = xUp;
            this.yUp = yUp;
            this.yDown = yDown;
            this.xDownSecond = xDownSecond;
            this.xUpSecond = xUpSecond;
            this.yUpSecond = yUpSecond;
            this.yDownSecond = yDownSecond;
            this.isTwoElement = true;
        }
        public Element(int xUp, int xDown, int yUp, int yDown, int xUpSecond, int xDownSecond, int yUpSecond, int yDownSecond, int xUpThird, int xDownThird, int yUpThird, int yDownThird, int xUpFourth, int xDownFourth, int yUpFourth, int yDownFourth)
        {
            this.xDown = xDown;
            this.xUp = xUp;
            this.yUp = yUp;
            this.yDown = yDown;
            this.xDownSecond = xDownSecond;
            this.xUpSecond = xUpSecond;
            this.yUpSecond = yUpSecond;
            this.yDownSecond = yDownSecond;
            this.xDownThird = xDownThird;
            this.xUpThird = xUpThird;
            this.yUpThird = yUpThird;
            this.yDownThird = yDownThird;
            this.xDownFourth = xDownFourth;
            this.xUpFourth = xUpFourth;
            this.yUpFourth = yUpFourth;
            this.yDownFourth = yDownFourth;
            this.isFourElement = true;
        }

        /// <summary>
        /// Example with Element(61, 114, 58, 62): point (80, 60) returns true, while (61, 60) and
        /// (80, 62) return false because the edges themselves lie outside.
        /// </summary>
        public bool IsOverElement(int mX, int mY)
        {
            // A rectangle matches an integer point only when each Down bound is at least two above
            // its Up bound, so narrower rectangles never return true.
            if (!this.isTwoElement && !this.isFourElement)
                if (xUp < mX && xDown > mX&&yDown > mY && yUp < mY)
                    return true;
                else return false;
            else if (this.isTwoElement && !this.isFourElement)
                if ((xUp < mX && xDown > mX && yDown > mY && yUp < mY) || (xUpSecond < mX && xDownSecond > mX && yDownSecond > mY && yUpSecond < mY))
                    return true;
                else return false;
            else if (this.isFourElement)
                if ((xUp < mX && xDown > mX && yDown > mY && yUp < mY)
                    ||
                    (xUpSecond < mX && xDownSecond > mX && yDownSecond > mY && yUpSecond < mY)
                    ||
                    (xUpThird < mX && xDownThird > mX && yDownThird > mY && yUpThird < mY)
                    ||
                    (xUpFourth < mX && xDownFourth > mX && yDownFourth > mY && yUpFourth < mY))
                    return true;
                else return false;
            else return false;
        }
    }
}
