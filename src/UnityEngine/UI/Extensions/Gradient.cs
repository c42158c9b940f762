/*
 * Option enums for a gradient: global or local mode, and vertical, horizontal or diagonal
 * direction.
 */
using UnityEngine;

namespace UnityEngine.UI.Extensions
{
    public enum GradientMode
    {
        Global,
        Local,
    }

    public enum GradientDir
    {
        Vertical,
        Horizontal,
        /// <summary>
        /// 左上->右下漸層
        /// </summary>
        DiagonalLeftTopToRightBottom,
        /// <summary>
        /// 右上->左下漸層
        /// </summary>
        DiagonalRightTopToLeftBottom,
    }
}
