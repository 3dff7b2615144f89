/*
 * Process-wide holder of one tree creator per tree type, created lazily on the first
 * GetTreeCreator call; Update rebuilds every creator's tree at once.
 */
using System.Collections.Generic;
using DaliControl.Core.StructureTrees.Creators2;
namespace DaliControl.Core.StructureTrees
{
    public class StructureTreeManager
    {
        private StructureTreeManager()
        {
        }

        private static StructureTreeManager instance = null;

        /// <summary>
        /// Null until InitTreeCreators runs; TreeType.None is stored with a null creator.
        /// </summary>
        private Dictionary<TreeType, ITreeCreator> treeCreators = null;

        public ITreeCreator GetTreeCreator(TreeType treeType)
        {
            if (treeCreators == null)
            {
                InitTreeCreators();
            }

            ITreeCreator result;
            // Returns null both for TreeType.None, whose entry is null, and for any type not added
            // in InitTreeCreators.
            if (treeCreators.TryGetValue(treeType, out result))
            {
                return result;
            }
            return null;
        }

        /// <summary>
        /// Updates all tree creator instances.
        /// </summary>
        public void Update()
        {
            // Before the first GetTreeCreator call there are no creators, so nothing is rebuilt;
            // the null check skips the None entry.
            if (treeCreators != null)
            {
                foreach (KeyValuePair<TreeType, ITreeCreator> pair in treeCreators)
                {
                    if (pair.Value != null)
                    {
                        pair.Value.Update();
                    }
                }
            }
        }

        private void InitTreeCreators()
        {
            treeCreators = new Dictionary<TreeType, ITreeCreator>();
            treeCreators[TreeType.None] = null;
            treeCreators[TreeType.Rooms] = new RoomTreeCreator();
            treeCreators[TreeType.DeviceSelection] = new VirtualDeviceTreeCreator();
            treeCreators[TreeType.Groups] = new GroupsTreeCreator();
            treeCreators[TreeType.Functions] = new FunctionTreeCreator();
            treeCreators[TreeType.BusTopology] = new DeviceTreeCreator();
        }

        /// <summary>
        /// Created on first access; the private constructor makes this property the only way to get
        /// an instance.
        /// </summary>
        public static StructureTreeManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new StructureTreeManager();
                }
                return instance;
            }
        }
    }
}
