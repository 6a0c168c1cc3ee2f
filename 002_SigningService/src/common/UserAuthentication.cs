/*
 * Names the account and the machine that ConnectToServer reports to the signing service.
 */
using System;
using System.Security.Principal;

namespace common
{
    internal class UserAuthentication
    {
        /// <summary>
        /// The current account, as DOMAIN\user where the account has a domain.
        /// </summary>
        public static string GetCurrentUserName()
        {
            using (WindowsIdentity identity = WindowsIdentity.GetCurrent())
            {
                return identity.Name;
            }
        }

        /// <summary>
        /// The given server's name, or this machine's name when it is null.
        /// </summary>
        public static string GetServerName(string server)
        {
            return server ?? Environment.MachineName;
        }
    }
}
