/*
 * Fixed layout sizes in pixels and shared UI colors for panels and buttons, with colors built from
 * 0–255 channel values through f.
 */
using UnityEngine;

namespace naichilab
{
    public static class Constants
	{
		public const int STAGEPANEL_BOTTOM_OFFSET_Y = 298;

		public const int STAGEPANEL_TOP_OFFSET_Y = 72;

		public const int TEXT_AREA_HEIGHT = 170;

		public const int RESOLUTION_X = 640;

		public const int RESOLUTION_Y = 1136;

		public const int BG_IMAGE_HEIGHT = 960;

        /// <summary>
        /// Maps a 0–255 channel value to the 0–1 range that Color expects, e.g. f(255) is 1 and
        /// f(128) is about 0.502; the float literal avoids integer division.
        /// </summary>
        static float f(int n)
        {
            return n / 255f;
        }

        public static readonly Color ColorPanelCyan = new Color(f(91),f(244),f(227));
        public static readonly Color ColorPanelYellow = new Color(f(244),f(242),f(91));
        public static readonly Color ColorWhite = new Color(f(255),f(255),f(255));

        public static readonly Color ButtonNormalColor = new Color(f(244),f(242),f(90));
        public static readonly Color ButtonHighlightedColor = new Color(f(244),f(242),f(90));
        public static readonly Color ButtonPressedColor = new Color(f(244),f(242),f(90));
        public static readonly Color ButtonDisabledColor = new Color(f(200),f(200),f(200),f(128));
        public static readonly Color ButtonDisabledColor2 = new Color(f(162),f(157),f(159),f(255));
    }
}
