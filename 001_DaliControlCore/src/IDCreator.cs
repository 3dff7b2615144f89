/*
 * Makes string ids: GUID-based ones normally, or numbered test ids when CreateTestIds is on,
 * counted in a static field that Reset sets back to zero.
 */
using System;

namespace DaliControl.Core
{
    /// <summary>
    /// id.
    /// </summary>
    public class IDCreator
    {
        private static long _id;
        private static bool _createTestIds;

        public static bool CreateTestIds
        {
            get { return _createTestIds; }
            set { _createTestIds = value; }
        }

        private static long Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public static void Reset()
        {
            _id = 0;
        }

        /// <summary>
        /// Generate new eindeutige ID.
        /// </summary>
        /// <returns>ID.</returns>
        public static string CreateId()
        {
            // After Reset, the first test id is "id-TestId-00000001"; the counter is shared by all
            // callers.
            if (CreateTestIds)
            {
                _id++;  // increments the id
                return "id-TestId-" + _id.ToString("00000000");   // formats the id
            }

            return "id-" + Guid.NewGuid().ToString(); // It's ALWAYS UNIQUE !!!
        }
    }
}
