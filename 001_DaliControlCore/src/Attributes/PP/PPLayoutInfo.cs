/*
 * Holds layout placement data for a node and PPSize, a mutable width/height pair compared by
 * value.
 */
namespace DaliControl.Core.Attributes.PP
{
    public class PPLayoutInfo
    {
        /// <summary>
        /// The node this one is placed against, in RelativeToDirection. It is null when no id was
        /// given or the id matched no node.
        /// </summary>
        public PPBase RelativeTo { get; set; }

        public RelativeToDirection RelativeToDirection { get; set; }

        /// <summary>
        /// Both sizes are 0 x 0 when the definition gives none or the text is not two numbers.
        /// </summary>
        public PPSize MinimumSize { get; set; }

        public PPSize MaximumSize { get; set; }
    }
}

namespace DaliControl.Core.Attributes.PP
{
    public struct PPSize
    {
        private int width;

        private int height;

        public PPSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override bool Equals(object obj)
        {
            if (!(obj is PPSize))
                return false;

            PPSize other = (PPSize)obj;
            return width == other.width && height == other.height;
        }

        public override int GetHashCode()
        {
            // XOR of both values, so 3 x 5 and 5 x 3 share a hash, while Equals still tells them
            // apart.
            return width.GetHashCode() ^ height.GetHashCode();
        }

        public override string ToString()
        {
            return string.Format("Size({0}, {1})", width, height);
        }

        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        public int Height
        {
            get
            {
                return height;
            }
            set
            {
                height = value;
            }
        }
    }
}
