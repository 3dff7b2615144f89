/*
 * Stores a colour as one 32-bit unsigned integer, with alpha in the top byte, followed by red,
 * green and blue. The constructors pack the channels with the shift constants, and each channel
 * property reads or writes its byte by shifting and masking that integer. Equality and hashing use
 * the packed integer directly, Parse builds a colour from space-separated numbers, and Lerp mixes
 * two colours channel by channel.
 */
namespace DaliControl.Core
{
    using System;

    /// <summary>
    /// Ein Value-Type, der eine 32bit Integer-Farbe kapselt, ähnlich wie System.Windows.Media.Color.
    /// </summary>
    public struct Color : IEquatable<Color>
    {
        /// <summary>
        /// The shifts fix the bit layout: alpha in bits 24-31, red in 16-23, green in 8-15, blue in
        /// 0-7. Example: r=255, g=128, b=0 opaque packs to 0xFFFF8000.
        /// </summary>
        private const byte ShiftR = 16;
        private const byte ShiftG = 8;
        private const byte ShiftB = 0;
        private const byte ShiftA = 24;

        private uint color;

        /// <summary>
        /// Erzeugt eine neue Opaque-Farbe.
        /// </summary>
        /// <param name="r">Wert für Rot</param>
        /// <param name="g">Wert für Grün</param>
        /// <param name="b">Wert für Blau</param>
        public Color(byte r, byte g, byte b)
        {
            // Alpha is always 255 here, so the result is fully opaque.
            color = (uint)((r << ShiftR) | (g << ShiftG) | b << ShiftB | (255 << ShiftA));
        }

        /// <summary>
        /// Erzeugt eine neue Farbe.
        /// </summary>
        /// <param name="r">Wert für Rot</param>
        /// <param name="g">Wert für Grün</param>
        /// <param name="b">Wert für Blau</param>
        /// <param name="a">Wert für Alpha</param>
        public Color(byte r, byte g, byte b, byte a)
        {
            color = (uint)((r << ShiftR) | (g << ShiftG) | b << ShiftB | (a << ShiftA));
        }

        /// <summary>
        /// Prüft ob diese Instanz gleich einer anderen ist. (Siehe == und !=).
        /// </summary>
        /// <param name="obj">Die andere Instanz.</param>
        /// <returns><b>true - </b>gleich.</returns>
        public override bool Equals(object obj)
        {
            // The type test also rules out boxed values of other types; a matching boxed Color is
            // unboxed and compared on its packed bits.
            if (obj == null || !(obj is Color))
                return false;

            return this == (Color)obj;
        }

        /// <summary>
        /// Liefert einen Hashwert für diese Instanz.
        /// </summary>
        /// <returns>Der Hashwert.</returns>
        public override int GetHashCode()
        {
            // Returns the packed bits reinterpreted as int, so any colour with alpha of 128 or
            // more gets a negative hash. Equal colours always share a hash.
            return (int)color;
        }

        /// <summary>
        /// Liefert den Text dieser Farbe.
        /// </summary>
        /// <returns>Der Text.</returns>
        public override string ToString()
        {
            // Prints red, green, blue, alpha as decimals in that order, e.g. (255, 128, 0, 255).
            return String.Format("({0}, {1}, {2}, {3})", (color >> ShiftR) & 0xFF, (color >> ShiftG) & 0xFF, (color >> ShiftB) & 0xFF, color >> ShiftA & 0xFF);
        }

        /// <summary>
        /// Versucht einen Text in eine Farbe umzumwandeln.
        /// Im Fehlerfall wird eine Exception geworfen.
        /// </summary>
        /// <param name="s">Der zu parsenden Text, ungueltiges Format => Exception.</param>
        /// <param name="provider">Provider fuer das Zahlenformat.</param>
        /// <returns>Die Farbe.</returns>
        public static Color Parse(string s, IFormatProvider provider)
        {
            // Expects three or four integer tokens separated by single spaces, and any tokens
            // after the fourth are ignored. Repeated spaces produce empty tokens, on which
            // Int32.Parse throws, and a null string throws at Split.
            string[] tokens = s.Split(' ');

            if (tokens.Length < 3)
                throw new ArgumentException("Malformed string for Color.Parse", "s");

            int r = Int32.Parse(tokens[0], provider);
            int g = Int32.Parse(tokens[1], provider);
            int b = Int32.Parse(tokens[2], provider);
            // A missing fourth token means opaque, matching the three-channel constructor.
            int a = tokens.Length > 3 ? Int32.Parse(tokens[3], provider) : 255;

            // The byte casts keep only the low eight bits in an unchecked context, e.g. 300
            // becomes 44 and -1 becomes 255.
            return new Color((byte)r, (byte)g, (byte)b, (byte)a);            
        }

