/*
 * Provides colors for light and dark display, choosing between them from the current user's
 * Windows AppsUseLightTheme setting. IsLightTheme reads that setting through
 * RegistryHandler.GetDWORDValueEx and keeps the answer in static fields for a two-second grace
 * period. Every color getter asks IsLightTheme on each read, yet the registry is read at most once
 * per interval. StandardColors either flips the brightness of a Windows system color in dark mode
 * or returns fixed colors. FigmaColors returns a fixed color for each theme. The helpers at the
 * end do the ARGB conversion and brightness mirroring.
 */
using Microsoft.Win32;
using System;
using System.Drawing;

namespace weldaVo.Utilities
{
    public static class ThemeManager
    {
        private const string _propertyName = "AppsUseLightTheme";
        /// <summary>
        /// The key under HKEY_CURRENT_USER where Windows keeps the per-user app theme choice.
        /// </summary>
        private const string _registryPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Themes\Personalize";

        /// <summary>
        /// The cached answer. It starts as light, matching the fallback used when the setting is
        /// missing.
        /// </summary>
        private static bool _isLightTheme = true;
        /// <summary>
        /// MinValue makes the first IsLightTheme read older than any grace period, which forces an
        /// immediate registry read.
        /// </summary>
        private static DateTime _lastChecked = DateTime.MinValue;
        /// <summary>
        /// How long a cached theme answer is reused before the registry is read again.
        /// </summary>
        private static TimeSpan _gracePeriod = TimeSpan.FromSeconds(2);

        private static bool IsLightThemeInRegistry()
        {
            // GetDWORDValueEx returns null for a missing key, a missing value or a failed read, so
            // all of these count as light.
            uint? appsUseLightTheme = RegistryHandler.GetDWORDValueEx(Registry.CurrentUser, _registryPath, _propertyName);

            if (null == appsUseLightTheme)
            {
                return true;
            }

            // Only exactly 1 means light. A stored 0, or any other number, means dark.
            if (appsUseLightTheme.Value == 1)
            {
                return true;
            }

            return false;
        }

        public static bool IsLightTheme
        {
            get
            {
                // Example: a read 0.5 s after the last check returns the cached value. A read 2.5
                // s after it reads the registry and restarts the interval.
                var timeSpan = DateTime.Now - _lastChecked;

                if (timeSpan > _gracePeriod)
                {
                    _isLightTheme = IsLightThemeInRegistry();
                    // The timestamp is taken after the read, so the interval counts from when the
                    // answer was fetched.
                    _lastChecked = DateTime.Now;
                }

                return _isLightTheme;
            }
        }

        public static bool IsDarkTheme
        {
            get
            {
                // Reads through the same cache, so it returns the opposite of whatever
                // IsLightTheme gives for that call.
                return !IsLightTheme;
            }
        }

        /// <summary>
        /// Colors tied to the Windows system palette. Some follow the user's system colors in light
        /// mode and flip their brightness in dark mode. Others swap in a fixed dark color, and a
        /// few groups use fixed colors in both themes.
        /// </summary>
        public static class StandardColors
        {
            public static Color Transparent
            {
                get
                {
                    // Alpha 0 makes this fully see-through. It does not depend on the theme.
                    return Color.FromArgb(0x00, 0x00, 0x00, 0x00);
                }
            }

            public static Color WindowText
            {
                get
                {
                    // In dark mode the system color goes through FlipBrightness, so for example a
                    // black system color becomes white. In light mode it is returned as a plain
                    // ARGB value.
                    return GetThemeColor(SystemColors.WindowText);
                }
            }

            public static Color ControlText
            {
                get
                {
                    return GetThemeColor(SystemColors.ControlText);
                }
            }

            public static Color HighlightText
            {
                get
                {
                    return GetThemeColor(SystemColors.HighlightText);
                }
            }

            public static Color ActiveBorder
            {
                get
                {
                    return GetThemeColor(SystemColors.ActiveBorder);
                }
            }

            public static Color InactiveBorder
            {
                get
                {
                    return GetThemeColor(SystemColors.InactiveBorder);
                }
            }

            public static Color WindowFrame
            {
                get
                {
                    return GetThemeColor(SystemColors.WindowFrame);
                }
            }

            public static Color ScrollBar
            {
                get
                {
                    // ScrollBar and the border, frame and text entries above all follow the flip
                    // rule. Their dark values therefore change with the user's Windows colors.
                    return GetThemeColor(SystemColors.ScrollBar);
                }
            }

