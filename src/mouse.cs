/*
 * Static wrappers over Unity's Input that group mouse state by kind. Nothing is stored; every
 * property reads Input anew when accessed.
 */
using UnityEngine;

public class mouse
{
    #region class:button
    public class button
    {
        #region class:pressing --按下按鈕的期間
        /// <summary>
        /// Unity's button indices are 0 for left, 1 for right and 2 for middle. pressing is true on
        /// every frame the button is held.
        /// </summary>
        public class pressing
        {
            public static bool Left
            {
                get
                {
                    return Input.GetMouseButton(0);
                }
            }

            public static bool Right
            {
                get
                {
                    return Input.GetMouseButton(1);
                }
            }

            public static bool Middle
            {
                get
                {
                    return Input.GetMouseButton(2);
                }
            }
        }//end class
        #endregion

        #region class:DownMoment --按下瞬間
        /// <summary>
        /// Down and up are true only on the frame the button changes state.
        /// </summary>
        public class DownMoment
        {
            public static bool Left
            {
                get
                {
                    return Input.GetMouseButtonDown(0);
                }
            }

            public static bool Right
            {
                get
                {
                    return Input.GetMouseButtonDown(1);
                }
            }

            public static bool Middle
            {
                get
                {
                    return Input.GetMouseButtonDown(2);
                }
            }
        }//end class
        #endregion

        #region class:UpMoment --放開瞬間
        public class UpMoment
        {
            public static bool Left
            {
                get
                {
                    return Input.GetMouseButtonUp(0);
                }
            }

            public static bool Right
            {
                get
                {
                    return Input.GetMouseButtonUp(1);
                }
            }

            public static bool Middle
            {
                get
                {
                    return Input.GetMouseButtonUp(2);
                }
            }
        }//end class
        #endregion
    }//end class
    #endregion

    #region class:position
    public class position
    {
        public static Vector2 WorldPixel
        {
            get
            {
                // Pixel coordinates of the mouse from Input.mousePosition, with the origin at the
                // bottom-left; z is dropped.
                return Input.mousePosition;
            }
        }
        public static Vector2 GUIPixel
        {
            get
            {
                // Passes WorldPixel through measure.UpDownY_Pixel.
                return measure.UpDownY_Pixel(WorldPixel);
            }
        }
        public static Vector2 GUIMax
        {
            get
            {
                return measure.PixelToMax(GUIPixel);
            }
        }
        public static Vector2 GUIMultiply
        {
            get
            {
                // Divides by the screen size, so x = 960 on a 1920-wide screen gives 0.5.
                return new Vector2(GUIPixel.x / Screen.width, GUIPixel.y / Screen.height);
            }
        }
    }
    #endregion

    #region class:wheel=滾輪
    public class wheel
    {
        public static float Delta
        {
            get
            {
                // Reads the "Mouse ScrollWheel" input axis.
                return Input.GetAxis("Mouse ScrollWheel");
            }
        }

        public static bool Rolling
        {
            get
            {
                // True on any frame with nonzero scroll.
                return Delta != 0;
            }
        }
    }
    #endregion
}
