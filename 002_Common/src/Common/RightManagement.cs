/*
 * Holds the current access rights as flags. Assigning Val also adds Connect2Professional when the
 * lowercased Windows user name is contained in UserManagement.
 */
using System;

namespace Common
{
    public static class RightManagement
    {
        private static AccessRight val;

        public static AccessRight Val
        {
            get
            {
                return val;
            }
            set
            {
                val = value;
                string userName = Environment.UserName.ToLower();
                if (UserManagement.Contains(userName))
                {
                    val |= AccessRight.Connect2Professional;
                }
            }
        }

        /// <summary>
        /// None always passes. With checkAll, the stored rights must contain every flag of right; otherwise
        /// one shared flag is enough. For example, right A|B against stored rights A fails with
        /// checkAll but passes without it.
        /// </summary>
        public static Boolean Check(AccessRight right, Boolean checkAll)
        {
            Boolean ret = (right == AccessRight.None);
            if (!ret)
            {
                if (checkAll)
                {
                    ret = ((val & right) == right);
                }
                else
                {
                    ret = ((val & right) != 0);
                }
            }
            return ret;
        }
    }
}
