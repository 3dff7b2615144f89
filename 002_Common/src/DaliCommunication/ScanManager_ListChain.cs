/*
 * Forms a doubly linked chain of scan nodes, each holding an Element. Add hangs one node below
 * another, and Delete unhooks a node and returns its parent.
 */
using Common;

namespace DaliCommunication
{
    public class ScanManager_ListChain
    {
        public Element element;
        public ScanManager_ListChain chainDown;
        public ScanManager_ListChain chainUp;
        public int containerIndex = -1;

        public ScanManager_ListChain(Element element)
        {
            this.element = element;
        }

        /// <summary>
        /// Replaces any existing child without unlinking it, so the old child still points up to
        /// this node.
        /// </summary>
        public void Add(ScanManager_ListChain chain)
        {
            this.chainDown = chain;
            chain.chainUp = this;
        }

        /// <summary>
        /// The node must have a parent. Its own chainDown link is kept.
        /// </summary>
        public ScanManager_ListChain Delete()
        {
            ScanManager_ListChain retChain = this.chainUp;
            this.chainUp.chainDown = null;
            this.chainUp = null;
            return retChain;

        }
    }
}
