/*
 * Resolves anchored rectangles into absolute positions: a rectangle's x and y are offsets measured
 * inward from the edge or centre named by a LAYOUT value inside a container size. NGSize and
 * NGRect are small mutable float holders with componentwise arithmetic. The NGRect overload of
 * Layout anchors one rectangle against a size, and the Rect overloads convert to NGRect and back.
 * The public Rect overload first anchors a parent inside the screen divided by NGG's shared ratio,
 * then anchors the child inside that parent, so results are in unscaled design units that callers
 * multiply by the ratio when drawing.
 */
using UnityEngine;

namespace NG
{
    public class NGSize
    {
        public float width;	// Width.
        public float height;	// Height.

        // 생성함수
        public NGSize()
        {
            width = 0f;
            height = 0f;
        }
        //
        public NGSize(float width, float height)
        {
            this.width = width;
            this.height = height;
        }

        //
        public static NGSize operator +(NGSize s1, NGSize s2)
        {
            // The operators build a new instance from componentwise sums or differences; neither
            // operand is changed.
            return new NGSize(s1.width + s2.width, s1.height + s2.height);
        }

        //
        public static NGSize operator -(NGSize s1, NGSize s2)
        {
            return new NGSize(s1.width - s2.width, s1.height - s2.height);
        }
    };

    public class NGRect
    {
        public float x;			// X position of the rectangle.
        public float y;			// Y position of the rectangle.
        public float width;		// Total width of the rectangle.
        public float height;	// Total height of the rectangle.

        // 생성함수
        public NGRect()
        {
            x = 0f;
            y = 0f;
            width = 0f;
            height = 0f;
        }
        //
        public NGRect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        // 연산자 오버로딩 +
        public static NGRect operator +(NGRect r1, NGRect r2)
        {
            // All four fields are added, size included, so offsetting a rectangle by another also
            // grows it unless the second one's width and height are zero.
            return new NGRect(r1.x + r2.x, r1.y + r2.y, r1.width + r2.width, r1.height + r2.height);
        }

        // 연산자 오버로딩 -
        public static NGRect operator -(NGRect r1, NGRect r2)
        {
            return new NGRect(r1.x - r2.x, r1.y - r2.y, r1.width - r2.width, r1.height - r2.height);
        }
    };

    // Graphics User Interface
    // NGGUI에서 클래스 이름은 대문자로 시작
    public class NGGUI
    {
        //
        public NGGUI()
        {
        }

        //
        public static int Add(int a, int b)
        {
            return a + b;
        }

        //
        public static int Sub(int a, int b)
        {
            return a - b;
        }
			
        //
        public enum LAYOUT
        {
            // auto layout
            LayoutLT = 0,	LeftTop = LayoutLT,		// 좌상단 
			LayoutLB,		LeftBottom = LayoutLB,  	// 좌하단
			LayoutLC,		LeftCenter = LayoutLC, 	// 좌center

			LayoutRT,		RightTop = LayoutRT,		// 우상단
			LayoutRB,		RightBottom = LayoutRB,	// 우하단
			LayoutRC,		RightCenter = LayoutRC,	// 우center

			LayoutCT,		CenterTop = LayoutCT,		// center상단
			LayoutCC,		CenterCenter = LayoutCC,	// center가운데
			LayoutCB,		CenterBottom = LayoutCB, 	// center하단
        };


        public static NGRect Layout(LAYOUT layoutType, NGRect rect, NGSize size)
        {
            // NGRect is a class, so newRect refers to the caller's object, and the rect passed in
            // is modified in place and returned. Each branch reads only axis values it has not yet
            // written, so the in-place writes do not disturb later reads.
            NGRect newRect = rect;

            // Left-top leaves the rectangle as given, since x and y are already offsets from the
            // top-left corner.
            if (layoutType == LAYOUT.LayoutLT)
            {
            }
            else if (layoutType == LAYOUT.LayoutRT)
            {
                // Right anchoring measures x inward from the right edge: container width 800, rect
                // width 100 and x 10 give 800 - 100 - 10 = 690.
                newRect.x = size.width - rect.width - rect.x;
            }
            else if (layoutType == LAYOUT.LayoutLB)
            {
                newRect.y = size.height - rect.height - rect.y;
            }
            else if (layoutType == LAYOUT.LayoutRB)
            {
                newRect.x = size.width - rect.width - rect.x;
                newRect.y = size.height - rect.height - rect.y;
            }
            else if (layoutType == LAYOUT.LayoutCT)
            {
                // Centre anchoring treats x as a shift from the centred position: (800 - 100) / 2
                // + 10 = 360.
                newRect.x = (size.width - rect.width) / 2 + rect.x;
            }
            else if (layoutType == LAYOUT.LayoutCC)
            {
                newRect.x = (size.width - rect.width) / 2 + rect.x;
                newRect.y = (size.height - rect.height) / 2 + rect.y;
            }
            else if (layoutType == LAYOUT.LayoutCB)
            {
                newRect.x = (size.width - rect.width) / 2 + rect.x;
                newRect.y = (size.height - rect.height - rect.y);
            }
            else if (layoutType == LAYOUT.LayoutLC)
            {
                newRect.y = (size.height - rect.height) / 2 + rect.y;
            }
            else if (layoutType == LAYOUT.LayoutRC)
            {
                newRect.x = size.width - rect.width - rect.x;
                newRect.y = (size.height - rect.height) / 2 + rect.y;
            }

            return newRect;
        }

