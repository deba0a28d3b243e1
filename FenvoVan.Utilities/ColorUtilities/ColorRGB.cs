/*
 * Holds a mutable RGBA color as four byte fields and converts to and from System.Drawing.Color. It
 * also builds colors from hue, saturation and lightness given as fractions from 0 to 1, and the H,
 * S and L properties read those values back through Color's own conversions.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FenvoVan.Utilities.ColorUtilities
{
    public class ColorRGB
    {
        public byte R;
        public byte G;
        public byte B;
        public byte A;

        /// <summary>
        /// A new instance is opaque white.
        /// </summary>
        public ColorRGB()
        {
            R = 255;
            G = 255;
            B = 255;
            A = 255;
        }

        public ColorRGB(Color value)
        {
            this.R = value.R;
            this.G = value.G;
            this.B = value.B;
            this.A = value.A;
        }
        public static implicit operator Color(ColorRGB rgb)
        {
            Color c = Color.FromArgb(rgb.A, rgb.R, rgb.G, rgb.B);
            return c;
        }
        public static explicit operator ColorRGB(Color c)
        {
            return new ColorRGB(c);
        }

        public static ColorRGB FromHSL(double H, double S, double L)
        {
            return FromHSLA(H, S, L, 1.0);
        }

        /// <summary>
        /// Expects H, S, L and A between 0 and 1. Only A is clamped, and only from above, so a
        /// channel that scales outside 0 to 255 makes Convert.ToByte throw OverflowException.
        /// </summary>
        public static ColorRGB FromHSLA(double H, double S, double L, double A)
        {
            if (A > 1.0)
            {
                A = 1.0;
            }
            double q;
            double r = L;
            double g = L;
            double b = L;
            if (L <= 0.5)
            {
                q = L * (1.0 + S);
            }
            else
            {
                q = L + S - (L * S);
            }
            // With L of zero, q is zero and every channel stays at L, giving black. With S of
            // zero, p equals q and sv is zero, so every channel equals L, giving grey.
            if (q > 0)
            {
                double p = L + L - q;
                double sv = (q - p) / q;
                H *= 6.0;
                // H=1.0 gives sextant 6, which is the same red as sextant 0.
                int sextant = (int)H;
                double fract = H - sextant;
                double vsf = q * sv * fract;
                double t = p + vsf;
                double tt = q - vsf;
                // For H 0, S 1 and L 0.5, q is 1, p is 0, and sextant and fract are both 0, so t
                // is 0 and the result is pure red (255, 0, 0). H of one third gives sextant 2 and
                // pure green.
                switch (sextant)
                {
                    case 6:
                    case 0:
                        r = q;
                        g = t;
                        b = p;
                        break;
                    case 1:
                        r = tt;
                        g = q;
                        b = p;
                        break;
                    case 2:
                        r = p;
                        g = q;
                        b = t;
                        break;
                    case 3:
                        r = p;
                        g = tt;
                        b = q;
                        break;
                    case 4:
                        r = t;
                        g = p;
                        b = q;
                        break;
                    case 5:
                        r = q;
                        g = p;
                        b = tt;
                        break;
                }
            }
            // Convert.ToByte rounds each scaled channel to the nearest byte, so a grey with L 0.5
            // gives 127.5, which rounds to 128.
            return new ColorRGB()
            {
                R = Convert.ToByte(r * 255.0),
                G = Convert.ToByte(g * 255.0),
                B = Convert.ToByte(b * 255.0),
                A = Convert.ToByte(A * 255.0)
            };
        }

        public float H
        {
            // GetHue returns degrees from 0 to 360, so dividing by 360 matches the 0 to 1 hue that
            // FromHSL takes; GetBrightness is the HSL lightness.
            get { return ((Color)this).GetHue() / 360.0f; }
        }
        public float S
        {
            get { return ((Color)this).GetSaturation(); }
        }
        public float L
        {
            get { return ((Color)this).GetBrightness(); }
        }
    }
}