        /// <summary>
        /// Liefert bzw. setzt den Rot-Wert der Farbe.
        /// </summary>
        public byte R
        {
            get
            {
                return (byte)((color >> ShiftR) & 0xFF);
            }
            
            set
            {
                // The mask clears the old red byte first; otherwise the OR would merge the old
                // bits with the new ones.
                color &= 0xFF00FFFF;
                color |= (uint)value << ShiftR;
            }
        }

        /// <summary>
        /// Liefert bzw. setzt den Grün-Wert der Farbe.
        /// </summary>
        public byte G
        {
            get
            {
                return (byte)((color >> ShiftG) & 0xFF);
            }

            set
            {
                color &= 0xFFFF00FF;
                color |= (uint)value << ShiftG;
            }
        }

        /// <summary>
        /// Liefert bzw. setzt den Blau-Wert der Farbe.
        /// </summary>
        public byte B
        {
            get
            {
                return (byte)((color >> ShiftB) & 0xFF);
            }
            
            set
            {
                color &= 0xFFFFFF00;
                // Blue sits in the lowest byte, so the value is ORed in unshifted after clearing
                // that byte.
                color |= value;
            }
        }

        /// <summary>
        /// Liefert bzw. setzt den Alpha-Wert der Farbe.
        /// </summary>
        public byte A
        {
            get
            {
                return (byte)((color >> ShiftA) & 0xFF);
            }
            
            set
            {
                // Clearing the top byte before the OR replaces alpha without touching the colour
                // channels.
                color &= 0x00FFFFFF;
                color |= (uint)value << ShiftA;
            }
        }

        /// <summary>
        /// Prueft ob zwei Farben gleich sind.
        /// </summary>
        /// <param name="a">Erste Farbe.</param>
        /// <param name="b">Zweite Farbe.</param>
        public static bool operator ==(Color a, Color b)
        {
            return a.color == b.color;
        }

        /// <summary>
        /// Prueft ob zwei Farbe nicht gleich sind.
        /// </summary>
        /// <param name="a">Erste Farbe.</param>
        /// <param name="b">Zweite Farbe.</param>
        public static bool operator !=(Color a, Color b)
        {
            return a.color != b.color;
        }

        /// <summary>
        /// Liefert die zwischen <paramref name="a">Farbe 1</paramref> und <paramref name="b">Farbe 2</paramref> mit dem Wert <paramref name="k"/> 
        /// linear interpolierte Farbe.
        /// </summary>
        /// <param name="a">Farbe 1</param>
        /// <param name="b">Farbe 2</param>
        /// <param name="k">Wert zwischen 0..1</param>
        /// <returns>Die Farbe</returns>        
        public static Color Lerp(Color a, Color b, double k)
        {
            // k is clamped to 0..1, so values outside that range return a or b unchanged.
            k = Math.Max(0.0, Math.Min(1.0, k));

            double l = 1.0 - k;

            // Each channel is weighted and then truncated by the byte cast. Example: red 200 and
            // 100 with k=0.25 give 200*0.75+100*0.25=175.
            return new Color((byte)(a.R * l + b.R * k), 
                             (byte)(a.G * l + b.G * k), 
                             (byte)(a.B * l + b.B * k),
                             (byte)(a.A * l + b.A * k));
        }

        /// <summary>
        /// Prueft ob zwei Farben gleich sind.
        /// </summary>
        /// <param name="other">Die andere Farbe.</param>
        /// <returns><b>true - </b>gleich.</returns>
        public bool Equals(Color other)
        {
            // Compares the packed bits, exactly as the == operator does.
            return color == other.color;
        }
    }
}