        //
        public static Rect Layout(LAYOUT layoutParent, Rect rectParent, LAYOUT layout, Rect rectChild)
        {
            // Screen pixels divided by the ratio give the screen size in design units, so this
            // method works entirely before scaling.
            NGSize sizeScreen = new NGSize(Screen.width / NGG.GetRatio(), Screen.height / NGG.GetRatio());

            // This call resolves to the private Rect overload below, which anchors the parent
            // against the screen size.
            Rect rt = Layout(layoutParent, rectParent, sizeScreen);
            // The child keeps its own width and height; only x and y are derived, and any layout
            // value not matched below leaves them at 0.
            Rect newRect = new Rect (0f, 0f, rectChild.width, rectChild.height);

            if (layout == LAYOUT.LayoutLT) {
                newRect.x = rt.x + rectChild.x;
                newRect.y = rt.y + rectChild.y;
            }
            else if (layout == LAYOUT.LayoutLC)
            {
                newRect.x = rt.x + rectChild.x;
                newRect.y = rt.y + (rt.height - rectChild.height) / 2 + rectChild.y;
            }
            else if (layout == LAYOUT.LayoutLB)
            {
                newRect.x = rt.x + rectChild.x;
                newRect.y = rt.y + rt.height - rectChild.height - rectChild.y;
            }
            else if (layout == LAYOUT.LayoutRT)
            {
                newRect.x = rt.x + rt.width - rectChild.width - rectChild.x;
                newRect.y = rt.y + rectChild.y;
            }
            else if (layout == LAYOUT.LayoutRC)
            {
                newRect.x = rt.x + rt.width - rectChild.width - rectChild.x;
                newRect.y = rt.y + (rt.height - rectChild.height) / 2 + rectChild.y;
            }
            else if (layout == LAYOUT.LayoutRB)
            {
                // Example: a parent resolved to (100, 50, 400, 300) and an 80 by 40 child with
                // offsets (10, 5) give x = 100 + 400 - 80 - 10 = 410 and y = 50 + 300 - 40 - 5 =
                // 305.
                newRect.x = rt.x + rt.width - rectChild.width - rectChild.x;
                newRect.y = rt.y + rt.height - rectChild.height - rectChild.y;
            }
            else if (layout == LAYOUT.LayoutCT)
            {
                newRect.x = rt.x + (rt.width - rectChild.width) / 2 + rectChild.x;
                newRect.y = rt.y + rectChild.y;
            }
            else if (layout == LAYOUT.LayoutCC)
            {
                newRect.x = rt.x + (rt.width - rectChild.width) / 2 + rectChild.x;
                newRect.y = rt.y + (rt.height - rectChild.height) / 2 + rectChild.y;
            }
            else if (layout == LAYOUT.LayoutCB)
            {
                newRect.x = rt.x + (rt.width - rectChild.width) / 2 + rectChild.x;
                newRect.y = rt.y + rt.height - rectChild.height - rectChild.y;
            }

            return newRect;
        }

        //
        static private Rect Layout(LAYOUT layout, Rect rect, NGSize size)
        {
            // A fresh NGRect is built here, so the in-place write of the NGRect overload never
            // reaches the caller's Rect.
            NGRect src = Layout(layout, new NGRect(rect.x, rect.y, rect.width, rect.height), size);

            return new Rect(src.x, src.y, src.width, src.height);
        }
    }
}