            public static Color WindowClient
            {
                get
                {
                    // From here on, dark mode uses a fixed color instead of a flipped one, so dark
                    // surfaces do not depend on the system palette. Light mode here still reads
                    // the system color.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x26, 0x26, 0x26);
                    }

                    return ConvertToArgb(SystemColors.Window);
                }
            }

            public static Color ControlFace
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        // ControlFace and ButtonFace share this dark value. Changing one alone
                        // makes them differ in dark mode only.
                        return Color.FromArgb(0xFF, 0x2D, 0x2D, 0x2D);
                    }

                    return ConvertToArgb(SystemColors.Control);
                }
            }

            public static Color ButtonFace
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x2D, 0x2D, 0x2D);
                    }

                    return ConvertToArgb(SystemColors.ButtonFace);
                }
            }

            public static Color ButtonShadow
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x69, 0x69, 0x69);
                    }
                    else
                    {
                        return ConvertToArgb(SystemColors.ButtonShadow);
                    }
                }
            }

            public static Color DisabledText
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x92, 0x92, 0x92);
                    }
                    else
                    {
                        return ConvertToArgb(SystemColors.GrayText);
                    }
                }
            }

            public static Color ItemHighlight
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        // This dark value is the same one FigmaColors.ItemHighlight uses.
                        return Color.FromArgb(0xFF, 0x4D, 0x4D, 0x4D);
                    }
                    else
                    {
                        return ConvertToArgb(SystemColors.MenuHighlight);
                    }
                }
            }

            public static Color ItemSelected
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x77, 0x77, 0x77);
                    }
                    else
                    {
                        // Unlike its neighbours, this entry uses a fixed color in light mode
                        // instead of a system color, so the user's Windows palette does not affect
                        // it in either theme.
                        return Color.FromArgb(0xFF, 0xCB, 0xE3, 0xFF);
                    }
                }
            }

            public static Color HotTrack
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x00, 0x66, 0xCC);
                    }
                    else
                    {
                        // HotTrack goes back to the system color in light mode.
                        return ConvertToArgb(SystemColors.HotTrack);
                    }
                }
            }

            public static Color ButtonFaceDefault
            {
                get
                {
                    // The ButtonFace, ButtonBorder and RibbonFace groups from here down use fixed
                    // colors in both themes and ignore the Windows palette.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x33, 0x33, 0x33);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xE1, 0xE1, 0xE1);
                    }
                }
            }

            public static Color ButtonFaceHovered
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x45, 0x45, 0x45);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xE5, 0xF1, 0xFB);
                    }
                }
            }

            public static Color ButtonFacePressed
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x66, 0x66, 0x66);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xCC, 0xE4, 0xF7);
                    }
                }
            }

            public static Color ButtonBorderInactive
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x9B, 0x9B, 0x9B);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xAD, 0xAD, 0xAD);
                    }
                }
            }

            public static Color ButtonBorderHovered
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        // Hovered and pressed borders share one dark value. Only light mode tells
                        // those two states apart by border color.
                        return Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x00, 0x78, 0xD7);
                    }
                }
            }

            public static Color ButtonBorderPressed
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0xF0, 0xF0, 0xF0);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x00, 0x54, 0x99);
                    }
                }
            }

            public static Color RibbonFaceInactive
            {
                get
                {
                    // Ribbon faces in dark mode run from pressed (0x1F) through inactive (0x29) to
                    // hovered (0x3D). In light mode both hovered (0xF5) and pressed (0xE0) are
                    // darker than the white inactive face.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x29, 0x29, 0x29);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
                    }
                }
            }

            public static Color RibbonFaceHovered
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x3D, 0x3D, 0x3D);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xF5, 0xF5, 0xF5);
                    }
                }
            }

            public static Color RibbonFacePressed
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x1F, 0x1F, 0x1F);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xE0, 0xE0, 0xE0);
                    }
                }
            }
        }

        /// <summary>
        /// Fixed per-theme colors. None of them read Windows system colors, so only the
        /// AppsUseLightTheme setting changes what they return.
        /// </summary>
        public static class FigmaColors
        {
            public static Color Transparent
            {
                get
                {
                    // Fully transparent in both themes, the same as StandardColors.Transparent.
                    return Color.FromArgb(0x00, 0x00, 0x00, 0x00);
                }
            }

            // Figma Design Tokens
            public static Color WindowClient
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x3D, 0x3D, 0x3D);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
                    }
                }
            }

            public static Color ControlFace
            {
                get
                {
                    // ControlFace, ControlHovered and ControlStroke get progressively lighter in
                    // dark mode (0x31, 0x3B, 0x40). In light mode they go from 0xEE down to 0xD6.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x31, 0x31, 0x31);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xEE, 0xEE, 0xEE);
                    }
                }
            }

            public static Color ControlHovered
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x3B, 0x3B, 0x3B);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xE7, 0xE7, 0xE7);
                    }
                }
            }

            public static Color ControlStroke
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x40, 0x40, 0x40);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xD6, 0xD6, 0xD6);
                    }
                }
            }

            public static Color StrongDefault
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x9F, 0x9F, 0x9F);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x8D, 0x8D, 0x8D);
                    }
                }
            }

            public static Color StrongDisabled
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x4D, 0x4D, 0x4D);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xC8, 0xC8, 0xC8);
                    }
                }
            }

            public static Color ControlText
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x1B, 0x1B, 0x1B);
                    }
                }
            }

            public static Color TextHovered
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0xD1, 0xD1, 0xD1);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x64, 0x64, 0x64);
                    }
                }
            }

            public static Color TextPressed
            {
                get
                {
                    // TextPressed returns the same pair as StrongDefault. Change both together to
                    // keep them matched.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x9F, 0x9F, 0x9F);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x8D, 0x8D, 0x8D);
                    }
                }
            }

            public static Color TextDisabled
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x79, 0x79, 0x79);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xA3, 0xA3, 0xA3);
                    }
                }
            }

            public static Color DisabledText
            {
                get
                {
                    // This DisabledText is lighter than TextDisabled in dark mode and darker in
                    // light mode, so the two are not interchangeable.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0xD6, 0xD6, 0xD6);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x5E, 0x5E, 0x5E);
                    }
                }
            }

            public static Color AccentText
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x99, 0xEB, 0xFF);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x00, 0x3E, 0x92);
                    }
                }
            }

            public static Color TextOnAccent
            {
                get
                {
                    // Pairs black text with the brighter dark-mode accent and white text with the
                    // darker light-mode accent defined below.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x00, 0x00, 0x00);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
                    }
                }
            }

            public static Color CriticalText
            {
                get
                {
                    // CriticalText and CriticalDefault return identical pairs.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0xFF, 0x99, 0xA4);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xC4, 0x2B, 0x1C);
                    }
                }
            }

            public static Color ItemHighlight
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x4D, 0x4D, 0x4D);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xE5, 0xF3, 0xFF);
                    }
                }
            }

            public static Color ItemSelected
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x77, 0x77, 0x77);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xCC, 0xE8, 0xFF);
                    }
                }
            }

            public static Color ItemBorder
            {
                get
                {
                    // Shares its dark value with ItemSelected, so in dark mode the two cannot be
                    // told apart.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x77, 0x77, 0x77);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x99, 0xD1, 0xFF);
                    }
                }
            }

            public static Color ActiveBorder
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x49, 0x49, 0x49);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xDC, 0xDC, 0xDC);
                    }
                }
            }

            public static Color InactiveBorder
            {
                get
                {
                    if(!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x44, 0x44, 0x44);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xE1, 0xE1, 0xE1);
                    }
                }
            }

            public static Color MenuDefault
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x35, 0x35, 0x35);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xF9, 0xF9, 0xF9);
                    }
                }
            }

            public static Color ScrollSurface
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x39, 0x39, 0x39);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xF4, 0xF4, 0xF4);
                    }
                }
            }

            public static Color ButtonDefault
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x2C, 0x2C, 0x2C);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xFA, 0xFA, 0xFA);
                    }
                }
            }

            public static Color ButtonHovered
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x38, 0x38, 0x38);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xF5, 0xF5, 0xF5);
                    }
                }
            }

            public static Color ButtonPressed
            {
                get
                {
                    // ButtonPressed returns the same pair as MenuDefault.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x35, 0x35, 0x35);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xF9, 0xF9, 0xF9);
                    }
                }
            }

            public static Color StrokeOuter
            {
                get
                {
                    // StrokeOuter uses the same pair as ControlText.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x1B, 0x1B, 0x1B);
                    }
                }
            }

            public static Color StrokeInner
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x0D, 0x0D, 0x0D);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xFF, 0xFF, 0xFF);
                    }
                }
            }

            public static Color CriticalDefault
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0xFF, 0x99, 0xA4);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xC4, 0x2B, 0x1C);
                    }
                }
            }

            public static Color CriticalBackground
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x44, 0x27, 0x26);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xFD, 0xE7, 0xE9);
                    }
                }
            }

            public static Color AcrylicBackground
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x0E, 0x3D, 0x7C);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0xAD, 0xE7, 0xF5);
                    }
                }
            }

            public static Color AccentDefault
            {
                get
                {
                    // Across default, hovered and pressed, the accent darkens in dark mode and
                    // lightens in light mode.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x60, 0xCD, 0xFF);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x00, 0x5F, 0xB8);
                    }
                }
            }

            public static Color AccentHovered
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x5B, 0xBD, 0xEA);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x19, 0x6F, 0xBF);
                    }
                }
            }

            public static Color AccentPressed
            {
                get
                {
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x56, 0xAD, 0xD5);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x33, 0x7F, 0xC6);
                    }
                }
            }

            public static Color AccentSelected
            {
                get
                {
                    // Both branches return the same color, so the theme check does not change the
                    // result. Editing one branch alone makes the themes differ.
                    if (!IsLightTheme)
                    {
                        return Color.FromArgb(0xFF, 0x00, 0x78, 0xD4);
                    }
                    else
                    {
                        return Color.FromArgb(0xFF, 0x00, 0x78, 0xD4);
                    }
                }
            }
        }

        public static Color InvertColor(Color sourceColor)
        {
            // Each RGB channel is mirrored around 255 while alpha is kept. For example, (10, 200,
            // 255) becomes (245, 55, 0).
            return Color.FromArgb(
                sourceColor.A,
                255 - sourceColor.R,
                255 - sourceColor.G,
                255 - sourceColor.B
            );
        }

        public static Color FlipBrightness(Color sourceColor)
        {
            // Add 3 to the total to avoid Divide by Zero
            int total = 3;

            // total ranges from 3 for black to 768 for white.
            total += sourceColor.R;
            total += sourceColor.G;
            total += sourceColor.B;

            // factor = (768 - total) / total, which runs from 0 for white to 255 for black. The
            // three (channel + 1) values add up to total, so the new channels add up to about 768
            // - total. Overall brightness is mirrored while the ratios between channels, and so
            // the hue, are kept.
            double factor = ((256 * 3) - total);
            factor /= total;

            // White gives factor 0 and becomes black. Black gives factor 765 / 3 = 255 and becomes
            // white. Gray (128, 128, 128) gives total 387, and each channel becomes 129 * 381 /
            // 387 = 127. The int cast truncates.
            int newR = (int)((sourceColor.R + 1) * factor);
            int newG = (int)((sourceColor.G + 1) * factor);
            int newB = (int)((sourceColor.B + 1) * factor);

            // Half of any channel's overflow above 255 is spread onto the other two channels.
            // Overflow pushed onto a channel already checked is clamped at the end.
            if (newR > 255)
            {
                int excess = (newR - 255) >> 1;
                newR = 255;
                newG += excess;
                newB += excess;
            }

            if (newG > 255)
            {
                int excess = (newG - 255) >> 1;
                newR += excess;
                newG = 255;
                newB += excess;
            }

            if (newB > 255)
            {
                // Pure blue (0, 0, 255) gives total 258 and factor 510 / 258 ≈ 1.977, so (1, 1,
                // 506). Blue's excess, (506 - 255) >> 1 = 125, goes to red and green, ending at
                // (126, 126, 255).
                int excess = (newB - 255) >> 1;
                newR += excess;
                newG += excess;
                newB = 255;
            }

            // Any channel still above 255 after the spreading above is clamped to 255.
            return Color.FromArgb(
                sourceColor.A,
                Math.Min(newR, 255),
                Math.Min(newG, 255),
                Math.Min(newB, 255)
            );
        }

        /// <summary>
        /// Returns the current Color without removing the Transparency (Alpha Channel)
        /// </summary>
        public static Color ConvertToArgb(Color systemColor)
        {
            // ToArgb packs the current channel values into one int, and FromArgb(int) rebuilds an
            // unnamed color from it. The result is a fixed snapshot of a system color that
            // compares by value with other ARGB colors.
            return Color.FromArgb(systemColor.ToArgb());
        }

        public static Color GetThemeColor(Color lightColor)
        {
            // Converted first, so both branches return an unnamed ARGB color and FlipBrightness
            // works on the current channel values.
            lightColor = ConvertToArgb(lightColor);

            if (IsLightTheme)
            {
                return lightColor;
            }
            else
            {
                // Dark mode mirrors brightness instead of inverting. For example, pure blue
                // becomes (126, 126, 255), not InvertColor's (255, 255, 0).
                return FlipBrightness(lightColor);
            }
        }
    }
}
