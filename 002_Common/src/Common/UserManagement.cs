/*
 * Checks Windows credentials through LogonUser, and keeps a fixed list of user names that Contains
 * tests by exact, case-sensitive match.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Common
{
	/// <summary>
	/// Summary description for UserManagement.
	/// </summary>
    internal class UserManagement
	{
		private static string[] l_users = new string[]
		{
			"user.alpha",
			"user.beta",
			"user.gamma",
			"user.delta",
			"user.epsilon",
			"user.zeta"
			};

		// the actual logon call

		[DllImport("ADVAPI32.DLL")]
		public static extern bool LogonUser( 
			string lpszUsername,
			string lpszDomain,
			string lpszPassword,
			int dwLogonType,
			int dwLogonProvider,
			out System.IntPtr phToken
			);

		[DllImport("KERNEL32.DLL")]
		private static extern bool CloseHandle(System.IntPtr hObject);

		public static bool Contains(string user)
		{
			List<string> l = new List<string>(l_users);
			return l.Contains(user);
		}

		public static bool Check(string user, string domain, string password)
		{
			// Variable declaration.
			System.IntPtr handle = new System.IntPtr(0);
				
			// An empty domain is replaced by the current user's domain; a null domain is passed on
			// unchanged.
			if (domain == "") domain = System.Environment.UserDomainName;

			try
			{
				// A failed logon and any exception from the call both yield false.
				return LogonUser(user, domain, password, 2, 0, out handle);
			}
			catch {}
			finally
			{
				if (handle != System.IntPtr.Zero) CloseHandle(handle);
			}
			return false;
		}
	}
}
